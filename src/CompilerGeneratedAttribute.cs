/*
 * Marker attribute with no members, allowed on all targets and inherited.
 */
using System;

namespace V {
    [Serializable]
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public sealed class CompilerGeneratedAttribute : Attribute {}
}
