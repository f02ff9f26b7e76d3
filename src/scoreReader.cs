/*
 * Sets up the result scene once from the static scoreBoard. reason picks the background and which
 * pair of outcome objects is used, and burntCalories above winThreshold picks the win variant over
 * the lose one. A reason other than the three strings leaves every object as the scene set it.
 */
using UnityEngine;

public class scoreReader : MonoBehaviour {

    public GameObject barbeque;
    public GameObject regularBackground;
    public GameObject winLollipop;
    public GameObject loseLollipop;
    public GameObject winIce;
    public GameObject loseIce;

    // Start is called before the first frame update
    void Start() {
        // The comparison is strict, so exactly 1500 burnt calories counts as a loss.
        float winThreshold = 1500.0f;
        if (scoreBoard.reason == "barbeque") {
            // A barbeque ending ignores calories and hides every win and lose object.
            barbeque.SetActive(true);
            regularBackground.SetActive(false);
            winLollipop.SetActive(false);
            loseLollipop.SetActive(false);
            winIce.SetActive(false);
            loseIce.SetActive(false);
        }
        else if (scoreBoard.reason == "balloon") {
            barbeque.SetActive(false);
            regularBackground.SetActive(true);
            winLollipop.SetActive(false);
            loseLollipop.SetActive(false);
            // Balloon endings use only the ice pair. For example, 1600 calories shows winIce and
            // 1200 shows loseIce.
            if (scoreBoard.burntCalories > winThreshold) {
                winIce.SetActive(true);
                loseIce.SetActive(false);
            }
            else {
                winIce.SetActive(false);
                loseIce.SetActive(true);
            }
        }
        else if (scoreBoard.reason == "lollipop") {
            barbeque.SetActive(false);
            regularBackground.SetActive(true);
            // Lollipop endings use the lollipop pair and hide both ice objects.
            if (scoreBoard.burntCalories > winThreshold) {
                winLollipop.SetActive(true);
                loseLollipop.SetActive(false);
            }
            else {
                winLollipop.SetActive(false);
                loseLollipop.SetActive(true);
            }
            winIce.SetActive(false);
            loseIce.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
