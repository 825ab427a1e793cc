// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the components
// and events the game's screens use. Nothing is drawn; pointer events come from the host's commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(l => l());
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0) => listeners.ToList().ForEach(l => l(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class EventSystem : MonoBehaviour { }

    public enum EventTriggerType
    {
        PointerClick,
        BeginDrag,
        Drag,
        EndDrag,
    }

    public class EventTrigger : MonoBehaviour, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        /// <summary>
        /// Only PointerClick entries ever run in this stub, while Unity's EventTrigger also calls
        /// the entries for BeginDrag, Drag, EndDrag and its other event types when those events
        /// reach it.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            foreach (Entry entry in triggers.Where(e => e.eventID == EventTriggerType.PointerClick))
                entry.callback.Invoke(eventData);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        // Sizes the image to its sprite where something is drawn; here nothing is.
        public void SetNativeSize() { }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Every click invokes onClick here, while Unity's Button ignores a click when it is not
        /// active and interactable, or when it is not made with the left button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();

        private bool on;
        private ToggleGroup toggleGroup;

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup = value;
                value.toggles.Add(this);
            }
        }

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                if (value && toggleGroup != null)
                    toggleGroup.toggles.Where(t => t != this && t.isOn).ToList().ForEach(t => t.isOn = false);
                onValueChanged.Invoke(value);
            }
        }

        // In a group one toggle stays on: clicking it again changes nothing.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!(on && toggleGroup != null))
                isOn = !on;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class ScrollRect : MonoBehaviour
    {
        // 1 shows the top of the list, 0 its bottom.
        public float verticalNormalizedPosition = 1;

        // Dragging moves what is drawn; here nothing is.
        public void OnBeginDrag(PointerEventData eventData) { }

        public void OnDrag(PointerEventData eventData) { }

        public void OnEndDrag(PointerEventData eventData) { }
    }
}
