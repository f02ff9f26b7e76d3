using UnityEngine;
using UnityEngine.SceneManagement;

public class clearScoreOnStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
        // Scores are static fields, reset only when a scoreRecorder-tagged object is in the scene.
        if (GameObject.FindGameObjectWithTag("scoreRecorder")) {
            scoreBoard.burntCalories = 0.0f;
            scoreBoard.runLength = 0.0f;
            Debug.Log("score reset ");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
