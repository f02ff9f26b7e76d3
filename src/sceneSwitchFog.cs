/*
 * Fades the sprite in by raising its alpha by 0.03 each physics step, then loads nextScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneSwitchFog : MonoBehaviour
{
    public string nextScene;
    // Start is called before the first frame update
    void Start()

    {

    }

    void FixedUpdate()
    {
        Color color = this.GetComponent<SpriteRenderer>().color;
        color.a += 0.03f;
        this.GetComponent<SpriteRenderer>().color = color;

        // Starting from alpha 0, this is passed after 32 steps.
        if (color.a > 0.95f)
        {
            SceneManager.LoadScene(nextScene);
        }
    }
}
