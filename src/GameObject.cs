using System;
using System.Collections.Generic;

namespace V {
    /// <summary>
    /// Keeps no component list of its own: its components are the registered objects that were
    /// constructed with it, in creation order, so its transform comes first.
    /// </summary>
    public class GameObject : Object {
        private Transform _transform;

        public Transform transform {
            get {
                return _transform;
            }
        }

        public GameObject() {
            _transform = new Transform(this);
        }

        public GameObject(string name) : base(name) {
            _transform = new Transform(this);
        }

        /// <summary>
        /// The copy stands where the source stands in the world. Instantiate parents it and copies
        /// the children.
        /// </summary>
        public GameObject(GameObject source) : base(source) {
            _transform = new Transform(this);
            _transform.localPosition = source.transform.position;
            _transform.localRotation = source.transform.rotation;
            _transform.localScale = source.transform.lossyScale;
        }

        public T GetComponent<T>() where T : Component {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type t) {
            foreach (var c in Components(t, true)) {
                return c;
            }
            return null;
        }

        public Component GetComponentInChildren(Type t, bool includeInactive) {
            var found = GetComponentsInChildren(t, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Looks at this object first, then up through its parents.
        /// </summary>
        public Component GetComponentInParent(Type t) {
            for (var tr = transform; tr != null; tr = tr.parent) {
                var c = tr.gameObject.GetComponent(t);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
        }

        /// <summary>
        /// This object's matches first, then each child's, depth first. A component whose enabled
        /// is false counts as inactive.
        /// </summary>
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) {
            var found = new List<Component>();
            AddComponentsInChildren(t, includeInactive, found);
            return found.ToArray();
        }

        private void AddComponentsInChildren(Type t, bool includeInactive, List<Component> found) {
            found.AddRange(Components(t, includeInactive));
            foreach (Transform child in transform) {
                child.gameObject.AddComponentsInChildren(t, includeInactive, found);
            }
        }

        private IEnumerable<Component> Components(Type t, bool includeInactive) {
            foreach (var o in FindObjectsOfType(t)) {
                var c = o as Component;
                if (c != null && c.gameObject == this && (includeInactive || c.enabled))
                    yield return c;
            }
        }
    }
}
