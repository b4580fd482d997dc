/*
 * Renderer subtype; the Renderer base constructor registers each instance.
 */
namespace V {
    public sealed class MeshRenderer : Renderer {
        public MeshRenderer(GameObject g) : base(g) { }
    }
}
