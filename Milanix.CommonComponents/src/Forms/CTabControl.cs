namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Zakładki.
	/// </summary>
	public class CTabControl : System.Windows.Forms.TabControl
	{
	}
}
