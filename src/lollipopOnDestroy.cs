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
        return Instantiate(crushed, this.transform.position, this.transform.rotation);
    }

    private void OnDestroy()
    {
        
    }
}
