// Stand-in driver's UI part (Unity has none): plays a player's presses, holds, slides and toggles on UI controls; ResetServices forgets the services' recorded state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Driver
    {
        static readonly List<UI.Button> releasing = new List<UI.Button>();
        static readonly HashSet<UI.Button> heldButtons = new HashSet<UI.Button>();
        // Runs with the class's other static initializers, before the first frame or Reset.
        static readonly bool servicesHooked = HookServices();

        static bool HookServices()
        {
            EndOfFrame += ReleaseAtEndOfFrame;
            Resetting += ResetServices;
            return true;
        }

        static bool Usable(Behaviour b) { return b != null && b.isActiveAndEnabled; }

        static void Tint(UI.Button b, bool pressed)
        {
            // The tint goes to the button's CanvasRenderer (its Graphic's, as Unity's target graphic).
            UI.Graphic g = b.GetComponent<UI.Graphic>();
            CanvasRenderer cr = g != null ? g.canvasRenderer : b.GetComponent<CanvasRenderer>();
            if (cr == null) return;
            UI.ColorBlock c = b.colors;
            cr.SetColor((pressed ? c.pressedColor : c.normalColor) * c.colorMultiplier);
        }

        static void Click(UI.Button b)
        {
            try { b.onClick.Invoke(); }
            catch (Exception e) { Fail(e, "Button.onClick"); }
        }

        static void ReleaseAtEndOfFrame()
        {
            foreach (UI.Button b in releasing.ToArray())
                if (b != null && !heldButtons.Contains(b)) Tint(b, false);
            releasing.Clear();
        }

        /// A tap on the button: onClick at once, and the pressed tint until the end of the next frame. False if the button is inactive or not interactable.
        public static bool Press(UI.Button b)
        {
            if (!Usable(b) || !b.interactable) return false;
            Tint(b, true);
            releasing.Add(b);
            Click(b);
            return true;
        }

        /// A finger kept on the button (held = true: pressed tint stays) or lifted from it (held = false: normal tint, then onClick as a release over the button).
        public static bool Hold(UI.Button b, bool held)
        {
            if (!held)
            {
                if (!heldButtons.Remove(b) || b == null) return false;
                Tint(b, false);
                if (!Usable(b) || !b.interactable) return false;
                Click(b);
                return true;
            }
            if (!Usable(b) || !b.interactable) return false;
            heldButtons.Add(b);
            Tint(b, true);
            return true;
        }

        /// Drags the slider to v (clamped; onValueChanged runs if it changes).
        public static bool Slide(UI.Slider s, float v)
        {
            if (!Usable(s)) return false;
            try { s.value = v; }
            catch (Exception e) { Fail(e, "Slider.onValueChanged"); }
            return true;
        }

        /// Sets the toggle (onValueChanged runs if it changes).
        public static bool Toggle(UI.Toggle t, bool on)
        {
            if (!Usable(t)) return false;
            try { t.isOn = on; }
            catch (Exception e) { Fail(e, "Toggle.onValueChanged"); }
            return true;
        }

        /// Run by Reset too: forgets what the service stand-ins recorded (PlayerPrefs, analytics, ads, leaderboard, PlayFab, Facebook, DeltaDNA, AppsFlyer) and pending UI presses.
        public static void ResetServices()
        {
            releasing.Clear();
            heldButtons.Clear();
            PlayerPrefs.DeleteAll();
            Analytics.Analytics.Sent.Clear();
            Advertisements.Advertisement.Reset();
            Social.Reset();
            PlayFab.PlayFabClientAPI.Reset();
            Facebook.Unity.FB.Reset();
            DeltaDNA.DDNA.Reset();
            AppsFlyer.Reset();
        }
    }
}
