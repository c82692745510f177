// Stand-in for the Unity engine's UI: texts, sliders and buttons, and an event system that moves
// between them with the Vertical axis, steps a slider with Horizontal and clicks a button with Jump.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour { }

    public class Slider : Selectable
    {
        public class SliderEvent
        {
            private readonly List<Action<float>> listeners = new List<Action<float>>();
            public void AddListener(Action<float> call) { listeners.Add(call); }
            internal void Invoke(float v) { foreach (Action<float> l in listeners.ToList()) l(v); }
        }

        private float current;
        public float minValue = 0;
        /// <summary>
        /// Starts with a maximum of 10 and whole numbers on, where Unity's Slider defaults to a
        /// maximum of 1 and whole numbers off.
        /// </summary>
        public float maxValue = 10;
        public bool wholeNumbers = true;
        public SliderEvent onValueChanged = new SliderEvent();

        // A changed value calls the listeners the scene wired.
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(wholeNumbers ? (float)Math.Round(value) : value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            internal void Invoke() { foreach (Action l in listeners.ToList()) l(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public GameObject firstSelectedGameObject;
        private Selectable selected;
        private float lastVertical;
        private float lastHorizontal;

        void Start()
        {
            if (firstSelectedGameObject != null) selected = firstSelectedGameObject.GetComponent<Selectable>();
        }

        void Update()
        {
            // Navigation follows each selectable's order value, not Unity's explicit or automatic
            // navigation between selectables.
            List<Selectable> items = Engine.Scene().SelectMany(g => g.components).OfType<Selectable>().OrderBy(s => s.order).ToList();
            if (selected == null && items.Count > 0) selected = items[0];
            int index = items.IndexOf(selected);
            float vertical = Input.GetAxis("Vertical"), horizontal = Input.GetAxis("Horizontal");
            if (vertical > 0.5f && lastVertical <= 0.5f && index > 0) selected = items[index - 1];
            if (vertical < -0.5f && lastVertical >= -0.5f && index >= 0 && index < items.Count - 1) selected = items[index + 1];
            Slider slider = selected as Slider;
            if (slider != null && horizontal > 0.5f && lastHorizontal <= 0.5f) slider.value += 1;
            if (slider != null && horizontal < -0.5f && lastHorizontal >= -0.5f) slider.value -= 1;
            Button button = selected as Button;
            if (button != null && Input.GetButtonDown("Jump")) button.onClick.Invoke();
            lastVertical = vertical;
            lastHorizontal = horizontal;
        }
    }
}
