namespace V {
    /// <summary>
    /// How a method's result type follows its arguments; TypeInferenceRuleAttribute keeps the
    /// member's name as its text.
    /// </summary>
    public enum TypeInferenceRules {
        TypeReferencedByFirstArgument,
        TypeReferencedBySecondArgument,
        ArrayOfTypeReferencedByFirstArgument,
        TypeOfFirstArgument
    }
}
