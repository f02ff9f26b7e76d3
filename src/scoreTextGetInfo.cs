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
        kmDisplay.GetComponent<integerRender>().numberToShow = Mathf.RoundToInt(scoreBoard.runLength);
        calorieDisplay.GetComponent<integerRender>().numberToShow = Mathf.RoundToInt(scoreBoard.burntCalories);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
