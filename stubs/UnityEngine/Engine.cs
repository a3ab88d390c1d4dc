// Plain stand-in for the Unity engine, which is not rebuilt: time, input, saved preferences, scene
// loading and the frame loop that the host in example/ drives, with only the members that src/
// and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public const float frame = 1f / 60f;
        public static float deltaTime => frame * timeScale;
        public static float smoothDeltaTime => deltaTime;
    }

    public enum KeyCode { Alpha5 = 53, Alpha6 = 54 }

    public static class Input
    {
        /// <summary>For the host: the keys the player holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    /// <summary>For the host: runs the game's frames.</summary>
    public static class Engine
    {
        const float fixedStep = 0.02f;
        static double fixedTime;

        /// <summary>
        /// First Start for each script of an active object that has not started, then FixedUpdate in
        /// fixed steps of scaled time, each followed by a physics step, then Update, then a pending
        /// scene load.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                s.started = true;
                s.Send("Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= fixedStep - 1e-6; fixedTime -= fixedStep)
            {
                Run("FixedUpdate");
                Physics2D.Step(fixedStep);
            }
            Run("Update");
            SceneManager.Finish();
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour s in Object.FindObjectsOfType<MonoBehaviour>())
                if (s.started && s.gameObject.activeInHierarchy)
                    s.Send(message);
        }
    }

    /// <summary>Kept in memory; read at first use from a text file and written there by Save.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                    values[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
            return values;
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values().TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Values()[key] = value;
        public static void SetFloat(string key, float value) => Values()[key] = value;
        public static void DeleteAll() => values = new Dictionary<string, object>();

        public static void Save() => File.WriteAllLines(file, Values().Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();
        static string loaded, pending;

        /// <summary>For the host: a scene of the build settings, by name, and what builds it.</summary>
        public static void AddToBuildSettings(string name, Action build) => buildSettings[name] = build;

        public static Scene GetActiveScene() => new Scene { name = loaded };

        /// <summary>The load happens at the end of the current frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (sceneName != null && buildSettings.ContainsKey(sceneName))
                pending = sceneName;
            else
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }

        internal static void Finish()
        {
            if (pending == null) return;
            objects.Clear();
            Physics2D.Forget();
            loaded = pending;
            pending = null;
            buildSettings[loaded]();
        }
    }
}
