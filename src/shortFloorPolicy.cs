using System.Collections.Generic;
using UnityEngine;

public class shortFloorPolicy : MonoBehaviour {
    private List<float> yValues;
    private int heightType;
    // Start is called before the first frame update
    void Start() {
        yValues = new List<float>();
        yValues.Add(-4.0f);
        yValues.Add(-6.0f);
        yValues.Add(-8.0f);
        // The integer Range gives 0, 1 or 2 and picks one of three heights.
        heightType = Random.Range(0, 3);
        Vector3 pos = transform.position;
        pos.y = yValues[heightType];
        transform.position = pos;
        // Added after the height is set, so scrolling starts from the chosen height.
        gameObject.AddComponent<floorMoving>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {

    }
}
