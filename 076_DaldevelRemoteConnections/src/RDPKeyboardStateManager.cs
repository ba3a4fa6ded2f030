/*
 * Keeps lock-key states as a bit mask: the scroll, num and kana bits flip when UpdateStates sees
 * those keys, and the caps bit is read from the system's current modifier flags each time States
 * is read.
 */
using AppKit;
using ObjCRuntime;

namespace Daldevel.RemoteConnections
{
    public class RDPKeyboardStateManager
    {
        private const short SCROLL_LOCK = 1;
        private const short NUM_LOCK = 2;
        private const short CAPS_LOCK = 4;
        private const short KANA_LOCK = 8;
        /// <summary>
        /// Shared by all callers; starts at 2, so num lock begins on.
        /// </summary>
        static short states = NUM_LOCK;

        public static short States
        {
            get
            {
                // Caps is set from the live keyboard state rather than toggled, so this getter
                // also changes the stored mask.
                if (CapsLockEnabled)
                {
                    states |= CAPS_LOCK;
                }
                else
                {
                    states &= ~CAPS_LOCK;
                }
                return states;
            }
        }

        public static void UpdateStates(VirtualKeyCode keyCode)
        {
            switch (keyCode)
            {
                case VirtualKeyCode.SCROLL:
                    // XOR flips the bit on each press: 2 becomes 3 after one scroll press and 2
                    // again after the next.
                    states ^= SCROLL_LOCK;
                    break;
                case VirtualKeyCode.NUMLOCK:
                    states ^= NUM_LOCK;
                    break;
                case VirtualKeyCode.KANA:
                    states ^= KANA_LOCK;
                    break;
            }
        }

        public static bool CapsLockEnabled
        {
            get { return NSEvent.CurrentModifierFlags.HasFlag(NSEventModifierMask.AlphaShiftKeyMask); }
        }
    }
}
