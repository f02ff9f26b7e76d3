/*
 * Tracks whether a lollipop is still whole. A crush can come from another script's call or from a
 * click on its collider. The first crush removes the Animator, replaces the first two children
 * with debris from lollipopOnDestroy and shows the crying face. Later calls do nothing, and
 * isDangerous is true only before the crush.
 */
using UnityEngine;

public class lollipopStateMachine : MonoBehaviour {
    private enum lollipopState {
        idle,
        crushed
    };
    public Sprite cryFaceSprite;
    private int state;
    private Vector3 initScale;
    private GameObject lollipop1;
    private GameObject lollipop0;


    // Start is called before the first frame update
    void Start() {
        state = (int)lollipopState.idle;
        initScale = transform.localScale;
        // Start needs at least two children, and the first two are treated as the breakable
        // pieces.
        lollipop0 = transform.GetChild(0).gameObject;
        lollipop1 = transform.GetChild(1).gameObject;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        
    }

    private void checkMainDirection() {
    }

    public void transformToCrush() {
        // The idle check makes the crush happen only once.
        if (state == (int)lollipopState.idle) {
            state = (int)lollipopState.crushed;
            Destroy(GetComponent<Animator>());
            // Each piece is checked before use. Its debris is parented here so that it moves with
            // the lollipop.
            if (lollipop0) {
                lollipop0.GetComponent<lollipopOnDestroy>().createDebris().transform.parent = transform;
                Destroy(lollipop0);
            }

            if (lollipop1) {
                lollipop1.GetComponent<lollipopOnDestroy>().createDebris().transform.parent = transform;
                Destroy(lollipop1);
            }
            
            GetComponent<SpriteRenderer>().sprite = cryFaceSprite;
        }
    }

    /* Call this function if you want to know whether the lollipop is dangerous to player. */
    public bool isDangerous() {
        if (state == (int)lollipopState.idle) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Unity calls OnMouseDown when this object's collider is clicked, giving a second route to the
    /// crush.
    /// </summary>
    private void OnMouseDown() {
        transformToCrush();
    }
}
