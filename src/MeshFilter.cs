/*
 * Component subtype with nothing beyond its owner-passing constructor.
 */
namespace V {
    public sealed class MeshFilter : Component {
        public MeshFilter(GameObject g) : base(g) { }
    }
}
