/*
 * Matrix4x4 is a thin struct around System.Numerics.Matrix4x4, which uses row vectors, so
 * multiplied matrices apply left to right. A default-constructed instance is all zeros, not
 * identity.
 */
using System.Numerics;

namespace V
{
    [UsedByNativeCode]
    public struct Matrix4x4
    {
        System.Numerics.Matrix4x4 mat;

        public static Matrix4x4 Inverse(Matrix4x4 m)
        {
            Matrix4x4 re = new Matrix4x4();
            // If inversion fails, a message is logged and the result is whatever Invert wrote, so
            // the caller gets no error.
            if (!System.Numerics.Matrix4x4.Invert(m.mat, out re.mat))
            {
                Debug.Log("Cannot invert matrix");
            }

            return re;
        }

        public Matrix4x4 inverse
        {
            get
            {
                return Matrix4x4.Inverse(this);
            }
        }

        /// <summary>
        /// Transform treats the vector as a point, so translation is applied along with rotation
        /// and scale.
        /// </summary>
        public Vector3 MultiplyPoint3x4(Vector3 v)
        {
            Vector3 n = new Vector3();
            n.vec = System.Numerics.Vector3.Transform(v.vec, mat);
            return n;
        }

        public static Matrix4x4 Scale(Vector3 v)
        {
            var m = new Matrix4x4();
            m.mat = System.Numerics.Matrix4x4.CreateScale(v.vec);
            return m;
        }

        public static Matrix4x4 identity
        {
            get
            {
                var n = new Matrix4x4();
                n.mat = System.Numerics.Matrix4x4.Identity;
                return n;
            }
        }

        /// <summary>
        /// Row-vector order means scale is applied first, then rotation, then translation.
        /// </summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            var m = new Matrix4x4();
            m.mat = System.Numerics.Matrix4x4.CreateScale(s.vec) * System.Numerics.Matrix4x4.CreateFromQuaternion(q.quat) * System.Numerics.Matrix4x4.CreateTranslation(pos.vec);
            return m;
        }
    }
}
