namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Ramka grupy.
	/// </summary>
	public class CGroupBox : System.Windows.Forms.GroupBox
	{
	}
}
