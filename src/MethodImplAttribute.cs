/*
 * Attribute holding one MethodImplOptions value, set from a short, an options value or a
 * reflection MethodImplAttributes mask, and exposed read-only through Value.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace V {
    public sealed class MethodImplAttribute : Attribute {
        public MethodImplAttribute() {}

        public MethodImplAttribute(short value) {
            _val = (MethodImplOptions) value;
        }

        internal MethodImplAttribute(MethodImplAttributes methodImplAttributes) {
            var options = MethodImplOptions.Unmanaged | MethodImplOptions.NoInlining | MethodImplOptions.ForwardRef |
                MethodImplOptions.Synchronized | MethodImplOptions.NoOptimization | MethodImplOptions.PreserveSig |
                MethodImplOptions.AggressiveInlining | MethodImplOptions.InternalCall;
            // Only the eight listed option bits survive: Runtime (3) with NoInlining (8) gives 11,
            // and masking 11 leaves 8, so just NoInlining.
            _val = (MethodImplOptions) ((int) methodImplAttributes & (int) options);
        }

        public MethodImplAttribute(MethodImplOptions methodImplOptions) {
            _val = methodImplOptions;
        }

        internal MethodImplOptions _val;

        public MethodCodeType MethodCodeType;

        public MethodImplOptions Value {
            get {
                return _val;
            }
        }
    }
}
