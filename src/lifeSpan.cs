using UnityEngine;

public class lifeSpan : MonoBehaviour {
    public float life;
    // Start is called before the first frame update
    void Start()
    {
        // Destroys this object life seconds after its Start.
        Destroy(gameObject, life);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
