/*
 * Internal, memberless marker attribute with default attribute usage rules.
 */
using System;

namespace V {
    internal class UsedByNativeCodeAttribute : Attribute {}
}
