// Stand-in for the Unity engine's UI and event system: the widgets hold their values, nothing is drawn.
using System;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public void SetNativeSize() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple }
        public Sprite sprite;
        public Type type;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour { }

    public class Slider : Selectable
    {
        float min, max = 1f, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        // Kept within [minValue, maxValue], as Unity's slider does.
        public float value { get => current; set => current = Math.Clamp(value, min, Math.Max(min, max)); }
    }
}
