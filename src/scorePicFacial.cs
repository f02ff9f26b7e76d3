using UnityEngine;

public class scorePicFacial : MonoBehaviour
{
    public Sprite angryFace;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called by provoke while its collider overlaps angryFaceZone.
    /// </summary>
    public void turnAngry() {
        GetComponent<SpriteRenderer>().sprite = angryFace;
    }
}
