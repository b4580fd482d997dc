/*
 * Wraps a System.Numerics quaternion in a struct that exposes x, y, z and w, with helpers that
 * take and return degrees. Euler angles are converted to radians on the way in and back to degrees
 * on the way out, and Euler builds its result through the eulerAngles setter. The == and !=
 * operators compare by a dot-product tolerance, while Equals compares components exactly.
 */
namespace V
{
	[UsedByNativeCode]
	public struct Quaternion
	{
		internal System.Numerics.Quaternion quat;

		public float x { get => quat.X; set => quat.X = value; }
		public float y { get => quat.Y; set => quat.Y = value; }
		public float z { get => quat.Z; set => quat.Z = value; }
		public float w { get => quat.W; set => quat.W = value; }

		public const float kEpsilon = 1e-06F;

		public Quaternion(float x, float y, float z, float w) => quat = new System.Numerics.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static float Dot(Quaternion a, Quaternion b)
		{
			return System.Numerics.Quaternion.Dot(a.quat, b.quat);
		}
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 eulerAngles = Vector3.zero;
				float w2 = quat.W * quat.W;
				float x2 = quat.X * quat.X;
				float y2 = quat.Y * quat.Y;
				float z2 = quat.Z * quat.Z;
				// Pitch comes from asin and yaw and roll from atan2, all in radians, then scaled
				// by 57.29578 (180/π); for identity every term is 0, giving (0, 0, 0).
				eulerAngles.x = Mathf.Asin(2f * (quat.W * quat.X - quat.Y * quat.Z));
				eulerAngles.y = Mathf.Atan2(2f * (quat.X * quat.Z + quat.W * quat.Y), 1f - 2f * (x2 + y2));
				eulerAngles.z = Mathf.Atan2(2f * (quat.X * quat.Y + quat.W * quat.Z), 1f - 2f * (x2 + z2));
				return eulerAngles * 57.29578f;
			}
			set
			{
				// Degrees become radians via π/180, and CreateFromYawPitchRoll takes yaw from y,
				// pitch from x and roll from z.
				quat = System.Numerics.Quaternion.CreateFromYawPitchRoll(
					value.y * 0.01745329f,
					value.x * 0.01745329f,
					value.z * 0.01745329f
				);
			}
		}
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion()
			{
				quat = System.Numerics.Quaternion.CreateFromAxisAngle(axis.vec, angle * 0.01745329f)
			};
		}
		public static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion() { quat = System.Numerics.Quaternion.Inverse(rotation.quat) };
		}
		public static float Angle(Quaternion a, Quaternion b)
		{
			// Abs makes q and -q count as the same rotation, and Min keeps rounding from pushing
			// Acos past 1. Example: identity against 90° about y gives dot ≈ 0.7071, acos 45°,
			// times 2 = 90°.
			return Mathf.Acos(Mathf.Min(Mathf.Abs(Dot(a, b)), 1f)) * 2f * 57.29578f;
		}

		public static Quaternion Euler(float x, float y, float z) => new Quaternion() { eulerAngles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 euler) => new Quaternion() { eulerAngles = euler };

		public override int GetHashCode() => quat.GetHashCode();
		public override bool Equals(object other)
		{
			if (!(other is Quaternion quaternion))
			{
				return false;
			}
			return quat == quaternion.quat;
		}
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion() { quat = lhs.quat * rhs.quat };
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return new Vector3()
			{
				vec = System.Numerics.Vector3.Transform(point.vec, rotation.quat)
			};
		}
		/// <summary>
		/// Dot above 0.999999 counts as equal, so nearly identical rotations match; the dot is not
		/// made absolute here, so q and -q compare unequal.
		/// </summary>
		public static bool operator ==(Quaternion lhs, Quaternion rhs)
		{
			return System.Numerics.Quaternion.Dot(lhs.quat, rhs.quat) > 0.999999f;
		}
		public static bool operator !=(Quaternion lhs, Quaternion rhs)
		{
			return System.Numerics.Quaternion.Dot(lhs.quat, rhs.quat) <= 0.999999f;
		}
		public override string ToString() => quat.ToString();
	}
}
