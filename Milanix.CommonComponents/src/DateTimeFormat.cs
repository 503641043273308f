namespace Milanix.CommonComponents {
    /// <summary>
    /// Format daty używany przez DateTimeManipulator.
    /// </summary>
    public enum DateTimeFormat {
        Default,
        Date,
        DateAndTime,
        Month,
        /// <summary>
        /// Data w postaci rrrrMMdd - w interpretacji SqlServer to samo co Date.
        /// </summary>
        yyyyMMdd = Date
    }
}
