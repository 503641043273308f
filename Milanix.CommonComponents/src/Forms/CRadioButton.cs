namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Przycisk opcji.
	/// </summary>
	public class CRadioButton : System.Windows.Forms.RadioButton
	{
	}
}
