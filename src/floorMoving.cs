/*
 * Moves a floor piece left every physics step and destroys it once it passes -rollingDist. The
 * first time its right edge falls more than five units short of 11.75, it asks the object tagged
 * floorGenerator for the next piece.
 */
using UnityEngine;

public class floorMoving : MonoBehaviour{
    private float rollingDist;
    private float movingSpeed;
    private GameObject floorGenerator;
    bool haveNext;
    // Start is called before the first frame update
    void Start() {
        rollingDist = 70.0f;
        movingSpeed = 100.0f;
        floorGenerator = GameObject.FindGameObjectWithTag("floorGenerator");
        haveNext = false;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        Vector3 newpos = transform.position;
        // A speed of 100 / 1000 gives 0.1 units per physics step.
        newpos.x -= movingSpeed / 1000.0f;
        transform.position = newpos;
        if (transform.position.x < -rollingDist) {
            Destroy(gameObject);
        }

        Vector2 size = GetComponent<BoxCollider2D>().size;
        float right = transform.position.x + size.x;
        // 11.75 is the x where generate spawns pieces. haveNext limits each piece to one request.
        if (11.75f - right > 5.0f && !haveNext) {
            floorGenerator.GetComponent<floorGenerator>().generate();
            haveNext = true;
        }
    }
}
