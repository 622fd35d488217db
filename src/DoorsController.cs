/*
 * Slides door panels when an object tagged Player enters or leaves this object's trigger. Start
 * reads the tag: SingleDoors uses two child panels, while DoubleDoors and LiftDoubleDoors use
 * four. Start also caches each panel's starting world position. Each entry moves the panels one
 * unit outward, and each exit moves them one unit back toward the cached starts.
 */
using UnityEngine;

public class DoorsController : MonoBehaviour
{
    // szanujmy pamiec modlitwa !! cache important
    private GameObject doors_part1;
    /// <summary>
    /// Children 0 and 1 slide left when opening; children 2 and 3, used only by four-panel doors,
    /// slide right.
    /// </summary>
    private GameObject doors_part2;
    private GameObject doors_part3;
    private GameObject doors_part4;

    /// <summary>
    /// Closing moves back toward these world positions, and MoveTowards stops at them instead of
    /// overshooting.
    /// </summary>
    private Vector3 doorsStartingPosition_part_1;
    private Vector3 doorsStartingPosition_part_2;
    private Vector3 doorsStartingPosition_part_3;
    private Vector3 doorsStartingPosition_part_4;
    /// <summary>
    /// Set from the tag in Start; picks which move method the trigger handlers call.
    /// </summary>
    private bool isSingleDoors;

    private void Start()
    {
        if (this.gameObject.tag == "SingleDoors")
        {
            isSingleDoors = true;

            doors_part1 = this.gameObject.transform.GetChild(0).gameObject;
            doors_part2 = this.gameObject.transform.GetChild(1).gameObject;
            doorsStartingPosition_part_1 = doors_part1.transform.position;
            doorsStartingPosition_part_2 = doors_part2.transform.position;





        }
        else if (this.gameObject.tag == "DoubleDoors" || this.gameObject.tag == "LiftDoubleDoors")
        {
            isSingleDoors = false;

            doors_part1 = this.gameObject.transform.GetChild(0).gameObject;
            doors_part2 = this.gameObject.transform.GetChild(1).gameObject;
            doors_part3 = this.gameObject.transform.GetChild(2).gameObject;
            doors_part4 = this.gameObject.transform.GetChild(3).gameObject;
            doorsStartingPosition_part_1 = doors_part1.transform.position;
            doorsStartingPosition_part_2 = doors_part2.transform.position;
            doorsStartingPosition_part_3 = doors_part3.transform.position;
            doorsStartingPosition_part_4 = doors_part4.transform.position;

        }
    }
    /// <summary>
    /// Trigger enter runs once per entry, not every frame, so each entry gives a single step.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (isSingleDoors)
            {
                moveSingleDoors(true);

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
                moveSingleDoors(false);

            }
            else
            {
                moveDoubleDoors(false);
            }
        }

    }

    private void moveSingleDoors(bool open)
    {
        if (open)
        {

            // The target lies 800 units beyond the current position, so MoveTowards with a step of
            // 1 never reaches it and moves each panel exactly 1 unit left per call.
            Vector3 poleOtwarcia1 = new Vector3(doors_part1.transform.position.x - 800, doors_part1.transform.position.y);
            Vector3 poleOtwarcia2 = new Vector3(doors_part2.transform.position.x - 800, doors_part2.transform.position.y);            

            doors_part1.transform.position = Vector3.MoveTowards(doors_part1.transform.position, poleOtwarcia1, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, poleOtwarcia2, 1f);

        }


        else
        {
            // Capped at the cached start, so a panel already there does not move.
            doors_part1.transform.position = Vector3.MoveTowards(doors_part1.transform.position, doorsStartingPosition_part_1, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, doorsStartingPosition_part_2, 1f);
        }
    }
    private void moveDoubleDoors(bool open)
    {
        if (open)
        {

            Vector3 poleOtwarcia1 = new Vector3(doors_part1.transform.position.x - 800, doors_part1.transform.position.y);
            Vector3 poleOtwarcia2 = new Vector3(doors_part2.transform.position.x - 800, doors_part2.transform.position.y);
            // Panels 3 and 4 open the other way, 1 unit right per call.
            Vector3 poleOtwarcia3 = new Vector3(doors_part3.transform.position.x + 800, doors_part3.transform.position.y);
            Vector3 poleOtwarcia4 = new Vector3(doors_part4.transform.position.x + 800, doors_part4.transform.position.y);

            doors_part1.transform.position = Vector3.MoveTowards(doors_part1.transform.position, poleOtwarcia1, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, poleOtwarcia2, 1f);
            doors_part3.transform.position = Vector3.MoveTowards(doors_part3.transform.position, poleOtwarcia3, 1f);
            doors_part4.transform.position = Vector3.MoveTowards(doors_part4.transform.position, poleOtwarcia4, 1f);
        }


        else
        {
            // Each panel steps 1 unit back toward its own cached start and stops there.
            doors_part1.transform.position = Vector3.MoveTowards(doors_part1.transform.position, doorsStartingPosition_part_1, 1f);
            doors_part2.transform.position = Vector3.MoveTowards(doors_part2.transform.position, doorsStartingPosition_part_2, 1f);
            doors_part3.transform.position = Vector3.MoveTowards(doors_part3.transform.position, doorsStartingPosition_part_3, 1f);
            doors_part4.transform.position = Vector3.MoveTowards(doors_part4.transform.position, doorsStartingPosition_part_4, 1f);
        }

    }


}
