/*
 * Keeps the run totals and the loss reason in static fields that persist across scenes.
 */
using UnityEngine;

public class scoreBoard : MonoBehaviour
{
    public static scoreBoard instance;
    public static scoreBoard Instance
    {
        get
        {
            return instance;
        }
    }

    public static float runLength;
    public static float burntCalories;
    public static string reason;

    void Awake()
    {
        // The totals are zeroed in every Awake, including one on a duplicate that is then
        // destroyed.
        runLength = 0;
        burntCalories = 0;

        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Each call adds 0.16 to runLength, and adds 0.1 to burntCalories only when running is true.
    /// </summary>
    public static void registerRunning(bool running)
    {
        float deltaT = 0.1f;

        runLength += 1.6f * deltaT;
        if (running)
        {
            burntCalories += 1f * deltaT;
        }
    }
}
