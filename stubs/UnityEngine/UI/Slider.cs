// Stand-in for UnityEngine.UI's Slider and Toggle: setting value/isOn to a new value calls onValueChanged, as in Unity.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_MinValue = 0f;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
        public UnityEvent<float> onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float value
        {
            get { return m_Value; }
            set
            {
                // No wholeNumbers rounding here, unlike Unity's Slider: the value is only clamped.
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        [SerializeField] bool m_IsOn = true;
        UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();

        public UnityEvent<bool> onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                // No ToggleGroup handling here, unlike Unity's Toggle, where a group can keep the
                // toggle on.
                if (value == m_IsOn) return;
                m_IsOn = value;
                m_OnValueChanged.Invoke(value);
            }
        }
    }
}
