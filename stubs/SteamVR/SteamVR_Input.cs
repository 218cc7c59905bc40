// Stand-in for SteamVR's input actions (Valve.VR): boolean and vector2 actions per hand, read by the
// VR controller script. There is no device: a test or host sets an action's state with SetState, and
// GetStateDown / GetStateUp report its change from one frame to the next.
using System.Collections.Generic;
using UnityEngine;

namespace Valve.VR
{
    public enum SteamVR_Input_Sources { Any, LeftHand, RightHand }

    public class SteamVR_Action_Boolean
    {
        class State { public bool now, seen, before; public int frame = -1; }
        readonly Dictionary<SteamVR_Input_Sources, State> states = new Dictionary<SteamVR_Input_Sources, State>();

        State Of(SteamVR_Input_Sources source)
        {
            if (!states.TryGetValue(source, out var s)) states[source] = s = new State();
            if (s.frame != Time.frameCount) { s.before = s.seen; s.seen = s.now; s.frame = Time.frameCount; }
            return s;
        }

        /// <summary>Presses or releases the button of a hand (no device: the test's hand).</summary>
        public void SetState(SteamVR_Input_Sources source, bool pressed) { Of(source).now = pressed; }

        public bool GetStateDown(SteamVR_Input_Sources source) { var s = Of(source); return s.seen && !s.before; }
        public bool GetStateUp(SteamVR_Input_Sources source) { var s = Of(source); return !s.seen && s.before; }
    }

    public class SteamVR_Action_Vector2
    {
        readonly Dictionary<SteamVR_Input_Sources, Vector2> axes = new Dictionary<SteamVR_Input_Sources, Vector2>();

        /// <summary>Sets the touchpad position of a hand.</summary>
        public void SetAxis(SteamVR_Input_Sources source, Vector2 value) { axes[source] = value; }

        public Vector2 GetAxis(SteamVR_Input_Sources source) { return axes.TryGetValue(source, out var v) ? v : Vector2.zero; }
    }
}
