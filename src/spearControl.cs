using UnityEngine;

public class spearControl : MonoBehaviour {

    private GameObject main;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision) {
        // Only the Player can collect it, and it is destroyed so it counts once.
        if (collision.gameObject.tag == "Player") {
            Debug.Log("spear");
            main = collision.gameObject;
            main.GetComponent<mainAttributes>().addSpearTime();
            Destroy(gameObject);
        }
    }
}
