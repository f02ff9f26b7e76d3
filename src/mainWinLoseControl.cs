using UnityEngine;

public class mainWinLoseControl : MonoBehaviour
{
    public GameObject sceneSwitchComponent;
    private bool lost;

    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        // Distance is added every step; calories only when not flying.
        if (this.GetComponent<mainAttributes>().isFlying())
        {
            scoreBoard.registerRunning(false);
        }
        else
        {
            scoreBoard.registerRunning(true);
        }
    }

    // detect objects that the wizard collides with, either eat it force it like the lollipop or die
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tags are checked separately, so one collider with several matching conditions is handled
        // per tag.
        if (collision.tag == "barbeque")
        {
            losePolicy("barbeque");
        } 
        
        if (collision.tag == "lollipop")
        {
            GameObject lollipop = collision.gameObject;
            
            if (this.GetComponent<mainAttributes>().isFlying())
            {
                // The crush handler lives on the parent of the collider's object, so the lollipop
                // collider must be a child.
                lollipop.transform.parent.gameObject.GetComponent<lollipopStateMachine>().transformToCrush();
            } else
            {
                losePolicy("lollipop");
            }
        }

        if (collision.tag == "balloon")
        {
            GameObject balloon = collision.gameObject;
            
            if (balloon.GetComponent<balloonStateMachine>().isDangerous())
            {
                if (this.GetComponent<mainAttributes>().isFlying())
                {
                    balloon.GetComponent<balloonStateMachine>().transformToIgnited();
                } else
                {
                    // A dash only protects against dangerous balloons; barbeque and lollipop
                    // ignore it.
                    if (this.GetComponent<mainAttributes>().dashTimeRemaining <= 0)
                    {
                        losePolicy("balloon");
                    }
                }
            }
        }
    }

    // the wizard loses!
    private void losePolicy(string reason)
    {
        // Only the first loss counts: its fog already takes the wizard to that loss's scene.
        if (lost)
        {
            return;
        }
        lost = true;
        scoreBoard.reason = reason;

        GameObject sceneSwitch = Instantiate(sceneSwitchComponent);
        if (reason == "barbeque")
        {
            // Other reasons keep whatever nextScene the prefab already holds.
            sceneSwitch.GetComponent<sceneSwitchFog>().nextScene = "fallingScene";
        }
    }
}
