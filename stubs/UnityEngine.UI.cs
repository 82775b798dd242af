// Stand-in for Unity's UI package (UnityEngine.UI) and the UnityEngine.SceneManagement namespace:
// the plain Image, Text and Button members that src/ calls. Not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        /// <summary>Clamped to 0..1, so added steps end exactly on 1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and use none of it; the type only makes the namespace exist.
    internal static class SceneManager { }
}
