// Stand-in for the Unity engine (not Unity's code): screen, camera, sprites, animator and touches.
// Nothing is drawn: these only keep what the scripts set and read.
using System.Linq;

namespace UnityEngine {
    /// <summary>Set by the start.</summary>
    public static class Screen {
        public static int width = 1920;
        public static int height = 1080;
    }

    public sealed class Camera : Component {
        public float orthographicSize = 5f;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>Orthographic: the screen spans 2 * orthographicSize high, centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(transform.position.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                transform.position.y + (position.y / Screen.height * 2 - 1) * orthographicSize);
        }
    }

    /// <summary>A blank placeholder with a name.</summary>
    public sealed class Sprite : Object {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class SpriteRenderer : Component {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
    }

    /// <summary>The start's controller table: the clip for each value of one integer parameter.</summary>
    public sealed class RuntimeAnimatorController : Object {
        public readonly string parameter;
        public readonly string[] clips;

        public RuntimeAnimatorController(string parameter, params string[] clips) {
            this.parameter = parameter;
            this.clips = clips;
        }
    }

    public sealed class AnimationClip : Object { }

    public struct AnimatorClipInfo {
        public AnimationClip clip;
    }

    public sealed class Animator : Component {
        public RuntimeAnimatorController runtimeAnimatorController;
        private int value;

        public void SetInteger(string name, int value) {
            if (name == runtimeAnimatorController.parameter) {
                this.value = value;
            }
        }

        /// <summary>The clip that the table picks for the current value, its first one otherwise.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) {
            string[] clips = runtimeAnimatorController.clips;
            string clip = value >= 0 && value < clips.Length ? clips[value] : clips[0];
            return new[] { new AnimatorClipInfo { clip = new AnimationClip { name = clip } } };
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The start sets the touches for each step.</summary>
    public static class Input {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }
}
