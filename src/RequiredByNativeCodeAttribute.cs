/*
 * Internal marker attribute with no members; Component is tagged with it.
 */
using System;

namespace V {
    internal class RequiredByNativeCodeAttribute : Attribute {}
}
