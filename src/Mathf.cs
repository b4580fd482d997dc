using System;

namespace V
{
	/// <summary>
	/// Float math, in radians where an angle is taken or given.
	/// </summary>
	public static class Mathf
	{
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Asin(float f) => MathF.Asin(f);
		public static float Acos(float f) => MathF.Acos(f);
		public static float Min(float a, float b) => MathF.Min(a, b);
		public static float Abs(float f) => MathF.Abs(f);
	}
}
