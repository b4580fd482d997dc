namespace V
{
    /// <summary>
    /// Where an InputAxis reads its value: the gamepad and VR controllers, or two keys.
    /// </summary>
    public enum InputAxisType
    {
        Joystick,
        Keyboard
    }
}
