using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene as the start does, and finds what is in it.</summary>
public static class Play {
    static Play() {
        Scenes.Register();
    }

    public static void Load(string scene, int width = 1920, int height = 1080) {
        Screen.width = width;
        Screen.height = height;
        Engine.Load(scene);
    }

    /// <summary>The run scene started, with its first floor made long enough that no other floor comes.</summary>
    public static mainAttributes Run() {
        Load("run");
        Scenes.Wait(1);
        Named("firstFloor").GetComponent<BoxCollider2D>().size = new Vector2(1000, 2);
        return Find<mainAttributes>();
    }

    /// <summary>A copy of one of the run scene's prefabs (floor1 carries them all).</summary>
    public static GameObject Place(string prefab, float x, float y) {
        GameObject floor = Find<floorGenerator>().floors1;
        GameObject original = prefab == "spear" ? floor.GetComponent<itemGenerator>().spear
            : prefab == "wheel" ? floor.GetComponent<itemGenerator>().wheel
            : prefab == "lollipop" ? floor.GetComponent<caloriesGenerator>().lollipop
            : floor.GetComponent<caloriesGenerator>().balloon;
        return Object.Instantiate(original, new Vector3(x, y, 0), Quaternion.identity);
    }

    public static string Clip(Component c) => c.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;

    public static T Find<T>() where T : Component => Object.FindObjectsOfType<T>().FirstOrDefault();

    public static GameObject Named(string name) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

    /// <summary>Taps the screen pixel over a world point (16:9, camera size 6.6).</summary>
    public static void Tap(float x, float y) {
        Scenes.Tap((x / (6.6f * 16 / 9) + 1) * 960, (y / 6.6f + 1) * 540);
    }
}
