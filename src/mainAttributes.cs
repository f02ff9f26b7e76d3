/*
 * Turns the character's timed power-ups (spear, fly) and short actions (jump, dash) into one state
 * code on every physics step. FixedUpdate picks by priority: flying first, then jumping, then
 * dashing, otherwise running, with spear variants of run and fly. mainControl sets jumping and
 * dashTimeRemaining and reads isRunning, while mainWinLoseControl reads isFlying and
 * dashTimeRemaining. A timer counts as active only while above zero, and timers are reduced after
 * the state is picked.
 */
using System.Collections.Generic;
using UnityEngine;

public class mainAttributes : MonoBehaviour
{
    private enum mainState
    {
        run, spearRun, fly, spearFly, jump, dash
    }

    public int state;
    private float maxSpearTime, maxFlyTime;
    public float spearTimeRemaining, flyTimeRemaining;

    public bool jumping;
    public float dashTimeRemaining;

    // Start is called before the first frame update
    void Start()
    {
        maxSpearTime = 10f;
        maxFlyTime = 10f;

        // Starting slightly below zero keeps every timer inactive until something sets it.
        spearTimeRemaining = -0.1f;
        flyTimeRemaining = -0.1f;
        dashTimeRemaining = -0.1f;
        
        setRun();
    }

    void FixedUpdate()
    {
        if (flyTimeRemaining > 0)
        {
            setFly();
        } else if (jumping)
        {
            setJump();
            // Jumping is cleared only here, so it ends only on a step where this branch is chosen.
            detectGrounded();
        } else if (dashTimeRemaining > 0)
        {
            setDash();
        } else
        {
            setRun();
        }

        // The state is set before the deduction, so the step that takes a timer to zero or below
        // still uses the active state.
        stateTimeDeduct();
    }

    // in every frame delete the time from every action currently happening
    private void stateTimeDeduct()
    {
        // The same fixed amount is taken off on every call. Spear loses about 0.0253 per step, so
        // 10 lasts about 395 steps. Fly loses 0.038 per step, about 264 steps. Dash also loses
        // 0.038, so the 2 set by mainControl lasts about 53 steps.
        float deltaT = 0.0038f;

        if (spearTimeRemaining > 0)
        {
            spearTimeRemaining -= deltaT / 1.5f * maxSpearTime;
        }

        if (flyTimeRemaining > 0)
        {
            flyTimeRemaining -= deltaT * maxFlyTime;
        }

        if (dashTimeRemaining > 0)
        {
            dashTimeRemaining -= deltaT * 10;   // it is a very short action
        }
    }

    public bool haveSpear() { if (spearTimeRemaining > 0) { return true; } return false; }

    /// <summary>
    /// Fraction of a full timer left, for example 5 of 10 gives 0.5.
    /// </summary>
    public float spearPercentage() { if (haveSpear()) { return spearTimeRemaining / maxSpearTime; } return 0; }

    public bool isFlying() { if (flyTimeRemaining > 0) { return true; } return false; }

    public float flyPercentage() { if(isFlying()) { return flyTimeRemaining / maxFlyTime; } return 0; }

    public void setRun()
    {
        if (spearTimeRemaining > 0)
        {
            this.state = (int) mainState.spearRun;
        } else
        {
            this.state = (int) mainState.run;
        }
    }

    public void setFly()
    {
        if (spearTimeRemaining > 0)
        {
            this.state = (int) mainState.spearFly;
        }
        else
        {
            this.state = (int) mainState.fly;
        }
    }

    public void setDash()
    {
        this.state = (int)mainState.dash;
    }

    public void setJump()
    {
        this.state = (int)mainState.jump;
    }

    public void addSpearTime()
    {
        spearTimeRemaining = maxSpearTime;
    }

    public void addFlyTime()
    {
        flyTimeRemaining = maxFlyTime;
    }

    /// <summary>
    /// Both jumping and dashing count as not running, even when the state code still says run.
    /// </summary>
    public bool isRunning() { if (jumping || dashTimeRemaining > 0) { return false; } if (state == (int)mainState.run || state ==(int) mainState.spearRun) { return true; } return false; }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }

    private void detectGrounded()
    {
        // The check runs only while the body is falling.
        if (jumping && this.GetComponent<Rigidbody2D>().velocity.y < 0)
        {
            Vector2 boxSize = this.GetComponent<BoxCollider2D>().size;
            // The two rays start at the bottom-left and bottom-right corners of the box, found
            // from the transform position and half the collider size, and reach 0.01 downward.
            RaycastHit2D[] hitList1 = Physics2D.RaycastAll(new Vector2(this.transform.position.x - 0.5f * boxSize.x, this.transform.position.y - 0.5f * boxSize.y), -Vector2.up, 0.01f);
            RaycastHit2D[] hitList2 = Physics2D.RaycastAll(new Vector2(this.transform.position.x + 0.5f * boxSize.x, this.transform.position.y - 0.5f * boxSize.y), -Vector2.up, 0.01f);

            List<RaycastHit2D> hitList = new List<RaycastHit2D>();
            foreach (var hit in hitList1) { hitList.Add(hit); }
            foreach (var hit in hitList2) { hitList.Add(hit); }

            foreach (var hit in hitList)
            {
                // The first hit tagged floor ends the jump.
                if (hit.collider.tag == "floor")
                {
                    jumping = false;
                    break;
                }
            }
        } 
    }
}
