/*
 * Moves the player from raw input axes through Rigidbody2D and drives the walk animation, but only
 * while playerStopped is false. It starts stopped, so other scripts must call startPlayerMovement.
 * Separately, it tracks onParter from entering and leaving a trigger named ParterL.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    private Rigidbody2D myRigidbody;
    private Vector3 change;
    private Animator animator;
    public bool playerStopped;
    public bool onParter;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        myRigidbody = GetComponent<Rigidbody2D>();
        playerStopped = true;
        onParter = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerStopped)
        {
            change = Vector3.zero;
            change.x = Input.GetAxisRaw("Horizontal");
            change.y = Input.GetAxisRaw("Vertical");
            bool walking = true;

            // Raw axes give -1, 0 or 1 per axis, so diagonal input (1, 1) moves about 1.41 times
            // speed per second.
            if (change != Vector3.zero)
            {
                walking = true;
                MoveCharacter();
                UpdateAnimation(walking);
            }
            else
            {
                walking = false;
                UpdateAnimation(walking);
            }
        }
    }

    void UpdateAnimation(bool moving)
    {
        // moveX and moveY are written only while moving, so the animator keeps the last direction
        // after the player stops.
        if (moving)
        {
            animator.SetFloat("moveX", change.x);
            animator.SetFloat("moveY", change.y);
            animator.SetBool("moving", true);
        }
        else
        {
            animator.SetBool("moving", false);
        }
    }

    void MoveCharacter()
    {
        // The offset is added to the current position and scaled by Time.deltaTime, giving speed
        // units per second along a single axis.
        myRigidbody.MovePosition(transform.position + change * speed * Time.deltaTime);
    }

    public void stopPlayerMovement(){
        playerStopped = true;
    }

    public void startPlayerMovement(){
        playerStopped = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "ParterL")
        {
            onParter = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "ParterL")
        {
            onParter = false;
        }
    }

    public bool isOnParter(){
        return onParter;
    }

    /// <summary>
    /// Leaves the player stopped, so movement resumes only after startPlayerMovement; onParter is
    /// set true without waiting for a ParterL trigger event.
    /// </summary>
    public void resetPlayerToStartPosition(){
        transform.position = new Vector3(-95, -3, 0);
        playerStopped = true;
        onParter = true;
    }


}
