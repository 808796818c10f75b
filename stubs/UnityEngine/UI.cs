// Stand-in for Unity, written for this project: UnityEngine.UI components that hold what the screen
// would show.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent
        {
            readonly List<Action<bool>> listeners = new List<Action<bool>>();
            public void AddListener(Action<bool> call) { listeners.Add(call); }
            public void Invoke(bool value) { foreach (Action<bool> call in listeners.ToArray()) call(value); }
        }

        bool on = true;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Setting a new value calls the onValueChanged listeners, as a tap on the toggle does.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
