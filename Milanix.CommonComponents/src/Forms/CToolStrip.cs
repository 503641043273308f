namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Pasek narzędzi.
	/// </summary>
	public class CToolStrip : System.Windows.Forms.ToolStrip
	{
	}
}
