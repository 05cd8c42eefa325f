// Stand-in for UnityEngine.UI's Button and ColorBlock: colors, interactable and onClick; Driver.Press plays the click.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color pressedColor;
        public float colorMultiplier;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock b;
                b.normalColor = Color.white;
                b.pressedColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f);
                b.colorMultiplier = 1f;
                return b;
            }
        }
    }

    public class Button : MonoBehaviour
    {
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] bool m_Interactable = true;
        // Runtime listeners only: a copy made by Instantiate starts with none, as in Unity.
        UnityEvent m_OnClick = new UnityEvent();

        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public UnityEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }
}
