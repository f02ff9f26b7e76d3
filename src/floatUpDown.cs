using UnityEngine;

/// <summary>
/// Drifts out from its start position in a random direction, comes back toward it, then picks a new
/// direction.
/// </summary>
public class floatUpDown : MonoBehaviour {
    public float distanceLimit;
    public float floatingSpeed;
    private enum floatingState {
        idle,
        pushing,
        pulling
    };
    private Vector2 pushingDir;
    private Vector3 initPos;
    private int state;

    // Start is called before the first frame update
    void Start() {
        initPos = transform.position;
        state = (int) floatingState.idle;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        // All three run each step, so leaving idle sets the pushing velocity in that same step.
        idlePolicy();
        pushPolicy();
        pullPolicy();
    }

    // go into state pushing using the given direction.
    private void idlePolicy() {
        if (state == (int) floatingState.idle) {
            // get random direction
            float xDir = Random.Range(-5.0f, 5.0f);
            float yDir = Random.Range(-5.0f, 5.0f);
            // Normalised so floatingSpeed alone sets the speed; a zero draw gives no movement.
            pushingDir = new Vector2(xDir, yDir).normalized;
            state = (int) floatingState.pushing;
        }
    }

    // pushing until it reach the maximum distance, change to pulling
    private void pushPolicy() {
        if (state == (int) floatingState.pushing) {
            GetComponent<Rigidbody2D>().velocity = floatingSpeed * pushingDir;
            if ((transform.position - initPos).magnitude > distanceLimit) {
                // go to state pulling.
                state = (int) floatingState.pulling;
            }
        }
    }

    // pulling until it reach the minimum distance, change to idle. 
    private void pullPolicy() {
        if (state == (int) floatingState.pulling) {
            GetComponent<Rigidbody2D>().velocity = -floatingSpeed * pushingDir;
            // Returns only to within 30% of distanceLimit, e.g. 0.6 when the limit is 2.
            if ((transform.position - initPos).magnitude < 0.3 * distanceLimit) {
                // go to state idle.
                state = (int) floatingState.idle;
            }
        }
    }
}
