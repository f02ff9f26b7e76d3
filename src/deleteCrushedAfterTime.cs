using UnityEngine;

public class deleteCrushedAfterTime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Crushed debris removes itself 10 seconds after it appears.
        Destroy(gameObject, 10f);
    }

    void FixedUpdate()
    {
        
    }

    private void OnApplicationQuit()
    {
        Destroy(gameObject);
    }
}
