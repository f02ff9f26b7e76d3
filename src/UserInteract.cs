using UnityEngine;

/// <summary>
/// Touch helper that scripts add at runtime: reads the first touch as a tap on this object, as a
/// world position, or as a swipe.
/// </summary>
public class UserInteract : MonoBehaviour {
    private Vector2 beganPosition;

    // Start is called before the first frame update
    void Start() {

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        // Remembers where the touch began, so swipeDirection can measure it when it ends.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
            beganPosition = Input.GetTouch(0).position;
        }
    }

    /* True only on the step a touch begins at a point inside this object's collider. */
    public bool touchedSelf() {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
            return GetComponent<Collider2D>().OverlapPoint(touchingPosition());
        }
        return false;
    }

    /* The world point of the current touch, through the main camera. */
    public Vector3 touchingPosition() {
        return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
    }

    /* On the step a touch ends, the screen vector from where it began to where it ended; zero otherwise. */
    public Vector2 swipeDirection() {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) {
            return Input.GetTouch(0).position - beganPosition;
        }
        return Vector2.zero;
    }
}
