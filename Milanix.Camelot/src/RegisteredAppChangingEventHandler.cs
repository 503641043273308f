namespace Milanix.Camelot
{
	/// <summary>
	/// Handlers receive only the event arguments, with no sender parameter; setting Cancel stops the change.
	/// </summary>
	public delegate void RegisteredAppChangingEventHandler(RegisteredAppChangingEventArgs e);
}
