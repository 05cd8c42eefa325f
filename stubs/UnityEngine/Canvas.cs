// Stand-in for UnityEngine's Canvas and CanvasRenderer: the renderer keeps the tint and alpha that UI transitions and cross-fades set.
using System;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        // Runtime state only (not copied by Instantiate). A running cross-fade (Graphic.CrossFadeAlpha) is worked out lazily from the clock.
        [NonSerialized] Color color = Color.white;
        [NonSerialized] bool fading, fadeUnscaled;
        [NonSerialized] float fadeFrom, fadeTo, fadeStart, fadeDuration;

        static float Now(bool unscaled) { return unscaled ? Time.unscaledTime : Time.time; }

        void Settle()
        {
            if (fading && Now(fadeUnscaled) >= fadeStart + fadeDuration)
            {
                fading = false;
                color = new Color(color.r, color.g, color.b, fadeTo);
            }
        }

        public float GetAlpha()
        {
            Settle();
            if (!fading) return color.a;
            return Mathf.Lerp(fadeFrom, fadeTo, (Now(fadeUnscaled) - fadeStart) / fadeDuration);
        }

        public void SetAlpha(float alpha)
        {
            fading = false;
            color = new Color(color.r, color.g, color.b, alpha);
        }

        public Color GetColor()
        {
            Color c = color;
            return new Color(c.r, c.g, c.b, GetAlpha());
        }

        // A running fade keeps driving the alpha, as its tween would.
        public void SetColor(Color c)
        {
            Settle();
            color = c;
        }

        internal void FadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (duration <= 0f) { SetAlpha(alpha); return; }
            fadeFrom = GetAlpha();
            fading = true;
            fadeTo = alpha;
            fadeDuration = duration;
            fadeUnscaled = ignoreTimeScale;
            fadeStart = Now(ignoreTimeScale);
        }
    }
}
