// A plain stand-in for Unity's UI and TextMeshPro components. There is no renderer: a text prints
// "objectname: text" on the console when it changes to a new value; the rest only holds its values.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color;
    }

    public class Slider : Component
    {
        /// <summary>
        /// value is not clamped to 0..maxValue here, unlike Unity's Slider.
        /// </summary>
        public float value;
        public float maxValue;
    }
}

// EnemyScript names this namespace; nothing of it is used.
namespace UnityEngine.WSA { }

namespace TMPro
{
    public enum VerticalAlignmentOptions { Middle }

    public enum HorizontalAlignmentOptions { Center }

    public class TMP_FontAsset : UnityEngine.Object { }

    public class TextMeshProUGUI : Component
    {
        string current;
        string shown;
        public Color color;
        public float fontSize;
        public TMP_FontAsset font;
        public VerticalAlignmentOptions verticalAlignment;
        public HorizontalAlignmentOptions horizontalAlignment;

        public string text
        {
            get => current;
            set
            {
                current = value;
                if (value == shown) return;
                shown = value;
                Console.WriteLine(gameObject.name + ": " + value);
            }
        }

        internal void Hide() => shown = null;
    }
}
