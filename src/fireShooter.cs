using UnityEngine;

public class fireShooter : MonoBehaviour {
    public GameObject bullet;
    private GameObject main;
    private bool lastFrameTouched;
    private Vector2 lastTouchPos;

    // Start is called before the first frame update
    void Start() {
        main = transform.parent.gameObject;
        gameObject.AddComponent<UserInteract>();
        lastFrameTouched = false;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        // fire when running or flying and last frame is touched and this frame is not touched => one shot
        if ((main.GetComponent<mainAttributes>().isRunning() || main.GetComponent<mainAttributes>().isFlying()) && lastFrameTouched && Input.touchCount <= 0) {
            Vector2 posi = new Vector2(transform.position.x, transform.position.y);
            // Aims from the shooter toward the last touch recorded before release.
            Vector2 velocity = (lastTouchPos - posi).normalized;
            GameObject fireBall = Instantiate(bullet, transform.position, Quaternion.identity);
            // Fireballs always fly at 15 units per second.
            fireBall.GetComponent<Rigidbody2D>().velocity = 15.0f * velocity;
            Vector3 eular = fireBall.transform.localRotation.eulerAngles;
            eular.z = Mathf.Atan2(velocity.y, velocity.x);
            // Converts radians to degrees using 3.14 for pi; the +90 offsets the sprite's resting
            // orientation.
            fireBall.transform.Rotate(0, 0, eular.z / 3.14f * 180.0f + 90);
        }
        

        // Recorded after the firing check, so a shot fires on the first step with no touch.
        if (Input.touchCount > 0) {
            lastFrameTouched = true;
            lastTouchPos = GetComponent<UserInteract>().touchingPosition();
        }
        else {
            lastFrameTouched = false;
        }


    }
}
