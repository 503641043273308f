namespace Milanix.CommonComponents {
    /// <summary>
    /// Sposób interpretacji daty przez DateTimeManipulator.
    /// </summary>
    public enum DateTimeInterpretation {
        Default,
        Vfp,
        SqlServer,
        /// <summary>
        /// Data bez separatorów i bez apostrofów - to samo co SqlServer.
        /// </summary>
        WithoutQuotes = SqlServer
    }
}
