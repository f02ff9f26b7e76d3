using UnityEngine;
using UnityEngine.SceneManagement;

public class fallingToScore : MonoBehaviour
{
    public GameObject sceneSwitcher;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision) {
        // Any collider entering this trigger activates the scene switcher, whatever it is.
        if (!sceneSwitcher.activeSelf) {
            sceneSwitcher.SetActive(true);
        }
    }
}
