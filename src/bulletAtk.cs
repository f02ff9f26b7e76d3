using UnityEngine;

public class bulletAtk : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag == "lollipop") {
            // The lollipop tag is on a child collider, so its state machine is read from the
            // parent.
            collision.gameObject.transform.parent.gameObject.GetComponent<lollipopStateMachine>().transformToCrush();
            // The bullet is used up by its first hit.
            Destroy(gameObject);
        }

        if (collision.tag == "balloon") {
            collision.gameObject.GetComponent<balloonStateMachine>().transformToIgnited();
            Destroy(gameObject);
        }
    }
}
