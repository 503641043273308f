namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Obraz.
	/// </summary>
	public class CPictureBox : System.Windows.Forms.PictureBox
	{
	}
}
