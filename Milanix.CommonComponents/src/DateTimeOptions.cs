namespace Milanix.CommonComponents {
    /// <summary>
    /// Opcje przetwarzania daty przez DateTimeManipulator.
    /// </summary>
    public enum DateTimeOptions {
        None,
        EmptyDateEmptyString,
        WithMilisecounds
    }
}
