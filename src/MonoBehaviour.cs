using System.Collections;
using System.Collections.Generic;

namespace V {
    /// <summary>
    /// Each instance joins a global behaviour list at construction and keeps its own coroutine
    /// list.
    /// </summary>
    public class MonoBehaviour : Behaviour {
        private List<IEnumerator> coroutines = new List<IEnumerator>();

        public MonoBehaviour(GameObject g) : base(g) {
            VEngineCommon.behaviors.Add(this);
        }

        public virtual void Start() { }
        public virtual void Awake() { }
        /// <summary>
        /// Each call advances every coroutine by one step and then runs Update.
        /// </summary>
        public void MasterUpdate() {
            List<IEnumerator> completed = new List<IEnumerator>();
            // The loop walks a copy, since a step may start or stop coroutines: one started now
            // first steps at the next call, and one stopped earlier in this pass is skipped.
            foreach (var c in coroutines.ToArray()) {
                // Finished coroutines are collected and removed after the loop.
                if (coroutines.Contains(c) && !c.MoveNext()) {
                    completed.Add(c);
                }
            }
            foreach (var c in completed) {
                coroutines.Remove(c);
            }
            Update();
        }
        public virtual void Update() { }
        public virtual void LateUpdate() { }

        /// <summary>
        /// Only registers the routine; its first step runs at the next MasterUpdate, not right
        /// away.
        /// </summary>
        public IEnumerator StartCoroutine(IEnumerator routine) {
            coroutines.Add(routine);
            return routine;
        }

        public void StopAllCoroutines() {
            coroutines.Clear();
        }

        public void StopCoroutine(IEnumerator routine) {
            coroutines.Remove(routine);
        }
    }
}
