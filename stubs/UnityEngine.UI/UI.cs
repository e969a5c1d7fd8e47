// Plain stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): not the
// library, only the members the game's scripts and the host call. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float minValue = 0, maxValue = 1;
        float current;

        /// <summary>
        /// Kept within minValue..maxValue.
        /// </summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners) call(arg0);
        }
    }
}
