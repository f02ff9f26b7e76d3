/*
 * Enlarges the camera's orthographic size once at start when the screen is narrower than 16:9.
 * Screens at or wider than that keep the camera's existing size.
 */
using UnityEngine;

public class CameraAutoResize : MonoBehaviour {
    private float orthoSize = 6.6f;
    private float initRatio = 1.7778f;    // this is for 16 * 9
    private float screenHeight;
    private float screenWidth;
    private float actualRatio;

    // Start is called before the first frame update
    void Start() {
        screenHeight = Screen.height;
        screenWidth = Screen.width;
        actualRatio = screenWidth / screenHeight;
        // Scaling by initRatio / actualRatio keeps the visible half-width fixed. For example, a
        // 4:3 screen (ratio 1.3333) gives 6.6 * 1.7778 / 1.3333 ≈ 8.8.
        if (actualRatio < initRatio) {
            gameObject.GetComponent<Camera>().orthographicSize = orthoSize * initRatio / actualRatio;
        }
    }

    void FixedUpdate() {
        
    }
}
