/*
 * Input is a per-frame polled input layer: InitInput fills a list of named axes once, and
 * UpdateInput is then called each frame with a VDraw snapshot. Each call copies 256 keyboard bytes
 * and keeps the previous array. It then recomputes every axis from gamepad, headset-controller and
 * key sources, saving the prior value first. GetKey*, GetButton* and GetAxis only read that stored
 * state, so they reflect the most recent UpdateInput. The Down and Up variants detect edges by
 * comparing the current frame with the previous one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace V
{
    public sealed class Input
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static readonly bool touchPressure;

        /// <summary>
        /// Several entries share one name ("Horizontal" has three), and GetAxis returns the first
        /// nonzero match, so the order InitInput adds them in decides which source wins when more
        /// than one is active.
        /// </summary>
        private static List<InputAxis> axes = new List<InputAxis>();

        /// <summary>
        /// Read by UpdateInput to derive mouseDelta; nothing in this class writes it, so it must be
        /// set before UpdateInput for the delta to include that frame's movement.
        /// </summary>
        public static Vector3 mousePostition;
        public static Vector3 lastMousePosition;
        public static Vector3 mouseDelta;

        /// <summary>
        /// Holds the array keyboardState pointed to before the latest UpdateInput; after the first
        /// call it is still null, so GetKeyDown and GetKeyUp return false until the second call.
        /// </summary>
        private static byte[] oldKeyboardState;
        /// <summary>
        /// A fresh 256-byte array every frame, which is what lets oldKeyboardState keep the
        /// previous frame's bytes instead of sharing one buffer.
        /// </summary>
        private static byte[] keyboardState;

        /// <summary>
        /// Scans every axis with this name and returns the first nonzero value, or 0 if all are
        /// zero or none match. For example, with the D-pad right held (1) and the left stick at
        /// -0.5, "Horizontal" returns 1 because the D-pad entry was added first.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            foreach (InputAxis axis in axes)
            {
                if (axis.name == axisName && axis.currentValue != 0)
                    return axis.currentValue;
            }

            return 0;
        }

        /// <summary>
        /// True if any axis with this name is nonzero; analog axes count too, so a stick just past
        /// its dead zone reads as pressed.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            foreach (InputAxis axis in axes)
            {
                if (axis.name == buttonName && axis.currentValue != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True if any same-named axis went from zero last frame to nonzero now. With several
        /// sources per name, holding one key and then pressing another source still reports a new
        /// press, because the second axis's lastValue was 0.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            foreach (InputAxis axis in axes)
            {
                if (axis.name == buttonName && axis.currentValue != 0f && axis.lastValue == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of GetButtonDown: true if any same-named axis was nonzero last frame and is zero
        /// now.
        /// </summary>
        public static bool GetButtonUp(string buttonName)
        {
            foreach (InputAxis axis in axes)
            {
                if (axis.name == buttonName && axis.currentValue == 0f && axis.lastValue != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Any nonzero byte counts as held here, whereas keyboard axes in UpdateInput test only the
        /// 0x80 bit of the same byte.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            if (keyboardState != null)
            {
                if (keyboardState[KeyCodeToD_Index(key)] != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both arrays are non-null once oldKeyboardState is, because UpdateInput assigns
        /// keyboardState right after saving the old one.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            if (oldKeyboardState != null)
            {
                if (oldKeyboardState[KeyCodeToD_Index(key)] == 0 &&
                    keyboardState[KeyCodeToD_Index(key)] != 0)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            if (oldKeyboardState != null)
            {
                if (oldKeyboardState[KeyCodeToD_Index(key)] != 0 &&
                    keyboardState[KeyCodeToD_Index(key)] == 0)
                {
                    return true;
                }
            }

            return false;
        }

        #region Unused
        public static bool touchPressureSupported
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [WrapperlessIcall]
            get => touchPressure;
        }

        public static bool touchSupported
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Engine Code
        /// <summary>
        /// Must run once before UpdateInput, since UpdateInput only updates axes already in the
        /// list; calling it again appends duplicate entries.
        /// </summary>
        public static void InitInput()
        {
            // D-pad axes use both axis and negAxis, so IsJoystickButtonHeld pushes them to +1 or
            // -1; they come first, so a held D-pad overrides the keyboard and stick in GetAxis.
            axes.Add(new InputAxis { name = "Horizontal", type = InputAxisType.Joystick, axis = InputAxisAxis.DPAD_RIGHT, negAxis = InputAxisAxis.DPAD_LEFT });
            axes.Add(new InputAxis { name = "Vertical", type = InputAxisType.Joystick, axis = InputAxisAxis.DPAD_UP, negAxis = InputAxisAxis.DPAD_DOWN });

            axes.Add(new InputAxis { name = "Horizontal", type = InputAxisType.Keyboard, posKey = KeyCode.RightArrow, negKey = KeyCode.LeftArrow });
            axes.Add(new InputAxis { name = "Vertical", type = InputAxisType.Keyboard, posKey = KeyCode.UpArrow, negKey = KeyCode.DownArrow });

            // Analog stick entries have no negAxis; their value comes from the analog sums in
            // UpdateInput rather than from button checks.
            axes.Add(new InputAxis { name = "Horizontal", type = InputAxisType.Joystick, axis = InputAxisAxis.L_STICK_X });
            axes.Add(new InputAxis { name = "Vertical", type = InputAxisType.Joystick, axis = InputAxisAxis.L_STICK_Y });

            axes.Add(new InputAxis { name = "Submit", type = InputAxisType.Joystick, axis = InputAxisAxis.A_BUTTON });
            axes.Add(new InputAxis { name = "Cancel", type = InputAxisType.Joystick, axis = InputAxisAxis.B_BUTTON });
            axes.Add(new InputAxis { name = "Alt1", type = InputAxisType.Joystick, axis = InputAxisAxis.Y_BUTTON });
            axes.Add(new InputAxis { name = "XButton", type = InputAxisType.Joystick, axis = InputAxisAxis.X_BUTTON });

            axes.Add(new InputAxis { name = "AltHorizontal", type = InputAxisType.Joystick, axis = InputAxisAxis.R_STICK_X });
            axes.Add(new InputAxis { name = "AltVertical", type = InputAxisType.Joystick, axis = InputAxisAxis.R_STICK_Y});

            axes.Add(new InputAxis { name = "RightShoulder", type = InputAxisType.Joystick, axis = InputAxisAxis.RIGHT_SHOULDER });
            axes.Add(new InputAxis { name = "LeftShoulder", type = InputAxisType.Joystick, axis = InputAxisAxis.LEFT_SHOULDER });

            axes.Add(new InputAxis { name = "RightTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.RIGHT_TRIGGER });
            axes.Add(new InputAxis { name = "LeftTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.LEFT_TRIGGER });

            axes.Add(new InputAxis { name = "RightIndexTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.RIGHT_INDEX_TRIGGER });
            axes.Add(new InputAxis { name = "LeftIndexTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.LEFT_INDEX_TRIGGER });

            axes.Add(new InputAxis { name = "RightGripTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.RIGHT_GRIP_TRIGGER });
            axes.Add(new InputAxis { name = "LeftGripTrigger", type = InputAxisType.Joystick, axis = InputAxisAxis.LEFT_GRIP_TRIGGER });
        }

        /// <summary>
        /// Per-frame update; the order inside matters, because each axis saves lastValue before
        /// resetting, and the keyboard bytes must be copied before the keyboard axes read them.
        /// </summary>
        public static void UpdateInput(VDraw info)
        {
            oldKeyboardState = keyboardState;
            keyboardState = new byte[256];

            // Copies exactly 256 bytes from the native keyboard buffer, so that buffer must be at
            // least that long.
            Marshal.Copy(info.keyboardState, keyboardState, 0, 256);
            for (int i = 0; i < keyboardState.Length; i++)
                if (keyboardState[i] > 0)
                    Debug.Log(i);
            foreach (InputAxis axis in axes)
            {
                // Resetting to 0 means sources that only add (the index and grip triggers) start
                // from zero each frame instead of growing.
                axis.lastValue = axis.currentValue;
                axis.currentValue = 0f;

                switch (axis.type)
                {
                    case InputAxisType.Joystick:
                        switch (axis.axis)
                        {
                            case InputAxisAxis.L_STICK_X:
                                // The thumb value is divided by 32767, so 32767 gives 1 and -32768
                                // gives slightly below -1. Other sources are then added on top
                                // with no clamping, so a sum such as 0.8 + 0.5 reaches 1.3.
                                axis.currentValue = info.xinput.Gamepad.sThumbLX / 32767f;
                                axis.currentValue += info.ovrInputRemote.ThumbstickLeft.x;
                                break;

                            case InputAxisAxis.L_STICK_Y:
                                axis.currentValue = info.xinput.Gamepad.sThumbLY / 32767f;
                                axis.currentValue += info.ovrInputRemote.ThumbstickLeft.y;

                                break;

                            // The 0–255 trigger byte becomes 0–1, so 128 gives about 0.5 before
                            // the remote's trigger is added.
                            case InputAxisAxis.LEFT_TRIGGER:
                                axis.currentValue = info.xinput.Gamepad.bLeftTrigger / 255f;
                                axis.currentValue += info.ovrInputRemote.IndexTriggerLeft;
                                
                                break;

                            // Only one source here, added onto the zero set above.
                            case InputAxisAxis.LEFT_INDEX_TRIGGER:
                                axis.currentValue += info.ovrInputTouch.IndexTriggerLeft;

                                break;

                            case InputAxisAxis.LEFT_GRIP_TRIGGER:
                                axis.currentValue += info.ovrInputTouch.HandTriggerLeft;

                                break;


                            // Four sources are summed, including the left touch thumbstick, so
                            // this axis also moves when only the left stick of that controller is
                            // pushed.
                            case InputAxisAxis.R_STICK_X:
                                axis.currentValue = info.xinput.Gamepad.sThumbRX / 32767f;
                                axis.currentValue += info.ovrInputTouch.ThumbstickRight.x;
                                axis.currentValue += info.ovrInputTouch.ThumbstickLeft.x;
                                axis.currentValue += info.ovrInputRemote.ThumbstickRight.x;

                                break;

                            case InputAxisAxis.R_STICK_Y:
                                axis.currentValue = info.xinput.Gamepad.sThumbRY / 32767f;
                                axis.currentValue += info.ovrInputTouch.ThumbstickRight.y;
                                axis.currentValue += info.ovrInputTouch.ThumbstickLeft.y;
                                axis.currentValue += info.ovrInputRemote.ThumbstickRight.y;

                                break;

                            case InputAxisAxis.RIGHT_TRIGGER:
                                axis.currentValue = info.xinput.Gamepad.bRightTrigger / 255f;
                                axis.currentValue += info.ovrInputRemote.IndexTriggerRight;

                                break;

                            case InputAxisAxis.RIGHT_INDEX_TRIGGER:
                                axis.currentValue += info.ovrInputTouch.IndexTriggerRight;

                                break;

                            case InputAxisAxis.RIGHT_GRIP_TRIGGER:
                                axis.currentValue += info.ovrInputTouch.HandTriggerRight;

                                break;

                        }

                        // Button checks run after the analog cases and replace the value outright;
                        // negAxis is checked last, so if both are held the axis reads -1. For
                        // stick and trigger axes IsJoystickButtonHeld returns false, so their
                        // analog value stays.
                        if (IsJoystickButtonHeld(info, axis.axis))
                            axis.currentValue = 1;

                        if (IsJoystickButtonHeld(info, axis.negAxis))
                            axis.currentValue = -1;

                        break;
                    case InputAxisType.Keyboard:
                        // Only the byte's high bit is tested.
                        if ((keyboardState[KeyCodeToD_Index(axis.posKey)] & 0x80) != 0)
                        {
                            axis.currentValue = 1f;
                        }
                        // With both keys held the value becomes 0, so opposite keys cancel instead
                        // of one winning.
                        if ((keyboardState[KeyCodeToD_Index(axis.negKey)] & 0x80) != 0)
                        {
                            if (axis.currentValue > 0)
                                axis.currentValue = 0;
                            else
                                axis.currentValue = -1f;
                        }

                        break;

                }
                // The dead zone is applied to the final value of every axis type. With the default
                // 0.2, a stick at 6553/32767 ≈ 0.19998 is zeroed, while 6554/32767 ≈ 0.20002 is
                // kept.
                if (Mathf.Abs(axis.currentValue) < axis.deadLevel)
                    axis.currentValue = 0f;


            }


            // The delta covers movement between this call and the previous one; updating
            // lastMousePosition afterwards makes the next call measure from here.
            mouseDelta = mousePostition - lastMousePosition;
            lastMousePosition = mousePostition;
        }

        /// <summary>
        /// Each case ORs the listed bitmasks across the gamepad and headset-controller button
        /// words, so any one source reports the button as held. Enum values with no case, such as
        /// the stick and trigger axes, return false.
        /// </summary>
        static bool IsJoystickButtonHeld(VDraw info, InputAxisAxis axisAxis)
        {
            switch (axisAxis)
            {
                case InputAxisAxis.A_BUTTON:
                    if ((info.xinput.Gamepad.wButtons & 0x1000) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000001) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00000001) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00100000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.B_BUTTON:
                    if ((info.xinput.Gamepad.wButtons & 0x2000) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000002) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00000002) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00200000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.X_BUTTON:
                    if ((info.xinput.Gamepad.wButtons & 0x4000) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000100) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.Y_BUTTON:
                    if ((info.xinput.Gamepad.wButtons & 0x8000) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000200) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.DPAD_UP:
                    if ((info.xinput.Gamepad.wButtons & 0x0001) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00010000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.DPAD_DOWN:
                    if ((info.xinput.Gamepad.wButtons & 0x0002) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00020000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.DPAD_LEFT:
                    if ((info.xinput.Gamepad.wButtons & 0x0004) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00040000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.DPAD_RIGHT:
                    if ((info.xinput.Gamepad.wButtons & 0x0008) != 0 ||
                        (info.ovrInputRemote.Buttons & 0x00080000) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.START:
                    if ((info.xinput.Gamepad.wButtons & 0x0010) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.BACK:
                    if ((info.xinput.Gamepad.wButtons & 0x0020) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.LEFT_THUMB:
                    if ((info.xinput.Gamepad.wButtons & 0x0040) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000400) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.RIGHT_THUMB:
                    if ((info.xinput.Gamepad.wButtons & 0x0080) != 0 ||
                        (info.ovrInputTouch.Buttons & 0x00000004) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.LEFT_SHOULDER:
                    if ((info.xinput.Gamepad.wButtons & 0x0100) != 0)
                    {
                        return true;
                    }
                    break;
                case InputAxisAxis.RIGHT_SHOULDER:
                    if ((info.xinput.Gamepad.wButtons & 0x0200) != 0)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Maps a KeyCode to its index in the 256-byte keyboardState array used by GetKey,
        /// GetKeyDown, GetKeyUp and the keyboard axes.
        /// </summary>
        public static byte KeyCodeToD_Index(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.A:
                    return 30;
                case KeyCode.B:
                    return 48;
                case KeyCode.C:
                    return 46;
                case KeyCode.D:
                    return 32;
                case KeyCode.E:
                    return 18;
                case KeyCode.F:
                    return 33;
                case KeyCode.G:
                    return 34;
                case KeyCode.H:
                    return 35;
                case KeyCode.I:
                    return 23;
                case KeyCode.J:
                    return 36;
                case KeyCode.K:
                    return 37;
                case KeyCode.L:
                    return 38;
                case KeyCode.M:
                    return 50;
                case KeyCode.N:
                    return 49;
                case KeyCode.O:
                    return 24;
                case KeyCode.P:
                    return 25;
                case KeyCode.Q:
                    return 16;
                case KeyCode.R:
                    return 19;
                case KeyCode.S:
                    return 31;
                case KeyCode.T:
                    return 20;
                case KeyCode.U:
                    return 22;
                case KeyCode.V:
                    return 47;
                case KeyCode.W:
                    return 17;
                case KeyCode.X:
                    return 45;
                case KeyCode.Y:
                    return 21;
                case KeyCode.Z:
                    return 44;
                case KeyCode.Alpha0:
                    return 11;
                case KeyCode.Alpha1:
                    return 2;
                case KeyCode.Alpha2:
                    return 3;
                case KeyCode.Alpha3:
                    return 4;
                case KeyCode.Alpha4:
                    return 5;
                case KeyCode.Alpha5:
                    return 6;
                case KeyCode.Alpha6:
                    return 7;
                case KeyCode.Alpha7:
                    return 8;
                case KeyCode.Alpha8:
                    return 9;
                case KeyCode.Alpha9:
                    return 10;
                case KeyCode.LeftAlt:
                    return 56;
                case KeyCode.RightAlt:
                    return 184;
                case KeyCode.LeftControl:
                    return 29;
                case KeyCode.RightControl:
                    return 157;
                case KeyCode.LeftShift:
                    return 42;
                case KeyCode.RightShift:
                    return 54;
                case KeyCode.UpArrow:
                    return 72;
                case KeyCode.DownArrow:
                    return 80;
                case KeyCode.LeftArrow:
                    return 75;
                case KeyCode.RightArrow:
                    return 77;
                case KeyCode.Tab:
                    return 15;
                case KeyCode.CapsLock:
                    return 58;
                case KeyCode.Backspace:
                    return 14;
                case KeyCode.Escape:
                    return 1;
                case KeyCode.LeftBracket:
                    return 26;
                case KeyCode.RightBracket:
                    return 27;
                case KeyCode.Space:
                    return 57;
                case KeyCode.Colon:
                    return 146;
                case KeyCode.Comma:
                    return 51;
                case KeyCode.Period:
                    return 52;
                case KeyCode.Slash:
                    return 53;
                case KeyCode.Semicolon:
                    return 39;
                case KeyCode.Quote:
                    return 40;
                case KeyCode.Return:
                    return 28;
                case KeyCode.Underscore:
                    return 12;
                case KeyCode.Equals:
                    return 13;
                case KeyCode.Ampersand:
                    return 145;
                case KeyCode.BackQuote:
                    return 41;
                case KeyCode.Backslash:
                    return 43;
                // Delete and KeypadPeriod both map to 83 and so read the same byte.
                case KeyCode.Delete:
                    return 83;
                case KeyCode.End:
                    return 79;
                case KeyCode.Home:
                    return 71;
                case KeyCode.Insert:
                    return 82;
                case KeyCode.KeypadDivide:
                    return 181;
                case KeyCode.KeypadEnter:
                    return 156;
                case KeyCode.KeypadEquals:
                    return 141;
                case KeyCode.KeypadMinus:
                    return 74;
                case KeyCode.KeypadMultiply:
                    return 55;
                case KeyCode.KeypadPeriod:
                    return 83;
                case KeyCode.KeypadPlus:
                    return 78;
                case KeyCode.Numlock:
                    return 69;
                case KeyCode.PageDown:
                    return 81;
                case KeyCode.PageUp:
                    return 73;
            }

            // Any key not listed falls back to index 0, so queries for it read entry 0 of the
            // array rather than failing.
            return 0;
        }

        /// <summary>
        /// A different mapping from KeyCodeToD_Index: left and right Shift, Control and Alt
        /// collapse to one shared code each, and KeypadEnter gives the same code as Return.
        /// </summary>
        public static int ToNativeKey(KeyCode keyCode)
        {
            switch (keyCode)
            {
                // https://msdn.microsoft.com/en-us/library/windows/desktop/dd375731(v=vs.85).aspx
                case KeyCode.UpArrow:
                    return 0x26; // VK_UP
                case KeyCode.DownArrow:
                    return 0x28; // VK_DOWN
                case KeyCode.LeftArrow:
                    return 0x25; // VK_LEFT
                case KeyCode.RightArrow:
                    return 0x27; // VK_RIGHT

                case KeyCode.Backspace:
                    return 0x08; // VK_BACK
                case KeyCode.Return:
                    return 0x0D; // VK_RETURN
                case KeyCode.Tab:
                    return 0x09; // VK_TAB
                case KeyCode.Delete:
                    return 0x2E; // VK_DELETE
                case KeyCode.Insert:
                    return 0x2D; // VK_INSERT
                case KeyCode.Home:
                    return 0x24; // VK_HOME
                case KeyCode.End:
                    return 0x23; // VK_END
                case KeyCode.PageDown:
                    return 0x22; // VK_NEXT
                case KeyCode.PageUp:
                    return 0x21; // VK_PRIOR
                case KeyCode.CapsLock:
                    return 0x14; // VK_CAPITAL
                case KeyCode.LeftShift:
                case KeyCode.RightShift:
                    return 0x10; // VK_SHIFT
                case KeyCode.LeftControl:
                case KeyCode.RightControl:
                    return 0x11; // VK_CONTROL
                case KeyCode.LeftAlt:
                case KeyCode.RightAlt:
                    return 0x12; // VK_MENU
                case KeyCode.KeypadEnter:
                    return 0x0D; // VK_RETURN
            }

            // Keys without a case are passed through as the enum's own numeric value.
            return (int)keyCode;
        }
        #endregion
    }

    /// <summary>
    /// Mutable per-axis state: type selects whether axis/negAxis or posKey/negKey are read, and
    /// UpdateInput rewrites lastValue and currentValue every frame.
    /// </summary>
    class InputAxis
    {
        public string name;
        public float lastValue;
        public float currentValue;

        /// <summary>
        /// Values whose magnitude is below this are forced to 0 at the end of each update.
        /// </summary>
        public float deadLevel = 0.2f;

        public InputAxisType type;
        /// <summary>
        /// negAxis only matters for axes that drive -1 from a button, as the D-pad entries do.
        /// </summary>
        public InputAxisAxis axis;
        public InputAxisAxis negAxis;

        public KeyCode posKey;
        public KeyCode negKey;
    }

    static class IntPtrExtensions
    {
        /// <summary>
        /// Goes through a 64-bit value and then casts; in the default unchecked context, pointers
        /// beyond the int range keep only their low 32 bits.
        /// </summary>
        public static Int32 CastToInt32(this IntPtr intPtr)
        {
            return (int)intPtr.ToInt64();
        }
    }
}
