using UnityEngine;

public class mainControl : MonoBehaviour
{
    Vector2 commandDirection;
    bool lastFrameTouching;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<UserInteract>();
    }

    void FixedUpdate()
    {
        runningCtrlListener();
    }

    // returns 1 of current control is Jump, 0 not jump or dash, -1 if is Dash
    private int jumpOrDash(Vector2 command)
    {
        // Dot product with up is the cosine of the swipe angle; 0.85 allows roughly 32 degrees
        // either side of vertical.
        float angle = Vector2.Dot(Vector2.up.normalized, command.normalized);

        if (Mathf.Abs(angle) < 0.85)
        {
            return 0;
        }
        else
        {
            // Swipe up gives 1 (jump), swipe down gives -1 (dash).
            return (int)Mathf.Sign(angle);
        }
    }

    // is listening on whether is jumping or dashing
    private void runningCtrlListener()
    {
        // Swipes are only read while running, so a jump or dash cannot start mid-air or mid-dash.
        if (this.GetComponent<mainAttributes>().isRunning())
        {
            Vector2 direction = gameObject.GetComponent<UserInteract>().swipeDirection();

            if (jumpOrDash(direction) == 1)
            {
                this.GetComponent<mainAttributes>().jumping = true;
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 10);
                this.GetComponent<Animator>().SetInteger("currentAnimIndex", 4);
            }
            else if (jumpOrDash(direction) == -1)
            {
                // Matches the dash duration drained in mainAttributes.stateTimeDeduct.
                this.GetComponent<mainAttributes>().dashTimeRemaining = 2;
                this.GetComponent<Animator>().SetInteger("currentAnimIndex", 5);
            }
        }
    }


}
