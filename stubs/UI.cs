// Stand-ins for Unity's UI components (UnityEngine.UI) and SceneManager: values only, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public enum Type
        {
            Simple, Filled
        }

        public Type type;
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float minValue;
        public float maxValue = 1;
        public bool interactable = true;
        float current;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }

    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                listeners.Clear();
            }

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.nextScene = sceneBuildIndex;
        }
    }
}
