/*
 * Checks that components are found through the transform tree and that Instantiate copies a
 * hierarchy. Lookups on any component search the object that component belongs to, matching by
 * type or base type.
 */
using V;
using Xunit;
using Object = V.Object;

// The engine's state is static (the object registry, VEngineCommon, Input), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests {
    class Marker : MonoBehaviour {
        public Marker(GameObject g) : base(g) { }
    }

    [Fact]
    public void ComponentsAreFoundThroughTheTree() {
        var parent = new GameObject("parent");
        var renderer = new MeshRenderer(parent);
        var marker = new Marker(parent);
        var child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        var filter = new MeshFilter(child);

        // The Transform made in the GameObject constructor is found through another component on
        // the same object.
        Assert.Same(parent.transform, renderer.GetComponent<Transform>());
        // A lookup by a base type, MonoBehaviour, matches the Marker subclass.
        Assert.Same(marker, renderer.GetComponent(typeof(MonoBehaviour)));
        Assert.Null(renderer.GetComponent<MeshFilter>());
        // The filter is only on the child, so this match shows that the children of marker's
        // object are searched.
        Assert.Same(filter, marker.GetComponentInChildren<MeshFilter>());
        Assert.Same(renderer, filter.GetComponentInParent<Renderer>());
        // GetComponentInParent checks its own object before walking up.
        Assert.Same(filter, filter.GetComponentInParent(typeof(MeshFilter)));
        // The parent's matches come first, then the child's, depth first.
        Assert.Equal(new Component[] { parent.transform, child.transform },
            marker.GetComponentsInChildren(typeof(Transform)));

        filter.enabled = false;
        Assert.Null(marker.GetComponentInChildren(typeof(MeshFilter)));
        // The disabled filter is skipped by default and found only when true is passed for
        // inactive components.
        Assert.Same(filter, marker.GetComponentInChildren<MeshFilter>(true));
        Assert.Empty(marker.GetComponentsInChildren<MeshFilter>());
        Assert.Single(marker.GetComponentsInChildren<MeshFilter>(true));

        Assert.Same(marker, Object.FindObjectOfType<Marker>());
    }

    [Fact]
    public void InstantiateCopiesTheHierarchyUnderTheParent() {
        var source = new GameObject("source");
        source.transform.position = new Vector3(1, 2, 3);
        var child = new GameObject("child");
        child.transform.SetParent(source.transform);
        child.transform.localPosition = new Vector3(0, 1, 0);
        var grandchild = new GameObject("grandchild");
        grandchild.transform.SetParent(child.transform);
        grandchild.transform.localPosition = new Vector3(0, 0, 1);
        var holder = new GameObject("holder");
        holder.transform.position = new Vector3(-5, 0, 0);
        holder.transform.localScale = new Vector3(2, 2, 2);

        // The clone is parented to holder, named like the source, and given copies of the child
        // tree.
        var clone = Object.Instantiate(source, holder);

        Assert.Same(holder.transform, clone.transform.parent);
        Assert.Equal("source", clone.name);
        Assert.Equal(1, clone.transform.childCount);
        foreach (Transform c in clone.transform) {
            Assert.Equal("child", c.name);
            Assert.Equal(1, c.childCount);
            // The copied child keeps its world position, (1, 2, 3) plus (0, 1, 0) = (1, 3, 3),
            // despite holder's offset and scale. The grandchild adds (0, 0, 1), giving (1, 3, 4).
            MathTests.Near(child.transform.position, c.position);
            foreach (Transform g in c) {
                Assert.Equal("grandchild", g.name);
                MathTests.Near(new Vector3(1, 3, 4), g.position);
            }
        }
        MathTests.Near(source.transform.position, clone.transform.position);

        Assert.Equal("source", Object.Instantiate((Object)source).name);
        Assert.IsType<GameObject>(Object.Instantiate(source));
        // Instantiate returns an object of the argument's runtime type, for a Material as well as
        // a GameObject.
        Assert.IsType<Material>(Object.Instantiate(new Material((Shader)null)));
    }
}
