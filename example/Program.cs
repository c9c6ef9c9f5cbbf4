// The start: does the engine's part for the game's scripts on the stand-in engine. It loads the
// scene named on the command line (MainMenu when none is named), then reads one action a line:
// "METHOD [ARG]" presses that button, "escape" the back key, "destroy NAME" removes an object, an
// empty line waits. After each line it runs a frame and prints the screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Run(args.Length > 0 ? args[0] : "MainMenu", Console.In);
    }

    public static void Run(string scene, TextReader input)
    {
        Engine.Quitted = false;
        Engine.Load(scene);
        Engine.Frame();
        Show();
        string line;
        while (!Engine.Quitted && (line = input.ReadLine()) != null)
        {
            Act(line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries));
            scene = Application.loadedLevelName;
            Engine.Frame();
            // A scene loaded at the end of the frame is shown as its own first frame draws it.
            if (Application.loadedLevelName != scene) Engine.Frame();
            Show();
        }
    }

    static void Act(string[] words)
    {
        if (words.Length == 0) return;
        if (words[0] == "escape")
        {
            Engine.Press(KeyCode.Escape);
            return;
        }
        if (words[0] == "destroy")
        {
            UnityEngine.Object.Destroy(GameObject.Find(words.Length > 1 ? words[1] : ""));
            return;
        }
        // A button calls a public method of a script in the scene, with its string argument.
        var button = Engine.Active.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(b => (script: b, method: b.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            .FirstOrDefault(b => b.method != null);
        if (button.method == null)
            Console.WriteLine("no button " + words[0]);
        else
            button.method.Invoke(button.script, button.method.GetParameters().Length == 1 ? new object[] { words.Length > 1 ? words[1] : "" } : null);
    }

    /// <summary>The loaded scene, then each active object with what a player sees or hears of it.</summary>
    static void Show()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        foreach (var obj in Engine.Active)
        {
            var seen = obj.GetComponents<Component>().Select(c => c switch
            {
                Text text => "\"" + text.text + "\"",
                Image image when image.sprite => "sprite " + image.sprite.name,
                Image image => "bar " + image.rectTransform.localScale.x,
                AudioSource audio => audio.isPlaying ? "audio playing" : "audio stopped",
                Behaviour behaviour when !behaviour.enabled => behaviour.GetType().Name + " off",
                _ => null
            });
            Console.WriteLine("  " + string.Join(" ", seen.Where(s => s != null).Prepend(obj.name)));
        }
    }
}
