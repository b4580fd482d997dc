/*
 * Checks that Renderer.UpdateSort orders VEngineCommon.renderers by material render queue. It also
 * checks that a renderer's material is its own copy of sharedMaterial, made on the first read.
 */
using V;
using Xunit;

public class RenderingTests {
    [Fact]
    public void RenderersSortByQueueAndMaterialClonesOnFirstRead() {
        // The renderer list is static and shared with other tests, so it is emptied first to make
        // the expected orders exact.
        VEngineCommon.renderers.Clear();
        var unlit = new Shader(1, 2, 3, 4);
        Shader.shaders["TestUnlit"] = unlit;
        Assert.Same(unlit, Shader.Find("TestUnlit"));
        Assert.Null(Shader.Find("Missing"));

        var late = new MeshRenderer(new GameObject("late"));
        late.sharedMaterial = new Material(unlit) { renderQueue = 4000 };
        var bare = new MeshRenderer(new GameObject("bare"));
        var early = new MeshRenderer(new GameObject("early"));
        var shared = new Material(unlit) { renderQueue = 1000, color = new Color { r = 1 } };
        shared.properties["_Glow"] = 1f;
        early.sharedMaterial = shared;
        var bare2 = new MeshRenderer(new GameObject("bare2"));
        Assert.Equal(new Renderer[] { late, bare, early, bare2 }, VEngineCommon.renderers);
        // 4000 was registered before 1000, yet 1000 comes first, so renderQueues is kept in
        // ascending order.
        Assert.InRange(VEngineCommon.renderQueues.IndexOf(1000), 0, VEngineCommon.renderQueues.IndexOf(4000) - 1);

        Renderer.UpdateSort();
        // Renderers with no material come first and keep their creation order, followed by the
        // others by queue.
        Assert.Equal(new Renderer[] { bare, bare2, early, late }, VEngineCommon.renderers);

        Assert.Same(shared, early.sharedMaterial);
        // The first read clones sharedMaterial, and later reads return that same clone. The clone
        // shares the shader, copies color and renderQueue, and gets its own properties dictionary.
        var own = early.material;
        Assert.NotSame(shared, own);
        Assert.Same(own, early.material);
        Assert.Same(unlit, own.shader);
        Assert.Equal(1, own.color.r);
        Assert.Equal(1000, own.renderQueue);
        own.properties.Remove("_Glow");
        Assert.True(shared.properties.ContainsKey("_Glow"));

        early.sharedMaterial = new Material(unlit);
        // Assigning a new sharedMaterial drops the earlier clone.
        Assert.NotSame(own, early.material);
    }
}
