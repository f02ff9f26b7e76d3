// The start: does the engine's part. Loads "logo", then plays the lines of standard input:
// wait N, tap X Y, swipe X1 Y1 X2 Y2, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        if (args.Length >= 2) {
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        Scenes.Register();
        Engine.Load("logo");
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float[] n = words.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            switch (words.FirstOrDefault()) {
                case "wait": Scenes.Wait((int)n[0]); break;
                case "tap": Scenes.Tap(n[0], n[1]); break;
                case "swipe": Scenes.Swipe(n[0], n[1], n[2], n[3]); break;
                case "show": Console.Write(Scenes.Show()); break;
            }
        }
        Engine.Quit();
    }
}
