// Stand-in for the Unity engine: physics bodies, renderers, audio and animation as plain records,
// since none of those devices runs here.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>No physics runs: it keeps the velocity set on it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Bounds bounds;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: the clips given to PlayClipAtPoint.</summary>
        public static readonly List<AudioClip> clipsPlayedAtPoint = new List<AudioClip>();
        bool playing;

        public bool isPlaying => playing;

        public override bool enabled
        {
            get => base.enabled;
            set
            {
                base.enabled = value;
                playing &= value;
            }
        }

        public void Play() => playing = enabled;

        public void Pause() => playing = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => clipsPlayedAtPoint.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: the triggers set on it, in order.</summary>
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }
}
