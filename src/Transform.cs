/*
 * Keeps a parent/child hierarchy of local position, rotation and scale, and derives world
 * position, rotation, lossy scale and direction vectors lazily, caching each behind a clean flag.
 * Every local or world setter clears its own caches and recursively invalidates all descendants,
 * because their world values are built from this one's. SetParent and UnParent keep the parent
 * link and the parent's children list in step, and by default preserve the world pose.
 */
using System.Collections;
using System.Collections.Generic;

namespace V {
    public class Transform : Component, IEnumerable {
        /// <summary>
        /// Written only by SetParent and UnParent, which also update the parent's children list to
        /// match.
        /// </summary>
        internal Transform _parent;

        public Transform(GameObject g) : base(g) { }

        public Transform parent {
            get {
                return _parent;
            }
            set {
                SetParent(value, true);
            }
        }

        public int childCount {
            get {
                return children.Count;
            }
        }

        /// <summary>
        /// Enumeration yields direct children only, straight from the live list, so reparenting a
        /// child during a foreach over it makes the List enumerator throw.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return children.GetEnumerator();
        }

        private List<Transform> children = new List<Transform>();

        private Vector3 _localPosition;
        private bool positionCacheClean;
        private Vector3 positionCache;

        public Vector3 localPosition {
            get {
                return _localPosition;
            }
            set {
                // Only this transform's own position cache is cleared, since its own rotation and
                // scale do not depend on its position; descendants are fully invalidated.
                positionCacheClean = false;
                InvalidateChildren();
                _localPosition = value;
            }
        }

        public Vector3 position {
            get {
                if (!positionCacheClean) {
                    if (parent != null) {
                        // World position is the parent's world TRS applied to the local position,
                        // recursing up through cached parent values: parent at (10,0,0), no
                        // rotation, scale 2, local (1,0,0) gives (12,0,0).
                        positionCache = Matrix4x4.TRS(parent.position, parent.rotation, parent.lossyScale)
                            .MultiplyPoint3x4(_localPosition);
                    } else positionCache = localPosition;
                    positionCacheClean = true;
                }
                return positionCache;
            }
            set {
                positionCacheClean = false;
                InvalidateChildren();
                if (parent != null) {
                    // The setter inverts the same parent matrix, so world (12,0,0) under that
                    // parent stores local (1,0,0); the cache is recomputed on the next read.
                    _localPosition = Matrix4x4.TRS(parent.position, parent.rotation, parent.lossyScale)
                        .inverse.MultiplyPoint3x4(value);
                } else _localPosition = value;
            }
        }


        private Quaternion _localRotation = Quaternion.identity;
        private bool rotationCacheClean;
        private Quaternion rotationCache;

        public Quaternion localRotation {
            get {
                return _localRotation;
            }
            set {
                // Right, up and forward are cleared too, since each is derived from the world
                // rotation.
                rotationCacheClean = forwardCacheClean = rightCacheClean = upCacheClean = false;
                InvalidateChildren();
                _localRotation = value;
            }
        }

        public Quaternion rotation {
            get {
                if (!rotationCacheClean) {
                    if (parent != null)
                        rotationCache = parent.rotation * _localRotation;
                    else
                        rotationCache = _localRotation;
                    rotationCacheClean = true;
                }
                return rotationCache;
            }
            set {
                rotationCacheClean = forwardCacheClean = rightCacheClean = upCacheClean = false;
                InvalidateChildren();
                if (parent != null)
                    _localRotation = Quaternion.Inverse(Quaternion.Inverse(value) * parent.rotation);
                else
                    _localRotation = value;
            }
        }
        public Vector3 localEulerAngles {
            get {
                return localRotation.eulerAngles;
            }
            set {
                // Going through localRotation keeps cache invalidation in one place.
                localRotation = Quaternion.Euler(value);
            }
        }

        private Vector3 _localScale = Vector3.one;
        private bool scaleCacheClean;
        private Vector3 scaleCache;

        public Vector3 localScale {
            get {
                return _localScale;
            }
            set {
                scaleCacheClean = false;
                InvalidateChildren();
                _localScale = value;
            }
        }

