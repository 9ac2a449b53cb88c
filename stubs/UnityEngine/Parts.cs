// Stand-in for the game engine's animation, sound, rendering, UI, text and scene parts: each keeps
// what the scripts set on it so that the start program can show it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public string trigger;

        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => trigger = name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public readonly List<string> played = new List<string>();

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound)
        {
            played.Add(sound?.name);
            Debug.Log("sound " + sound?.name + " from " + gameObject.name);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;

        public void SetTextureOffset(string name, Vector2 offset)
        {
            if (name == "_MainTex") mainTextureOffset = offset;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are built by code that the host registers, in build order.</summary>
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int? pending;
        public static string loaded;

        public static void Add(string name, Action build) => scenes.Add((name, build));
        public static void LoadScene(int index) => pending = index;
        public static void LoadScene(string name) => pending = scenes.FindIndex(s => s.name == name);

        /// <summary>At the end of a frame: every object of the scene goes, then the new one is built.</summary>
        public static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var o in Engine.objects) o.destroyed = true;
            Engine.objects.Clear();
            Engine.routines.Clear();
            Physics.Clear();
            loaded = scenes[index].name;
            Debug.Log("scene " + loaded);
            scenes[index].build();
        }
    }
}
