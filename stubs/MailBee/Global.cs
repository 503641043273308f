// Stand-in for the MailBee.NET SMTP component, which no package registry serves: a small
// replacement with only the members the program calls. It checks no licence key and makes none.
namespace MailBee
{
	/// <summary>
	/// Ustawienia globalne komponentu; klucz licencji jest tylko przechowywany.
	/// </summary>
	public static class Global
	{
		public static string LicenseKey { get; set; }
	}
}
