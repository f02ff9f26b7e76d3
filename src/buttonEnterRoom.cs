using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonEnterRoom : MonoBehaviour {
    public string destinationRoom;

    // Start is called before the first frame update
    void Start() {
        // Added at runtime, so no UserInteract needs to be attached in the editor.
        gameObject.AddComponent<UserInteract>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        // A touch on this object loads destinationRoom.
        if (GetComponent<UserInteract>().touchedSelf()) {
            SceneManager.LoadScene(destinationRoom);
        }
    }
}
