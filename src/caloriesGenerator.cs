using UnityEngine;

public class caloriesGenerator : MonoBehaviour
{
    public GameObject lollipop;
    public GameObject balloon;
    private GameObject calorie;

    // Start is called before the first frame update
    void Start() {
        // get random
        float random = Random.Range(0, 3);
        // Random.Range(0, 3) is the integer overload and gives 0, 1 or 2: 1 spawns a lollipop, 0
        // or 2 a balloon.
        if (random < 2 && random >= 1) {
            // spawn lollipop
            Vector3 lollipop_position = transform.position;
            lollipop_position.y += 3.9f;
            calorie = Instantiate(lollipop, lollipop_position, Quaternion.identity);
            
        }
        else if (random < 3) {
            // spawn Balloon
            Vector3 balloon_position = transform.position;
            balloon_position.y += 6.75f;
            calorie = Instantiate(balloon, balloon_position, Quaternion.identity);
        }

        // Parented so the spawn moves and is destroyed along with this object.
        if (calorie) {
            calorie.transform.parent = transform;
        }
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        
    }
}
