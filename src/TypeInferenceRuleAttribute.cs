using System;

namespace V {
    /// <summary>
    ///   <para>Indicates that a method parameter or return value should be inferred as specific type.</para>
    /// </summary>
    public class TypeInferenceRuleAttribute : Attribute {
        /// <summary>
        /// Stores the rule as text, so the enum form keeps only its name through ToString.
        /// </summary>
        private readonly string _rule;

        public TypeInferenceRuleAttribute(string rule) {
            _rule = rule;
        }

        public TypeInferenceRuleAttribute(TypeInferenceRules rule)
            : this(rule.ToString()) {}

        public override string ToString() {
            return _rule;
        }
    }
}
