// Stand-in of the Unity engine: the keyboard. The start (or a test) says which keys are held.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldThisFrame = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

        /// <summary>
        /// The keys held from the next frame on; any other key is let go.
        /// </summary>
        public static void Hold_Keys(params KeyCode[] keys)
        {
            lock (held)
            {
                held.Clear();
                held.UnionWith(keys);
            }
        }

        internal static void Next_Frame()
        {
            heldLastFrame = heldThisFrame;
            lock (held)
            {
                heldThisFrame = new HashSet<KeyCode>(held);
            }
        }

        public static bool GetKey(KeyCode key) => heldThisFrame.Contains(key);

        /// <summary>
        /// True only in the first frame that the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => heldThisFrame.Contains(key) && !heldLastFrame.Contains(key);
    }
}
