using UnityEngine;
using UnityEngine.SceneManagement;

public class logoAnimation : MonoBehaviour {
	public string entranceSceneName;
	float alpha; // range from 1 to 150
	// Start is called before the first frame update
	void Start() {
		alpha = 1;
	}

	// FixedUpdate is called once per physics step
	void FixedUpdate() {
		// Fades in over the first 100 physics steps, holds, then loads the scene after step 150.
		if (alpha <= 100) {
			GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha / 100);
		}
		else if (alpha > 150) {
			SceneManager.LoadScene(entranceSceneName);
		}
		alpha += 1;
	}
}
