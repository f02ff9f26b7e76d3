/*
 * Shows the win text sprite while either win object is active. On every physics step in which its
 * trigger overlaps angryFaceZone, it switches each active object tagged scorePic to its angry
 * face.
 */
using UnityEngine;

public class provoke : MonoBehaviour {
    public Sprite winText;
    public GameObject winObj1;
    public GameObject winObj2;
    public GameObject angryFaceZone;

    // Start is called before the first frame update
    void Start() {

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        if (winObj1.activeSelf || winObj2.activeSelf) {
            GetComponent<SpriteRenderer>().sprite = winText;
        }
    }

    private void OnTriggerStay2D(Collider2D collision) {
        Debug.Log("provoke collides");
        if (collision.gameObject == angryFaceZone) {

            // The search runs on every stay callback, so the same sprite is set again on each
            // step.
            GameObject[] pics = GameObject.FindGameObjectsWithTag("scorePic");
            foreach (GameObject s in pics) {
                if (s.activeSelf) {
                    s.GetComponent<scorePicFacial>().turnAngry();
                }
            }
        }
    }
}
