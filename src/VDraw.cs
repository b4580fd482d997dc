using System;
using System.Runtime.InteropServices;

namespace V
{
    /// <summary>
    /// What the native renderer hands to Input.UpdateInput each frame: the keyboard buffer, the
    /// XInput gamepad and the VR touch and remote controllers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VDraw
    {
        /// <summary>
        /// Points to the 256-byte keyboard buffer, indexed by Input.KeyCodeToD_Index; a key is
        /// down when its high bit 0x80 is set.
        /// </summary>
        public IntPtr keyboardState;
        public XInputState xinput;
        public OvrInputState ovrInputTouch;
        public OvrInputState ovrInputRemote;

        [StructLayout(LayoutKind.Sequential)]
        public struct XInputState
        {
            public XInputGamepad Gamepad;
        }

        /// <summary>
        /// wButtons holds the button bit flags; the triggers run 0..255 and the sticks over the
        /// signed 16-bit range.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct XInputGamepad
        {
            public ushort wButtons;
            public byte bLeftTrigger;
            public byte bRightTrigger;
            public short sThumbLX;
            public short sThumbLY;
            public short sThumbRX;
            public short sThumbRY;
        }

        /// <summary>
        /// One VR controller: button bit flags, triggers from 0 to 1 and two thumbsticks.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OvrInputState
        {
            public uint Buttons;
            public float IndexTriggerLeft;
            public float IndexTriggerRight;
            public float HandTriggerLeft;
            public float HandTriggerRight;
            public OvrVector2 ThumbstickLeft;
            public OvrVector2 ThumbstickRight;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct OvrVector2
        {
            public float x;
            public float y;
        }
    }
}
