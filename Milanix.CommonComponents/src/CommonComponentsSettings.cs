using System;
using System.Windows.Forms;

namespace Milanix.CommonComponents
{
	/// <summary>
	/// Klasa przechowujaca ustawienia wykorzystywane przez pozostałe klasy biblioteki.
	/// </summary>
	/// <remarks>
	/// 2015.08.19<br/>
	/// + zmiana ustawienia domyslnego dla zmiennej showStackTraceInExceptionMessages na false.<br/>
	/// </remarks>
	public class CommonComponentsSettings
	{
		/// <summary>
		/// These two are instance fields and are copied by Clone. The static members below are
		/// shared by every instance.
		/// </summary>
		private bool showStackTraceInExceptionMessages = false;
		/// <summary>
		/// Jeżeli ustawione na <b>true</b>, oznacza to, że w komunikatach ExceptionHandler'a będą pokazane szczegóły o wyłapanym wyjątku, w tym stos wywołań. Jeżeli <b>false</b> (ustawione na sztywno w kodzie, bez możliwości zmiany w app.config) - komunikaty ExceptionHandler'a nie zawierają szczegółowych danych o wyjątku.
		/// </summary>
		public bool ShowStackTraceInExceptionMessages
		{
			get { return this.showStackTraceInExceptionMessages; }
			set { this.showStackTraceInExceptionMessages = value; }
		}

		private bool serviceMode = false;
		/// <summary>
		/// Jeżeli ustawione na <b>true</b>, oznacza to, że wszystkie zdarzenia zgłaszane w ExceptionHandlerze jako pojedyncze wyjątki będą grupowane razem w jedno 1 zdarzenie przejściowe (<a cref="System.Net.Mail.MailMessage">System.Net.Mail.MailMessage</a>) i w tej formie wysłane na skrzynkę e-mail.
		/// </summary>
		public bool ServiceMode
		{
			get { return this.serviceMode; }
			set { this.serviceMode = value; }
		}

		/// <summary>
		/// Null or empty input is stored as an empty string and anything else is trimmed, so the
		/// getter never returns null.
		/// </summary>
		private static string applicationFriendlyName = string.Empty;
		/// <summary>
		/// Właściwość określa nazwę przyjazną dla użytkownika używaną w aplikacjach działających w ramach wzorca MVP.
		/// </summary>
		public static string ApplicationFriendlyName
		{
			get { return applicationFriendlyName; }
			set 
			{
				if (string.IsNullOrEmpty(value))
				{
					applicationFriendlyName = string.Empty;
				}
				else
				{
					applicationFriendlyName = value.Trim();
				}
			}
		}

		/// <summary>
		/// Null or empty input restores the built-in default. Whitespace-only input is trimmed and
		/// stored as an empty string, not reset.
		/// </summary>
		private static string applicationInternalName = "Camelot";
		/// <summary>
		/// Właściwość określa nazwę wewnętrzną używaną w aplikacjach działających w ramach wzorca MVP.
		/// </summary>
		public static string ApplicationInternalName
		{
			get { return applicationInternalName; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					applicationInternalName = "Camelot";
				}
				else
				{
					applicationInternalName = value.Trim();
				}
			}
		}

		private static Form applicationMainForm = null;
		/// <summary>
		/// Właściwość określa formę głąwną aplikacji używaną w aplikacjach działających w ramach wzorca MVP.
		/// </summary>
		public static Form ApplicationMainForm
		{
			get {
				// A disposed or disposing form is reported as null, so callers never get a dead
				// form. The field still keeps the reference.
				if ( applicationMainForm == null || applicationMainForm.IsDisposed || applicationMainForm.Disposing )
				{
					return null;
				}
				else
				{
					return applicationMainForm;
				}
			}
			set { applicationMainForm = value; }
		}

		/// <summary>
		/// A single shared instance is created when the type loads. There is no setter, so changes
		/// made through its properties are seen by every caller.
		/// </summary>
		private static CommonComponentsSettings currentSettings = new CommonComponentsSettings();
		/// <summary>
		/// 2011.05.13<br/>
		/// Właściwość zwraca aktualne ustawienia biblioteki.
		/// </summary>
		/// <remarks>
		/// 2011.05.13<br/>
		/// + zmiana zwracanego obiektu z string na CommonComponentsSettings.<br/>
		/// </remarks>
		public static CommonComponentsSettings CurrentSettings
		{
			get { return currentSettings; }
		}

		/// <summary>
		/// 2011.05.13<br/>
		/// Metoda tworzy i zwraca nową, obiektowo niezależną kopię obiektu CommonComponentsSettings.
		/// </summary>
		/// <remarks>
		/// 2011.05.13<br/>
		/// + zmiana typu zwracanego obiektu.<br/>
		/// + dodanie inicjacji wszystkich pól.<br/>
		/// </remarks>
		public object Clone()
		{
			// Only the two instance fields are copied. The static name and main-form settings stay
			// shared.
			CommonComponentsSettings result = new CommonComponentsSettings();
			result.showStackTraceInExceptionMessages = this.showStackTraceInExceptionMessages;
			result.serviceMode = this.serviceMode;
			return result;
		}
	}
}
