// Stand-in for the Unity engine's media: AudioSource and Animator hold their values and play
// nothing; Sprite is empty and a SpriteRenderer holds one. UnityEngine.Audio and
// UnityEngine.Events are imported by src/ and unused: an assembly shows a namespace only through a
// type in it, so each holds an empty one.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1f;
        public float pitch = 1f;
    }

    public class Animator : Component
    {
        /// <summary>The triggers set and not yet reset.</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Audio
{
    class Empty
    {
    }
}

namespace UnityEngine.Events
{
    class Empty
    {
    }
}
