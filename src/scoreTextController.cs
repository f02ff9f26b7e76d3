using UnityEngine;

public class scoreTextController : MonoBehaviour {
    public GameObject nextText;
    public float extraDist;

    // Start is called before the first frame update
    void Start() {

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        Vector3 nextTextPos = transform.position;
        Vector2 size = GetComponent<SpriteRenderer>().size;
        // Recomputed every step, so nextText follows this sprite's width plus extraDist.
        nextTextPos.x += size.x + extraDist;
        nextText.transform.position = nextTextPos;
    }
}
