// Stand-in for Unity's media and render components: AudioSource (remembers what played), Animation
// (a state per clip name with its speed; remembers what played), Renderer (enabled, material; its
// letter on the text screen's road view), Material (SetVector kept), ParticleEmitter, Camera
// (Camera.main), and blank Texture, Texture2D and AudioClip placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>The clips played, in order (driver).</summary>
        public List<string> played = new List<string>();

        public void Play() { isPlaying = true; played.Add(clip?.name ?? name); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip.name);

        internal override Component CopyTo(GameObject g)
        {
            var c = (AudioSource)base.CopyTo(g);
            c.played = new List<string>();
            return c;
        }
    }

    public sealed class AnimationState
    {
        public float speed = 1;
    }

    public sealed class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clips played, in order (driver).</summary>
        public List<string> played = new List<string>();

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public bool Play() { played.Add(""); return true; }
        public bool Play(string animation) { played.Add(animation); return true; }
        public void CrossFade(string animation, float fadeLength) => played.Add(animation);
        public void Stop() { }

        internal override Component CopyTo(GameObject g)
        {
            var c = (Animation)base.CopyTo(g);
            c.states = states.ToDictionary(kv => kv.Key, kv => new AnimationState { speed = kv.Value.speed });
            c.played = new List<string>();
            return c;
        }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public Material(string name) => this.name = name;
        public void SetVector(string propertyName, Vector4 vector) => vectors[propertyName] = vector;
        public Vector4 GetVector(string propertyName) => vectors.TryGetValue(propertyName, out var v) ? v : default;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        /// <summary>How the road view shows it (driver); the first letter of its name when unset.</summary>
        public char letter;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }
}
