using UnityEngine;

public class disclaimerControl : MonoBehaviour {
    public GameObject disclaimer;

    // Start is called before the first frame update
    void Start() {
        disclaimer.SetActive(false);
        // Added at runtime so FixedUpdate can poll touches; each touch toggles the disclaimer.
        gameObject.AddComponent<UserInteract>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {
        if (GetComponent<UserInteract>().touchedSelf()) {
            disclaimer.SetActive(!disclaimer.activeSelf);
        }
    }
}
