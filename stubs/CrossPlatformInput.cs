// Stand-in for Standard Assets' CrossPlatformInput: a small working replacement written from the
// scripts' calls, not Unity's code. Virtual buttons are held from SetButtonDown to SetButtonUp.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> held = new HashSet<string>();
        public static void SetButtonDown(string name) { held.Add(name); }
        public static void SetButtonUp(string name) { held.Remove(name); }
        public static bool GetButton(string name) { return held.Contains(name); }
    }
}
