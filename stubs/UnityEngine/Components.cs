// A stand-in for Unity's engine, not the engine: the components that the game's scripts use. No sound is made
// and nothing is drawn; each keeps the state that the scripts set, and the frame loop reads it.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets isPlaying, which stays true until Stop; in Unity it turns false when a
        /// clip that does not loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    // A box centred on its object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal Vector2 min => new Vector2(transform.position.x - size.x / 2, transform.position.y - size.y / 2);

        internal Vector2 max => new Vector2(transform.position.x + size.x / 2, transform.position.y + size.y / 2);

        internal bool OverlapsAcross(Collider2D other) => min.x < other.max.x && other.min.x < max.x;

        internal bool Overlaps(Collider2D other) => OverlapsAcross(other) && min.y < other.max.y && other.min.y < max.y;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        private float current;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // From 0 to 1; a new value is told to the listeners.
        public float value
        {
            get => current;
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    public class Button : Component
    {
        /// <summary>
        /// Listeners get the button as argument here; Unity's onClick takes listeners with no
        /// argument.
        /// </summary>
        public UnityEvent<Button> onClick = new UnityEvent<Button>();
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        private Action<T> listeners;

        public void AddListener(Action<T> call)
        {
            listeners += call;
        }

        public void Invoke(T arg)
        {
            listeners?.Invoke(arg);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
