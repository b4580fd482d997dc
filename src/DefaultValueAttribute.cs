/*
 * Attribute storing a default value, given only as a string by its constructor, that compares by
 * that value: Equals and GetHashCode both follow the stored value rather than the instance.
 */
using System;

namespace V {
    public class DefaultValueAttribute : Attribute {
        private object DefaultValue;

        public DefaultValueAttribute(string value) {
            DefaultValue = value;
        }

        public override bool Equals(object obj) {
            DefaultValueAttribute attribute = obj as DefaultValueAttribute;
            if (attribute == null) {
                return false;
            }
            // Two attributes whose values are both null compare equal.
            if (DefaultValue == null) {
                return attribute.Value == null;
            }
            return DefaultValue.Equals(attribute.Value);
        }

        public override int GetHashCode() {
            if (DefaultValue == null) {
                return base.GetHashCode();
            }
            return DefaultValue.GetHashCode();
        }

        public object Value {
            get {
                return DefaultValue;
            }
        }
    }
}
