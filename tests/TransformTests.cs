/*
 * Checks that a transform's world values follow its parent chain and how SetParent and UnParent
 * treat local and world values. The numbers come from a parent at (10, 0, 0), turned 90 degrees
 * about y, with scale 2.
 */
using V;
using Xunit;
using static MathTests;

public class TransformTests {
    [Fact]
    public void WorldValuesFollowTheParentChain() {
        var parent = new GameObject("parent");
        parent.transform.position = new Vector3(10, 0, 0);
        parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        parent.transform.localScale = new Vector3(2, 2, 2);
        var child = new GameObject("child");
        Near(Vector3.zero, child.transform.position);

        // With false the local values are kept, so the child's world pose follows the parent.
        child.transform.SetParent(parent.transform, false);
        child.transform.localPosition = new Vector3(1, 0, 0);
        // (1, 0, 0) is scaled to (2, 0, 0), rotated to (0, 0, -2), and moved by (10, 0, 0) to give
        // (10, 0, -2).
        Near(new Vector3(10, 0, -2), child.transform.position);
        Near(new Vector3(2, 2, 2), child.transform.lossyScale);
        Near(new Vector3(0, 0, -1), child.transform.right);
        Near(new Vector3(1, 0, 0), child.transform.forward);
        Near(Vector3.up, child.transform.up);
        // The point (1, 0, 0) plus the child's local position gives (2, 0, 0), which the parent
        // scales to (4, 0, 0), rotates to (0, 0, -4) and moves to (10, 0, -4).
        Near(new Vector3(10, 0, -4), child.transform.TransformPoint(new Vector3(1, 0, 0)));
        Near(new Vector3(1, 0, 0), child.transform.InverseTransformPoint(new Vector3(10, 0, -4)));

        var free = new GameObject("free");
        free.transform.position = new Vector3(0, 5, 0);
        // Without false, SetParent keeps world position, rotation and scale, changing the local
        // values instead.
        free.transform.SetParent(parent.transform);
        Near(new Vector3(0, 5, 0), free.transform.position);
        Assert.True(free.transform.rotation == Quaternion.identity);
        Near(Vector3.one, free.transform.lossyScale);
        Assert.Equal(2, parent.transform.childCount);

        var moved = new GameObject("moved");
        Near(Vector3.zero, moved.transform.position);
        Near(Vector3.forward, moved.transform.forward);
        moved.transform.SetParent(parent.transform, false);
        Near(new Vector3(10, 0, 0), moved.transform.position);
        // Parenting with false carries the parent's 90 degree turn, so forward becomes (1, 0, 0).
        Near(new Vector3(1, 0, 0), moved.transform.forward);
        Near(new Vector3(2, 2, 2), moved.transform.lossyScale);

        child.transform.UnParent();
        // UnParent keeps the world position by default. With false, the local values become world
        // values, which puts moved back at zero.
        Near(new Vector3(10, 0, -2), child.transform.position);
        moved.transform.UnParent(false);
        Near(Vector3.zero, moved.transform.position);
        Near(Vector3.forward, moved.transform.forward);
        Assert.Equal(1, parent.transform.childCount);

        child.transform.localScale = Vector3.one;
        child.transform.localEulerAngles = new Vector3(0, -90, 0);
        // Reading localEulerAngles gives back -90 as it was set.
        Near(new Vector3(0, -90, 0), child.transform.localEulerAngles);
        var point = child.transform.TransformPoint(new Vector3(1, 0, 0));
        // The child is now unparented at (10, 0, -2) with scale 1. -90 degrees about y turns (1,
        // 0, 0) into (0, 0, 1), giving (10, 0, -1).
        Near(new Vector3(10, 0, -1), point);
        Near(new Vector3(1, 0, 0), child.transform.InverseTransformPoint(point));
    }
}
