using UnityEngine;

public class lollipopOnDestroy : MonoBehaviour
{
    public GameObject crushed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Debris copies the lollipop's position and rotation at the moment of the call.
    /// </summary>
    public GameObject createDebris()
    {
        Quaternion originalRotation = this.transform.rotation;

        return Instantiate(crushed, this.transform.position, originalRotation);
    }

    private void OnDestroy()
    {
        
    }
}
