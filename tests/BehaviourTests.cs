/*
 * Tests Component's enabled property and MonoBehaviour's coroutine stepping. Tracked records its
 * OnEnable and OnDisable hooks and carries a score for the copying constructor to pass on. Counter
 * writes every Update and every coroutine step into one steps list, so each test can compare the
 * exact interleaving that a run of MasterUpdate calls produces.
 */
using System.Collections;
using System.Collections.Generic;
using V;
using Xunit;

public class BehaviourTests {
    class Tracked : Component {
        public int score;
        public List<string> calls = new List<string>();
        public Tracked(GameObject g) : base(g) { }
        public Tracked(GameObject g, Tracked original) : base(g, original) { }
        protected override void OnEnable() { calls.Add("enable"); }
        protected override void OnDisable() { calls.Add("disable"); }
    }

    class Counter : MonoBehaviour {
        public List<string> steps = new List<string>();
        public Counter(GameObject g) : base(g) { }
        public override void Update() { steps.Add("update"); }
        /// <summary>
        /// Logs one entry each time it is advanced: a count of n gives name1..namen, and the step
        /// after the last yield ends it with no entry.
        /// </summary>
        public IEnumerator Routine(string name, int count) {
            for (var i = 1; i <= count; i++) {
                steps.Add(name + i);
                yield return null;
            }
        }
        /// <summary>
        /// Stops a routine and starts another from inside a running coroutine; the third case of
        /// the MasterUpdate test checks when each change takes effect.
        /// </summary>
        public IEnumerator Starter(IEnumerator stop) {
            StopCoroutine(stop);
            StartCoroutine(Routine("s", 1));
            steps.Add("started");
            yield return null;
        }
    }

    [Fact]
    public void EnabledRunsHooksOnlyOnARealChangeAndCopiesLeaveItFalse() {
        var original = new Tracked(new GameObject("a")) { score = 7 };
        // A new component is already enabled, so this first assignment runs no hook. Of the four
        // assignments only the real changes, true to false and back, log "disable" and "enable".
        original.enabled = true;
        original.enabled = false;
        original.enabled = false;
        original.enabled = true;
        Assert.Equal(new[] { "disable", "enable" }, original.calls);

        // The copy takes the original's field values, here score 7, but its enabled stays false
        // although the original is enabled.
        var copy = new Tracked(new GameObject("b"), original);
        Assert.Equal(7, copy.score);
        Assert.False(copy.enabled);
    }

    [Fact]
    public void MasterUpdateStepsCoroutinesThenUpdates() {
        var counter = new Counter(new GameObject("counter"));
        // Constructing a MonoBehaviour is enough to register it in VEngineCommon.behaviors.
        Assert.Contains(counter, VEngineCommon.behaviors);

        counter.StartCoroutine(counter.Routine("a", 1));
        var b = counter.StartCoroutine(counter.Routine("b", 5));
        // StartCoroutine runs no step straight away.
        Assert.Empty(counter.steps);
        counter.MasterUpdate();
        counter.MasterUpdate();
        counter.StopCoroutine(b);
        counter.MasterUpdate();
        // First pass steps a and b in start order and then Update runs. Second pass finds a
        // finished, logs b2, then Update. After StopCoroutine(b) only Update runs.
        Assert.Equal(new[] { "a1", "b1", "update", "b2", "update", "update" }, counter.steps);

        counter.steps.Clear();
        counter.StartCoroutine(counter.Routine("c", 5));
        // A coroutine stopped before its first step never logs.
        counter.StopAllCoroutines();
        counter.MasterUpdate();
        Assert.Equal(new[] { "update" }, counter.steps);

        counter.steps.Clear();
        var stopped = counter.Routine("x", 5);
        counter.StartCoroutine(counter.Starter(stopped));
        counter.StartCoroutine(stopped);
        counter.MasterUpdate();
        counter.MasterUpdate();
        // In the first pass Starter stops x before x is reached, so x1 never appears, and s waits
        // for the next pass. A coroutine started during a pass therefore runs only from the
        // following pass.
        Assert.Equal(new[] { "started", "update", "s1", "update" }, counter.steps);
    }
}