        public Vector3 lossyScale {
            get {
                if (!scaleCacheClean) {
                    // Scaling a point by a scale matrix multiplies component-wise, so parent lossy
                    // (2,2,2) and local (1,3,1) give (2,6,2); rotation is ignored.
                    if (parent != null)
                        scaleCache = Matrix4x4.Scale(parent.lossyScale).
                            MultiplyPoint3x4(_localScale);
                    else
                        scaleCache = _localScale;
                    scaleCacheClean = true;
                }
                return scaleCache;
            }
        }

        private bool rightCacheClean;
        private Vector3 rightCache;
        public Vector3 right {
            get {
                if (!rightCacheClean) {
                    // Cached until a rotation setter or Invalidate clears rightCacheClean; up and
                    // forward follow the same scheme.
                    rightCache = rotation * Vector3.right;
                    rightCacheClean = true;
                }
                return rightCache;
            }
        }
        private bool upCacheClean;
        private Vector3 upCache;
        public Vector3 up {
            get {
                if (!upCacheClean) {
                    upCache = rotation * Vector3.up;
                    upCacheClean = true;
                }
                return upCache;
            }
        }
        private bool forwardCacheClean;
        private Vector3 forwardCache;
        public Vector3 forward {
            get {
                if (!forwardCacheClean) {
                    forwardCache = rotation * Vector3.forward;
                    forwardCacheClean = true;
                }
                return forwardCache;
            }
        }

        public void SetParent(Transform parent) {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool setPosition) {
            // Parenting to itself is ignored, and assigning the current parent again changes
            // nothing.
            if (parent == this) return;
            if (parent != _parent) {
                if (parent == null)
                    UnParent(setPosition);
                else {
                    if (_parent != null)
                        _parent.children.Remove(this);
                    // World pose is read while the old parent is still set, then solved into
                    // locals against the new parent; every setter used here needs _parent already
                    // replaced.
                    if (setPosition) {
                        var pos = position;
                        var rot = rotation;
                        var scale = lossyScale;
                        _parent = parent;
                        // Divides component-wise by the new parent's lossy scale: world (4,4,4)
                        // under parent (2,2,2) stores local (2,2,2).
                        localScale = Matrix4x4.Scale(parent.lossyScale).inverse.MultiplyPoint3x4(scale);
                        rotation = rot;
                        position = pos;
                    } else {
                        _parent = parent;
                        // Local values are kept, so the world pose moves with the new parent;
                        // Invalidate clears every cache in this subtree.
                        Invalidate();
                    }
                    _parent.children.Add(this);
                }
            }
        }

        public Vector3 TransformPoint(Vector3 point) {
            // Applies lossy scale, then world rotation, then translation: position (10,0,0),
            // identity rotation, scale (2,2,2) maps point (1,0,0) to (12,0,0).
            return rotation * Vector3.Scale(lossyScale, point) + position;
        }

        public Vector3 InverseTransformPoint(Vector3 point) {
            // Undoes TransformPoint in reverse order; a zero scale component gives infinity or NaN
            // on that axis under float division.
            var scaleInverse = new Vector3(1 / lossyScale.x, 1 / lossyScale.y, 1 / lossyScale.z);
            return Vector3.Scale(scaleInverse, Quaternion.Inverse(rotation) * (point - position));
        }

        public void UnParent() {
            UnParent(true);
        }

        public void UnParent(bool setPosition) {
            if (setPosition) {
                // Copies world values into the locals before detaching, so the world pose stays
                // the same; the fields are written directly and Invalidate below clears the stale
                // caches.
                _localPosition = position;
                _localRotation = rotation;
                _localScale = lossyScale;
            }
            if (_parent != null) {
                _parent.children.Remove(this);
                _parent = null;
            }
            Invalidate();
        }

        internal void Invalidate() {
            // Clears all six caches of this transform, then descends through InvalidateChildren.
            positionCacheClean = rotationCacheClean = forwardCacheClean = rightCacheClean = upCacheClean = scaleCacheClean = false;
            InvalidateChildren();
        }

        internal void InvalidateChildren() {
            // Each child's Invalidate calls its own InvalidateChildren, so the whole subtree is
            // cleared depth-first, at a cost proportional to subtree size on every setter call.
            for (var i = 0; i < children.Count; i++) {
                children[i].Invalidate();
            }
        }
    }
}
