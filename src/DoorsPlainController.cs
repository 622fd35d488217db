/*
 * Moves plain doors when an object tagged Player enters or leaves the trigger. Normally child 0
 * slides up; with exactly four children, child 0 slides up and child 1 slides down. Each trigger
 * event moves a panel 1 unit, and closing returns it toward its position cached in Start.
 */
using UnityEngine;

public class DoorsPlainController : MonoBehaviour
{
    private GameObject doors;
    private GameObject doors_part2;
    private Vector3 doorsStartingPosition;
    private Vector3 doorsStartingPosition_part2;
    private bool isSingleDoors = true;

    // Start is called before the first frame update
    void Start()
    {
        doors = this.gameObject.transform.GetChild(0).gameObject;
        doorsStartingPosition = doors.transform.position;

        // podwojne drzwi plain posiadaja 4 dzieci, reszta posiada ich 2
        if (this.gameObject.transform.childCount == 4)
        {
            doors_part2 = this.gameObject.transform.GetChild(1).gameObject;

            doorsStartingPosition_part2 = doors_part2.transform.position;

            isSingleDoors = false;

        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (isSingleDoors)
            {
                moveDoors(true);
            }
            else
            {
                moveDoubleDoors(true);
            }

        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (isSingleDoors)
            {
                moveDoors(false);
            }
            else
            {
                moveDoubleDoors(false);
            }
        }

    }

    private void moveDoors(bool open)
    {
        if (open)
        {

            // The target is 800 above, so the step of 1 moves the panel exactly 1 unit up per
            // call.
            Vector3 poleOtwarcia = new Vector3(doors.transform.position.x, doors.transform.position.y + 800);


            doors.transform.position = Vector3.MoveTowards(doors.transform.position, poleOtwarcia, 1f);

        }

        else
        {
            doors.transform.position = Vector3.MoveTowards(doors.transform.position, doorsStartingPosition, 1f);
        }
    }
    private void moveDoubleDoors(bool open)
    {
        if (open)
        {

            // The distances differ, but both exceed the step of 1, so each panel still moves
            // exactly 1 unit per call.
            Vector3 poleOtwarcia = new Vector3(doors.transform.position.x, doors.transform.position.y + 6000);
            Vector3 poleOtwarcia2 = new Vector3(doors_part2.transform.position.x, doors_part2.transform.position.y - 10000);


            doors.transform.position = Vector3.MoveTowards(doors.transform.position, poleOtwarcia, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, poleOtwarcia2, 1f);



        }

        else
        {
            // MoveTowards stops at the cached start, so repeated exits do not overshoot.
            doors.transform.position = Vector3.MoveTowards(doors.transform.position, doorsStartingPosition, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, doorsStartingPosition_part2, 1f);

        }
    }



}
