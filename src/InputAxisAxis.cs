namespace V
{
    /// <summary>
    /// The controller input an InputAxis reads. The first member is the default of an unset
    /// negAxis, so it must be one that IsJoystickButtonHeld has no case for.
    /// </summary>
    public enum InputAxisAxis
    {
        L_STICK_X,
        L_STICK_Y,
        R_STICK_X,
        R_STICK_Y,
        LEFT_TRIGGER,
        RIGHT_TRIGGER,
        LEFT_INDEX_TRIGGER,
        RIGHT_INDEX_TRIGGER,
        LEFT_GRIP_TRIGGER,
        RIGHT_GRIP_TRIGGER,
        A_BUTTON,
        B_BUTTON,
        X_BUTTON,
        Y_BUTTON,
        DPAD_UP,
        DPAD_DOWN,
        DPAD_LEFT,
        DPAD_RIGHT,
        START,
        BACK,
        LEFT_THUMB,
        RIGHT_THUMB,
        LEFT_SHOULDER,
        RIGHT_SHOULDER
    }
}
