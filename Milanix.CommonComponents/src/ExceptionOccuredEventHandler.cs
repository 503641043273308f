/*
 * Delegate for exception handlers; they get only the event arguments, with no sender.
 */
namespace Milanix.CommonComponents {
    public delegate void ExceptionOccuredEventHandler(ExceptionOccuredEventArgs e);
}
