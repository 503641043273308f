namespace Milanix.CommonComponents {
    /// <summary>
    /// Rodzaj operacji edycji wykonywanej na obiekcie.
    /// </summary>
    public enum EditActions {
        None,
        View,
        Add,
        Modify,
        Delete,
        Load,
        Save,
        /// <summary>
        /// Edycja istniejącego obiektu - to samo co Modify.
        /// </summary>
        Edit = Modify
    }
}
