// Plain stand-in for the Unity engine, which is not rebuilt: camera, animator, sound, mixer and UI
// parts, with only the members that src/ and the host in example/ call. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>x is 0 at the view's left edge and 1 at its right; y likewise from bottom to top.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(0.5f + (position.x - centre.x) / (2 * orthographicSize * aspect),
                0.5f + (position.y - centre.y) / (2 * orthographicSize), position.z - centre.z);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioClip : Object { }

    /// <summary>Stands in for the speaker: prints the clip's name.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Exposed float parameters by name.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed;

        /// <summary>For the host: the parameters that the mixer asset exposes, at 0.</summary>
        public AudioMixer(params string[] exposedParameters) => exposed = exposedParameters.ToDictionary(p => p, p => 0f);

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour { }
}
