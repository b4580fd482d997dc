/*
 * Renderers add themselves to a shared list and set a static dirty flag, which material changes
 * also set; UpdateSort reorders the list by render queue only while the flag is set. The material
 * getter lazily builds a per-renderer Material from the shared one.
 */
using System;

namespace V {
    public class Renderer : Component {
        public static bool sortingDirty = false;

        Material _material;

        public Mesh mesh;

        Material _sharedMaterial;

        public Renderer(GameObject g) : base(g) {
            VEngineCommon.renderers.Add(this);
            sortingDirty = true;
        }

        public Material material {
            get {
                if (_sharedMaterial == null) return null;
                if (_material == null) {
                    _material = new Material(_sharedMaterial);
                }
                return _material;
            }
            set {
                _material = value;
                _sharedMaterial = value;
                sortingDirty = true;
            }
        }

        public Material sharedMaterial {
            get {
                return _sharedMaterial;
            }
            set {
                // Replacing the shared material drops the per-renderer copy unless the new value
                // is that copy, so the next material read builds a fresh one.
                if (_material != value) _material = null;
                _sharedMaterial = value;
                sortingDirty = true;
            }
        }

        public static void UpdateSort() {
            if (sortingDirty) VEngineCommon.renderers.Sort((a, b) => {
                // Renderers without a material come first, so the order stays defined.
                if (a._sharedMaterial == null)
                    return b._sharedMaterial == null ? 0 : -1;
                if (b._sharedMaterial == null)
                    return 1;
                // Ascending queue order: queues 2000 and 3000 give −1000, so the 2000 renderer
                // sorts first.
                return a._sharedMaterial.renderQueue -
                    b._sharedMaterial.renderQueue;
            });
            sortingDirty = false;
        }
    }
}
