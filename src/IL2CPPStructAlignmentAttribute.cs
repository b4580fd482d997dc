/*
 * Internal attribute carrying an alignment value that defaults to one.
 */
using System;

namespace V {
    internal class IL2CPPStructAlignmentAttribute : Attribute {
        public int Align = 1;
    }
}
