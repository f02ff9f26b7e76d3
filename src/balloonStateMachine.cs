using UnityEngine;

public class balloonStateMachine : MonoBehaviour {
    private enum balloonState {
        norm,
        ignited
    };
    public Sprite angryBalloon;
    public GameObject fire;
    public GameObject angryBubbles;
    /// <summary>
    /// Holds a balloonState value as an int: 0 is norm, 1 is ignited.
    /// </summary>
    private int state;

    // Start is called before the first frame update
    void Start() {
        state = (int)balloonState.norm;
        fire.SetActive(false);
        angryBubbles.SetActive(false);
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {

    }

    /// <summary>
    /// Each call sets the fire, the angry sprite and an upward velocity of 3 units per second.
    /// </summary>
    public void transformToIgnited() {
        state = (int)balloonState.ignited;
        fire.SetActive(true);
        GetComponent<SpriteRenderer>().sprite = angryBalloon;
        angryBubbles.SetActive(true);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 3.0f);
    }

    /* Call this function if you want to know whether the balloon is dangerous to player. */
    public bool isDangerous() {
        // Only a balloon that has not been ignited is dangerous.
        if (state == (int)balloonState.norm) {
            return true;
        }
        else {
            return false;
        }
    }
}
