using System;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql.Connections;

namespace Milanix.Camelot
{
	/// <summary>
	/// Interface dla aplikacji CAMELOT 2006 (ver.NET).
	/// </summary>
	public class CamelotEnvironment
	{
		/// <summary>
		/// Główne okno, typu MDI aplikacji CAME 2006 ver. NET 
		/// </summary>
		private static FMain fMain;

		/// <summary>
		/// Główna metoda programu - od tego miejsca się zaczyna.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// Ustaw domyślny styl produktu:
			Application.EnableVisualStyles();

			// Określa czy aktualnie wybrany styl (Application.VisualStyleState) ma być stosowany do TextRenderer.
			// 
			// true jeżeli wybrany styl ma być stosowany do TextRenderer; w przeciwnym wypadku, false.
			// Wartością domyślną to false.
			Application.SetCompatibleTextRenderingDefault(false);
			
			// Ustaw ścieżkę dostępu do listy zarejestrowanych aplikacji CAMELOT 6:
			CamelotApplications.StorageFolder=IOCommon.AddBs(Application.StartupPath);

			// Rejestrujemy metodę do zdarzenia ConnectionFailed w puli bazy danych:
			ConnectionsPool.ConnectionFailed+=new ConnectionFailedEventHandler(OnConnectionsPoolSqlConnectionFailed);
			
			// Exceptions that escape the message loop end here and the program then exits. They
			// are tagged in Data under a fresh Guid key, which cannot clash with an existing key.
			try
			{
				MailBee.Global.LicenseKey = "<MailBee license key>";

				fMain = new FMain();

				// Określa sinstniejącą instancję formularza głównego aplikacji.
				CommonComponentsSettings.ApplicationMainForm = fMain;
				DataComponentsSettings.ApplicationMainForm = fMain;

				Application.Run(fMain);
			}
			catch(Exception ex)
			{
				// Dodaj info debug.
				ex.Data.Add(Guid.NewGuid(),"Wyjątek środowiska aplikacyjnego Camelot.");

				// Obsłuż wyjątek:
				ExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Obsługa błędu połączenia ze źródłem danych.
		/// </summary>
		/// <param name="e">The <see cref="Milanix.DataComponents.Sql.Connections.ConnectionFailedEventArgs"/> instance containing the event data.</param>
		private static void OnConnectionsPoolSqlConnectionFailed(ConnectionFailedEventArgs e)
		{
			// FMain may be null here, in which case the box has no owner. Retry is only ever set
			// to true; answering No leaves it as the pool set it.
			if(MessageBox.Show(FMain,"Nie można nawiązać połączenia ze źródłem danych.\r\n\r\nCzy chcesz ponowić próbę połączenia?","Uwaga:",MessageBoxButtons.YesNo,MessageBoxIcon.Hand)==DialogResult.Yes)
			{
				e.Retry=true;
			}
		}

		/// <summary>
		/// Pobiera główne okno, typu MDI aplikacji CAME 2006 ver. NET
		/// </summary>
		/// <returns>Główne okno aplikacji.</returns>
		public static FMain FMain
		{
			get
			{
				// Sprawdź czy możliwy dostęp:
				if(fMain!=null && !fMain.IsDisposed && !fMain.Disposing)
				{
					// This is null before the form is created and while or after it is disposed.
					// Callers pass it as an owner and then get an ownerless dialog.
					return fMain;
				}
				else
				{
					return null;
				}
			}
		}
	}
}
