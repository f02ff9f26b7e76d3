using UnityEngine;

public class itemGenerator : MonoBehaviour {
    public GameObject spear;
    public GameObject wheel;

    // Start is called before the first frame update
    void Start() {
        float random = Random.Range(0.0f, 10.0f);
        // Half of the floors get an item: a draw below 2.5 gives a wheel, from 2.5 to 5 a spear.
        if (random < 5.0f) {
            GameObject item = spear; // spear (25%)
            if (random < 2.5f) {
                item = wheel; // wheel (25%)
            }

            Vector2 size = GetComponent<BoxCollider2D>().size;
            // Offset by half the collider width, at a fixed height of 2.4.
            Vector3 pos = new Vector3(transform.position.x + size.x / 2.0f, 2.4f, 0.0f);
            GameObject spawned = Instantiate(item, pos, Quaternion.identity);
            spawned.transform.parent = transform;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
