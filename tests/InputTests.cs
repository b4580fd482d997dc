/*
 * Drives Input with VDraw frames built by hand. A pinned 256-byte array is the keyboard buffer,
 * and Frame clears it, marks each held key's slot with 0x80 and calls UpdateInput. The gamepad and
 * VR fields of the same info are then changed between frames. The second test checks the
 * key-to-slot and native-code conversions.
 */
using System;
using System.Runtime.InteropServices;
using V;
using Xunit;

public class InputTests {
    [Fact]
    public void FramesDriveAxesButtonsAndKeys() {
        var keys = new byte[256];
        // Pinned so the address in keyboardState stays valid while UpdateInput reads it; it is
        // freed in the finally block.
        var handle = GCHandle.Alloc(keys, GCHandleType.Pinned);
        try {
            var info = new VDraw { keyboardState = handle.AddrOfPinnedObject() };
            void Frame(params KeyCode[] held) {
                // Every slot is cleared first, so a key counts as held only in frames that list
                // it. The Down and Up checks compare against the previous frame.
                Array.Clear(keys);
                foreach (var k in held) keys[Input.KeyCodeToD_Index(k)] = 0x80;
                Input.UpdateInput(info);
            }
            Input.InitInput();

            Frame(KeyCode.RightArrow);
            Assert.Equal(1f, Input.GetAxis("Horizontal"));
            Assert.True(Input.GetButtonDown("Horizontal"));
            Assert.True(Input.GetKey(KeyCode.RightArrow));
            Frame(KeyCode.RightArrow);
            // The same key held again gives false for Down but true for held: Down means newly
            // pressed this frame.
            Assert.False(Input.GetButtonDown("Horizontal"));
            Assert.True(Input.GetButton("Horizontal"));
            Assert.False(Input.GetKeyDown(KeyCode.RightArrow));
            Frame(KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.LeftBracket);
            // Both arrows together cancel to 0. The test expects GetButtonUp for Horizontal in
            // this frame even though RightArrow is still held.
            Assert.Equal(0f, Input.GetAxis("Horizontal"));
            Assert.True(Input.GetButtonUp("Horizontal"));
            Assert.True(Input.GetKeyDown(KeyCode.LeftBracket));
            Assert.False(Input.GetKey(KeyCode.RightBracket));
            Frame(KeyCode.LeftArrow);
            Assert.Equal(-1f, Input.GetAxis("Horizontal"));
            Assert.True(Input.GetKeyUp(KeyCode.LeftBracket));
            // An axis name that was never defined reads 0 rather than throwing.
            Assert.Equal(0f, Input.GetAxis("NoSuchAxis"));

            info.xinput.Gamepad.wButtons = 0x1000;
            info.xinput.Gamepad.sThumbLY = 3000;
            info.ovrInputTouch.IndexTriggerLeft = 0.5f;
            Input.mousePostition = new Vector3(3, 4, 0);
            Frame();
            Assert.True(Input.GetButtonDown("Submit"));
            // Vertical stays 0 with sThumbLY at 3000. The -16384 frame below gives a nonzero
            // value, so small stick values are cut off.
            Assert.Equal(0f, Input.GetAxis("Vertical"));
            Assert.Equal(0.5f, Input.GetAxis("LeftIndexTrigger"));
            Assert.Equal(0f, Input.GetAxis("RightIndexTrigger"));
            // The test expects mouseDelta.y of 4 after mousePostition is moved to (3, 4, 0).
            Assert.Equal(4f, Input.mouseDelta.y);

            info.xinput.Gamepad.sThumbLY = -16384;
            info.xinput.Gamepad.wButtons = 0x0004;
            Frame();
            // -16384 / 32767 is about -0.5. Past the cutoff, the stick value is the raw short
            // divided by 32767.
            Assert.Equal(-16384 / 32767f, Input.GetAxis("Vertical"));
            // No keys are held, so this -1 comes from the wButtons flag value set above.
            Assert.Equal(-1f, Input.GetAxis("Horizontal"));
            Assert.True(Input.GetButtonUp("Submit"));
        } finally {
            handle.Free();
        }
    }

    [Fact]
    public void KeysMapToBufferSlotsAndNativeCodes() {
        // LeftBracket is at buffer slot 26 but converts to native code 0xDB below, so the two
        // numberings are separate.
        Assert.Equal(26, Input.KeyCodeToD_Index(KeyCode.LeftBracket));
        Assert.Equal(27, Input.KeyCodeToD_Index(KeyCode.RightBracket));
        Assert.Equal(0x10, Input.ToNativeKey(KeyCode.RightShift));
        Assert.Equal(0x0D, Input.ToNativeKey(KeyCode.KeypadEnter));
        Assert.Equal(0x41, Input.ToNativeKey(KeyCode.A));
        Assert.Equal(0xDB, Input.ToNativeKey(KeyCode.LeftBracket));

        // CharToKeyCode returns a key plus a shift flag. '_' gives Minus with shift true, while
        // 'a' gives null with shift false.
        Assert.Equal(KeyCode.Minus, Util.CharToKeyCode('_', out bool shift));
        Assert.True(shift);
        Assert.Null(Util.CharToKeyCode('a', out shift));
        Assert.False(shift);
    }
}
