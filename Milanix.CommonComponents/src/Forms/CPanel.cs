namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Panel.
	/// </summary>
	public class CPanel : System.Windows.Forms.Panel
	{
	}
}
