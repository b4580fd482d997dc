namespace V
{
	/// <summary>
	/// A colour with red, green, blue and alpha channels as floats.
	/// </summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}
}
