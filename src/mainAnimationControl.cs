using UnityEngine;

public class mainAnimationControl : MonoBehaviour {

    public GameObject wheels;
    public GameObject spearFire;
    
    // Start is called before the first frame update
    void Start() {
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        // The state is passed to the Animator first, then the props follow whichever clip is
        // playing.
        characterAnimation();
        wheelAnimation();
        spearAnimation();
        spearSkillListener();
    }

    /* This function listens to the animator when states are "fly" and "flySpear", turn the wheel on. */
    private void wheelAnimation() {
        // Reads the clip playing on layer 0; indexing [0] throws if no clip is playing.
        string state = GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;
        if (state == "fly" || state == "flySpear") {
            // The active check means kinematic mode and zero velocity are set only when flight
            // begins.
            if (!wheels.activeSelf) {
                wheels.SetActive(true);
                GetComponent<Rigidbody2D>().isKinematic = true; // in "fly" state, we don't want character to fall down to earth
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
        }
        else {
            if (wheels.activeSelf) {
                wheels.SetActive(false);
                // Gravity returns only when a clip that is not a flying one is playing.
                GetComponent<Rigidbody2D>().isKinematic = false;
            }
        }
    }

    private void spearAnimation() {
        string state = GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;
        if (state == "spearRun" || state == "flySpear") {
            if (!spearFire.activeSelf) {
                spearFire.SetActive(true);
            }
        }
        else {
            if (spearFire.activeSelf) {
                spearFire.SetActive(false);
            }
        }
    }

    private void spearSkillListener() {
        // Called every step for its side effects; the result is ignored.
        GetComponent<mainAttributes>().haveSpear();
    }

    private void characterAnimation() {
        int curAnim = gameObject.GetComponent<mainAttributes>().state;
        // mainAttributes.state is passed straight to the currentAnimIndex parameter.
        GetComponent<Animator>().SetInteger("currentAnimIndex", curAnim);
    }
    
}
