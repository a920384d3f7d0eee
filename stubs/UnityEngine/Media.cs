// A stand-in for the Unity engine, written for this project; it is not the engine. Sound, camera,
// lights, materials, GUI elements, particles and the animator keep their settings; sound plays on
// the game clock, and nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public readonly float length;

        /// <summary>The stand-in's own: a named clip of length seconds, with no samples.</summary>
        public AudioClip(string name, float length)
        {
            ownName = name;
            this.length = length;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays for the clip's length of game time, or until Stop when it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float pitch = 1;
        float level = 1, left, oneShotLeft;
        bool playing;

        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return (playing && (loop || left > 0)) || oneShotLeft > 0; } }

        public void Play()
        {
            if (!clip) return;
            playing = true;
            left = clip.length;
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot) oneShotLeft = Mathf.Max(oneShotLeft, oneShot.length);
        }

        internal void Advance(float deltaTime)
        {
            left -= deltaTime;
            oneShotLeft -= deltaTime;
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    /// <summary>One material of its own per renderer.</summary>
    public class Renderer : Component
    {
        Material own;

        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

        internal override Component CopyTo(GameObject newOwner)
        {
            Renderer copy = (Renderer)base.CopyTo(newOwner);
            copy.own = new Material { color = material.color };
            return copy;
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    /// <summary>Keeps its start settings; no particles are simulated.</summary>
    public class ParticleSystem : Component
    {
        public float startSize = 1;
        public float startSpeed = 5;
        public float startLifetime = 5;

        public void Clear() { }
        public void Play() { }
    }

    /// <summary>Keeps its parameters; it plays no clips.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { int value; return integers.TryGetValue(name, out value) ? value : 0; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float value; return floats.TryGetValue(name, out value) ? value : 0; }
    }

    public class Animation : Behaviour { }
}
