// Stand-in for the Unity engine's drawing, sound and UI (UnityEngine, UnityEngine.UI,
// UnityEngine.Events): each holds its state and draws nothing; a sound prints its clip and volume.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name + " (volume " + volume + ")");
        }
    }

    // The host gives the clip's length and the animation event at its end; the clip loops.
    public class Animator : Behaviour
    {
        public float clipLength;
        public string clipEndEvent;
        float _time;
        readonly HashSet<string> _triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            _triggers.Add(name);
        }

        public bool GetBool(string name)
        {
            return _triggers.Contains(name);
        }

        void Update()
        {
            if (clipEndEvent != null && (_time += Time.deltaTime) >= clipLength)
            {
                _time = 0f;
                gameObject.SendMessage(clipEndEvent);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action _calls;

        public void AddListener(Action call) { _calls += call; }
        public void Invoke() { _calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        Action<T0> _calls;

        public void AddListener(Action<T0> call) { _calls += call; }
        public void Invoke(T0 value) { _calls?.Invoke(value); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    // Setting isOn to a new value sends onValueChanged, as a click does.
    public class Toggle : Behaviour
    {
        bool _isOn = true;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn != value)
                {
                    _isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Outline : Behaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
