namespace V
{
	/// <summary>
	/// Wraps System.Numerics.Vector3, as Quaternion wraps quat. x, y and z read and write its
	/// components directly.
	/// </summary>
	public struct Vector3
	{
		internal System.Numerics.Vector3 vec;

		public float x { get => vec.X; set => vec.X = value; }
		public float y { get => vec.Y; set => vec.Y = value; }
		public float z { get => vec.Z; set => vec.Z = value; }

		public Vector3(float x, float y, float z) => vec = new System.Numerics.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		/// <summary>
		/// Multiplies the two vectors component by component.
		/// </summary>
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3() { vec = a.vec * b.vec };

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3() { vec = a.vec + b.vec };
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3() { vec = a.vec - b.vec };
		public static Vector3 operator *(Vector3 a, float d) => new Vector3() { vec = a.vec * d };
	}
}
