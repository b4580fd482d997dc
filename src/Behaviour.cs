/*
 * A Component subtype whose constructor just passes its owner on.
 */
namespace V {
    public class Behaviour : Component {
        public Behaviour(GameObject g) : base(g) { }
    }
}
