namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Etykieta.
	/// </summary>
	public class CLabel : System.Windows.Forms.Label
	{
	}
}
