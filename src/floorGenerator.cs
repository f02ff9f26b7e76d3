using System.Collections.Generic;
using UnityEngine;

public class floorGenerator : MonoBehaviour
{
    public GameObject floors1;
    public GameObject floors2;
    public GameObject floors3;
    List<GameObject> floors;
    // Start is called before the first frame update
    void Start()
    {
        floors = new List<GameObject>();
        floors.Add(floors1);
        floors.Add(floors2);
        floors.Add(floors3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void generate() {
        // The integer Range gives 0, 1 or 2 and picks one of the three floor prefabs.
        int random = Random.Range(0, 3);
        // New floors always appear at x = 11.75, the spawn point floorMoving measures against.
        Instantiate(floors[random], new Vector3(11.75f, -4.0f, 0.0f), Quaternion.identity);
    }
}
