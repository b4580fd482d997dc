namespace V
{
	public class Util
	{
		// Converts a character to a keycode and determines if shift needs to be pressed.
		public static KeyCode? CharToKeyCode(char character, out bool shift)
		{
			// Only '-' and '_' are mapped. Any other character returns null with shift false.
			shift = false;
			switch (character)
			{
				case '_':
					shift = true;
					return KeyCode.Minus;
				case '-':
					return KeyCode.Minus;
				default:
					return null;
			}
		}
	}
}
