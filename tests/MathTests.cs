/*
 * Checks Quaternion and Matrix4x4 against worked values: 90 degrees about up turns (1, 0, 0) into
 * (0, 0, -1), Euler angles round-trip, and inverses undo. Near compares each component to three
 * decimal places and is shared with the transform and scene tests.
 */
using System.IO;
using V;
using Xunit;

public class MathTests {
    internal static void Near(Vector3 expected, Vector3 actual) {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    [Fact]
    public void RotationsAndMatricesMapPointsBothWays() {
        Near(new Vector3(0, 0, -1), Quaternion.AngleAxis(90, Vector3.up) * Vector3.right);
        Near(new Vector3(0, 0, -1), Quaternion.Euler(0, 90, 0) * Vector3.right);
        Assert.True(Quaternion.AngleAxis(90, Vector3.up) == Quaternion.Euler(0, 90, 0));
        Assert.Equal(90f, Quaternion.Angle(Quaternion.identity, Quaternion.Euler(90, 0, 0)), 2);

        var q = Quaternion.Euler(10, 20, 30);
        Near(new Vector3(10, 20, 30), q.eulerAngles);
        Near(Vector3.zero, Quaternion.identity.eulerAngles);
        Near(new Vector3(1, 2, 3), Quaternion.Inverse(q) * (q * new Vector3(1, 2, 3)));

        var m = Matrix4x4.TRS(new Vector3(1, 0, 0), Quaternion.Euler(0, 90, 0), new Vector3(2, 2, 2));
        // TRS scales first, then rotates, then translates. (1, 0, 0) becomes (2, 0, 0), then (0,
        // 0, -2), then (1, 0, -2).
        var moved = m.MultiplyPoint3x4(new Vector3(1, 0, 0));
        Near(new Vector3(1, 0, -2), moved);
        Near(new Vector3(1, 0, 0), m.inverse.MultiplyPoint3x4(moved));

        // Inverting a zero-scale matrix does not throw. The test expects it to append "Cannot
        // invert matrix" as the last line of vengine.log.
        Matrix4x4.Scale(Vector3.zero).inverse.MultiplyPoint3x4(Vector3.one);
        Assert.EndsWith("Cannot invert matrix\n", File.ReadAllText("vengine.log"));
    }
}
