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

    public static T Find<T>() where T : Component => Object.FindObjectsOfType<T>().FirstOrDefault();

    public static GameObject Named(string name) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

    /// <summary>Taps the screen pixel over a world point (16:9, camera size 6.6).</summary>
    public static void Tap(float x, float y) {
        Scenes.Tap((x / (6.6f * 16 / 9) + 1) * 960, (y / 6.6f + 1) * 540);
    }
}
