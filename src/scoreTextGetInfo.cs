using UnityEngine;
using UnityEngine.SceneManagement;

public class scoreTextGetInfo : MonoBehaviour
{
    public GameObject kmDisplay;
    public GameObject calorieDisplay;
    // Start is called before the first frame update
    void Start()
    {
        // Rounded because integerRender shows integers and reads numberToShow after this Start.
        int runLength = Mathf.RoundToInt(scoreBoard.runLength);
        kmDisplay.GetComponent<integerRender>().numberToShow = runLength;
        int burntCalories = Mathf.RoundToInt(scoreBoard.burntCalories);
        calorieDisplay.GetComponent<integerRender>().numberToShow = burntCalories;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
