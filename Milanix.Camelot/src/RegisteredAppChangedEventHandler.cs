/*
 * Delegate for registered-app change handlers; they get only the event arguments, with no sender.
 */
namespace Milanix.Camelot
{
	public delegate void RegisteredAppChangedEventHandler(RegisteredAppChangedEventArgs e);
}
