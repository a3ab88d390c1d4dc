using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: opens the game on "MainMenu" and takes a player's commands, one a line, each
/// followed by at least one frame:
///   click Script.Method   a button that shows: that public method of the script on an active object
///   key KeyCode           holds that key for one frame
///   wait seconds          runs that much game time
///   show                  prints the screen and the mixer's Master level
/// At the end of the input it saves PlayerPrefs.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Open();
        for (string line; (line = Console.ReadLine()) != null;)
            Do(line);
        PlayerPrefs.Save();
    }

    public static void Open()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault(), argument = words.Skip(1).FirstOrDefault() ?? "";
        if (command == "click")
            Click(argument);
        else if (command == "key" && Enum.TryParse(argument, out KeyCode key))
            Input.held.Add(key);
        else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int i = 1; i < Math.Round(seconds / Time.frame); i++)
                Engine.Frame();
        else if (command == "show")
            Show();
        else if (command != null)
            Console.WriteLine("commands: click Script.Method, key KeyCode, wait seconds, show");
        string scene = SceneManager.GetActiveScene().name;
        Engine.Frame();
        Input.held.Clear();
        // A scene loaded at the end of that frame starts in the next one, before the player sees it.
        if (SceneManager.GetActiveScene().name != scene)
            Engine.Frame();
    }

    static void Click(string button)
    {
        string[] parts = button.Split('.');
        MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == parts[0]);
        MethodInfo method = parts.Length == 2 ? script?.GetType().GetMethod(parts[1], Type.EmptyTypes) : null;
        object holder = Scenes.buttons.TryGetValue(button, out string field) ? script?.GetType().GetField(field).GetValue(script) : script;
        GameObject place = holder as GameObject ?? (holder as Component)?.gameObject;
        if (method == null || !place.activeInHierarchy)
            Console.WriteLine("no " + button + " button on the screen");
        else
            method.Invoke(script, null);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Scenes.mixer.GetFloat("Master", out float master);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "mixer: Master {0:0} dB", master));
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string text = t.GetComponent<Text>()?.text;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00}){3}",
                t.name, t.position.x, t.position.y, text == null ? "" : ": " + text.Replace("\n", " ")));
        }
    }
}
