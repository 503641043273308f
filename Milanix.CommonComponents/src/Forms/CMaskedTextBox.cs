namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Pole tekstowe z maską - <a cref="MaskowanePoleTekstowe">MaskowanePoleTekstowe</a> pod nazwą kontrolek C*.
	/// </summary>
	public class CMaskedTextBox : MaskowanePoleTekstowe
	{
	}
}
