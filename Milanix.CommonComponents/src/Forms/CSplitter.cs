namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Rozdzielacz.
	/// </summary>
	public class CSplitter : System.Windows.Forms.Splitter
	{
	}
}
