/*
 * Scrolls this object left every physics step and, on crossing x = 0, instantiates a copy of
 * itself rollingDist further right. It destroys itself past -rollingDist, so the strip repeats.
 */
using UnityEngine;

public class infiniteRolling : MonoBehaviour {
    public float rollingDist;
    public float movingSpeed;
    private bool nextReady;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (transform.position.x > 0.0f) {
            nextReady = false;
        }

        // nextReady allows one copy per crossing and is cleared again whenever x is positive.
        if (transform.position.x < 0.0f && !nextReady) {
            Vector3 pos = transform.position;
            pos.x += rollingDist;
            Instantiate(gameObject, pos, Quaternion.identity);
            nextReady = true;
        }
        
        Vector3 newpos = transform.position;
        newpos.x -= movingSpeed / 1000.0f;
        transform.position = newpos;
        if (transform.position.x < -rollingDist) {
            Destroy(gameObject);
        }
    }
}
