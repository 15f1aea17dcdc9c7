// Stand-in for the engine's UI (see ../../README.md): texts, images, sliders that keep their
// value in range, buttons with click events, and the event system that tells whether the
// pointer is over the UI.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        float current;

        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;
        public float value { get => current; set => current = System.Math.Clamp(value, minValue, maxValue); }
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>True for the frame after the host delivered a UI click.</summary>
        internal static bool pointerOverUI;

        public static EventSystem current { get; internal set; }

        void OnEnable() => current = this;

        public bool IsPointerOverGameObject() => pointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public int clickCount { get; set; }
    }
}
