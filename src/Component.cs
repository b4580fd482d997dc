/*
 * Base for objects attached to a game object: it keeps the owner and an enabled flag, and every
 * component lookup forwards to the owner's matching method. Switching enabled calls OnEnable or
 * OnDisable only on an actual change, and a second constructor copies public field values from
 * another component by reflection.
 */
using System;
using System.Reflection;

namespace V {
    [RequiredByNativeCode]
    public class Component : Object {
        private bool _enabled;
        public bool enabled {
            get {
                return _enabled;
            }
            set {
                // The hooks run only on a change, so setting true twice calls OnEnable once; they
                // run before _enabled is written, so inside OnEnable or OnDisable the enabled
                // property still reads the old value.
                if (value) {
                    if (!_enabled)
                        OnEnable();
                } else {
                    if (_enabled)
                        OnDisable();
                }
                _enabled = value;
            }
        }

        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        private Component() { }

        public Component(GameObject gameObject) {
            // New components start enabled without OnEnable being called.
            _enabled = true;
            _gameObject = gameObject;
        }

        public Component(GameObject gameObject, Component original) {
            _gameObject = gameObject;
            // GetFields() without binding flags returns only public fields, so private state such
            // as _enabled is not copied and the copy starts disabled; each field is read from
            // original, which therefore must be this runtime type or derive from it.
            foreach (var f in GetType().GetFields()) {
                f.SetValue(this, f.GetValue(original));
            }
        }

        public string name {
            get {
                return gameObject.name;
            }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type t) {
            return gameObject.GetComponent(t);
        }

        public T GetComponentInChildren<T>() where T : Component {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive) where T : Component {
            return (T)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type t) {
            return GetComponentInChildren(t, false);
        }

        public Component GetComponentInChildren(Type t, bool includeInactive) {
            return gameObject.GetComponentInChildren(t, includeInactive);
        }

        public T GetComponentInParent<T>() where T : Component {
            return (T)GetComponentInParent(typeof(T));
        }

        public Component GetComponentInParent(Type t) {
            return gameObject.GetComponentInParent(t);
        }

        public T[] GetComponentsInChildren<T>() where T : Component {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type t) {
            return GetComponentsInChildren(t, false);
        }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive) {
            return gameObject.GetComponentsInChildren(t, includeInactive);
        }

        private GameObject _gameObject;

        public GameObject gameObject {
            get {
                return _gameObject;
            }
        }

        public Transform transform {
            get {
                // Only transform tolerates a missing owner and returns null; the lookup methods
                // above dereference gameObject directly.
                if (gameObject != null) return gameObject.transform;
                return null;
            }
        }
    }
}
