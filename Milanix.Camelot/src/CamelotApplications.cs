using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Milanix.CommonComponents;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql.Connections;

namespace Milanix.Camelot
{
	/// <summary>
	/// Zawiera informacje na temat kontekstu zmiany rejestru aplikacji.
	/// </summary>
	public class RegisteredAppChangedEventArgs
	{
		// ====================================
		// Zmienne prywatne:
		// ====================================
			/// <summary>
			/// Nowa wartość elementu kolekcji.
			/// </summary>
			private CamelotApplication newValue;

			/// <summary>
			/// Wykonana operacja modyfikacji kolekcji aplikacji.
			/// </summary>
			private EditActions editAction;

		// ====================================
		// Konstruktory:
		// ====================================

			/// <summary>
			/// Inicjalizuje nową instancję klasy <see cref="RegisteredAppChangedEventArgs"/>.
			/// </summary>
			/// <param name="pNewValue">Zmodyfikowana wartość elementu kolekcji.</param>
			/// <param name="pEditAction">Wykonana operacja modyfikacji kolekcji aplikacji.</param>
			public RegisteredAppChangedEventArgs(CamelotApplication pNewValue,EditActions pEditAction)
			{
				// For Delete this holds the application that was removed.
				if (pNewValue == null)
					throw new ArgumentNullException("pNewValue");

				this.newValue = pNewValue;
				this.editAction = pEditAction;
			}

		// ====================================
		// Własności publiczne:
		// ====================================

			/// <summary>
			/// Pobiera nową wartość elementu kolekcji.
			/// </summary>
			/// <value></value><returns>Nowa wartość elementu kolekcji.</returns>
			public CamelotApplication NewValue
			{
				get { return this.newValue; }
			}

			/// <summary>
			/// Pobiera wykonaną operację modyfikacji kolekcji aplikacji.
			/// </summary>
			/// <value></value><returns>Wykonana operacja modyfikacji kolekcji aplikacji.</returns>
			public EditActions EditAction
			{
				get { return this.editAction; }
			}

	}

	/// <summary>
	/// Zawiera informacje na temat kontekstu zmiany rejestru aplikacji.
	/// </summary>
	public class RegisteredAppChangingEventArgs
	{
		// ====================================
		// Zmienne prywatne:
		// ====================================
			/// <summary>
			/// Wykonana operacja modyfikacji kolekcji aplikacji.
			/// </summary>
			private EditActions editAction;

			/// <summary>
			/// Nowa wartość elementu kolekcji.
			/// </summary>
			private CamelotApplication newValue;

			/// <summary>
			/// Stara wartość elementu kolekcji.
			/// </summary>
			private CamelotApplication oldValue;

			/// <summary>
			/// Określa czy operacja jest anulowania.
			/// </summary>
			private bool cancel=false;

		// ====================================
		// Konstruktory:
		// ====================================

			/// <summary>
			/// Inicjalizuje nową instancję klasy <see cref="RegisteredAppChangingEventArgs"/>.
			/// </summary>
			public RegisteredAppChangingEventArgs(CamelotApplication pOldValue, CamelotApplication pNewValue,EditActions pEditAction)
			{
				// Either value may be null. Add passes no old value and Delete passes no new
				// value.
				this.editAction = pEditAction;
				this.newValue   = pNewValue;
				this.oldValue   = pOldValue;
			}

		// ====================================
		// Własności publiczne:
		// ====================================

			/// <summary>
			/// Pobiera lub ustawia wartość określającą czy operacja została anulowana.
			/// </summary>
			/// <value><c>true</c> jeżeli operacja została anulowana; w przeciwnym wypadku, <c>false</c>.</value>	
			public bool Cancel
			{
				get { return this.cancel; }
				// All handlers share one instance, so a later handler can clear a cancel set by an
				// earlier one. Only the value left after the last handler counts.
				set { this.cancel = value; }
			}

			/// <summary>
			/// Pobiera wykonaną operację modyfikacji kolekcji aplikacji.
			/// </summary>
			/// <value></value><returns>Wykonana operacja modyfikacji kolekcji aplikacji.</returns>
			public EditActions EditAction
			{
				get { return this.editAction; }
			}

			/// <summary>
			/// Pobiera nową wartość elementu kolekcji.
			/// </summary>
			/// <value></value><returns>Nowa wartość elementu kolekcji.</returns>
			public CamelotApplication NewValue
			{
				get { return this.newValue; }
			}

			/// <summary>
			/// Pobiera starą wartość elementu kolekcji.
			/// </summary>
			/// <value></value><returns>Stara wartość elementu kolekcji.</returns>
			public CamelotApplication OldValue
			{
				get { return this.oldValue; }
			}
	}

	/// <summary>
	/// Zawiera dane definiujące aplikację zarejestrowaną w systemie CAMELOT8.
	/// </summary>
	public class CamelotApplication : ICloneable
	{
		/// <summary>
		/// Identyfikator bazowej aplikacji.
		/// </summary>
		private Guid applicationBase=Guid.Empty;

		/// <summary>
		/// Przyjazna nazwa aplikacji.
		/// </summary>
		private string friendlyName=String.Empty;

		/// <summary>
		/// Identyfikator aplikacji.
		/// </summary>
		private Guid id=Guid.Empty;

		/// <summary>
		/// Nazwa aplikacji.
		/// </summary>
		private string name=String.Empty;

		/// <summary>
		/// Ścieżka bazowa do katalogu plików aplikacji.
		/// </summary>
		private string rootFolder=String.Empty;

		/// <summary>
		/// Ścieżka bazowa do katalogu danych użytkowników.
		/// </summary>
		private string usersDataFolder=String.Empty;

		/// <summary>
		/// Ścieżka katalogu danych KSeF i JPK.
		/// </summary>
		private string ksefJpkDataFolder=@"d:\ccc\";

		/// <summary>
		/// Inicjalizuje nową instancję klasy <see cref="CamelotApplication"/>.
		/// </summary>
		public CamelotApplication()
		{
			// Each new application gets a fresh id, and Add builds its folder names from it.
			this.id=Guid.NewGuid();
		}
		
		/// <summary>
		/// Inicjalizuje nową instancję klasy <see cref="CamelotApplication"/>.
		/// </summary>
		public CamelotApplication(Guid pGuid)
		{
			// An empty id is rejected here. The Id setter has no such check and accepts
			// Guid.Empty.
			if (pGuid == Guid.Empty)
				throw new ArgumentException("pGuid");

			this.id = pGuid;
		}

		/// <summary>
		/// Tworzy nowy obiekt będący kopią bieżącego wystąpienia.
		/// </summary>
		/// <returns>
		/// Nowy obiekt będący kopią tego wystąpienia.
		/// </returns>
		public object Clone()
		{
			// The clone keeps the same id so the edited copy can be validated and written back by
			// id. All fields are strings or Guids, so the copy shares no mutable state.
			CamelotApplication newObj=new CamelotApplication(this.id);

			newObj.applicationBase=this.applicationBase;
			newObj.friendlyName=this.friendlyName;
			newObj.name=this.name;
			newObj.rootFolder=this.rootFolder;
			newObj.usersDataFolder=this.usersDataFolder;
			newObj.ksefJpkDataFolder=this.ksefJpkDataFolder;
			
			return newObj;
		}

		/// <summary>
		/// Zwraca <see cref="T:System.String"/> reprezentujący bieżący <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// <see cref="T:System.String"/> reprezentujący bieżący <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			return this.friendlyName;
		}

		/// <summary>
		/// Pobiera lub ustawia identyfikator bazowej aplikacji.
		/// </summary>
		/// <value></value><returns>Identyfikator bazowej aplikacji.</returns>
		public Guid ApplicationBase
		{
			get { return this.applicationBase; }
			set { this.applicationBase = value; }
		}

		/// <summary>
		/// Pobiera scieżkę pliku zawierającego ogólne ustawienia połączemia ze źródłem danych.
		/// </summary>
		/// <value></value><returns>Scieżka pliku.</returns>
		[XmlIgnore()]
		public string DSConnectionConfigStorageFile
		{
			// No separator is inserted here, so RootFolder must end with one. With an empty
			// RootFolder this is a bare file name resolved against the current directory.
			get { return this.RootFolder + "DSConnection.xml"; }
		}

		/// <summary>
		/// Pobiera lub ustawia przyjazną nazwę aplikacji.
		/// </summary>
		/// <value></value><returns>Przyjazna nazwa aplikacji.</returns>
		public string FriendlyName
		{
			get 
			{ 
				return this.friendlyName; 
			}
			set 
			{ 
				// Null and empty are both stored as an empty string, so the getter never returns
				// null. Other values are trimmed, so " A " becomes "A".
				if(String.IsNullOrEmpty(value))
				{
					this.friendlyName=String.Empty;
				}
				else
				{
					this.friendlyName=value.Trim();
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia identyfikator aplikacji.
		/// </summary>
		/// <value></value><returns>Identyfikator aplikacji.</returns>
		public Guid Id
		{
			get { return this.id; }
			set {	this.id = value;}
		}

		/// <summary>
		/// Pobiera lub ustawia nazwę aplikacji.
		/// </summary>
		/// <value></value><returns>Nazwa aplikacji.</returns>
		public string Name
		{
			get 
			{ 
				return this.name; 
			}
			set 
			{ 
				// Same rule as FriendlyName.
				if(String.IsNullOrEmpty(value))
				{
					this.name=String.Empty;
				}
				else
				{
					this.name=value.Trim();
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia bazową ścieżkę katalogu plików aplikacji.
		/// </summary>
		/// <value></value><returns>Bazowa ścieżka katalogu plików aplikacji.</returns>
		public string RootFolder
		{
			get 
			{ 
				return this.rootFolder; 
			}
			set 
			{ 
				// Unlike Name, the path is not trimmed before it is stored.
				if(String.IsNullOrEmpty(value))
				{
					this.rootFolder=String.Empty;
				}
				else
				{
					this.rootFolder=IOCommon.AddBs(value);
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia bazową ścieżkę katalogu danych użytkowników.
		/// </summary>
		/// <value></value><returns>Bazowa ścieżka katalogu danych użytkowników.</returns>
		public string UsersDataFolder
		{
			get
			{ 
				return this.usersDataFolder; 
			}
			set 
			{ 
				if(String.IsNullOrEmpty(value))
				{
					this.usersDataFolder=String.Empty;
				}
				else
				{
					this.usersDataFolder=IOCommon.AddBs(value);
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia ścieżkę katalogu danych KSeF i JPK.
		/// </summary>
		/// <value></value><returns>Ścieżka katalogu danych KSeF i JPK.</returns>
		public string KsefJpkDataFolder
		{
			get
			{
				return this.ksefJpkDataFolder;
			}
			set 
			{ 
				// Setting null or empty clears the default path. Clone copies whatever value is
				// current.
				if(String.IsNullOrEmpty(value))
				{
					this.ksefJpkDataFolder=String.Empty;
				}
				else
				{
					this.ksefJpkDataFolder=IOCommon.AddBs(value);
				}
			}
		}
	}

	/// <summary>
	/// Obsługuje operacje dla kolekcji aplikacji.
	/// </summary>
	public class CamelotApplications
	{
		/// <summary>
		/// Lista określająca wszystkie dostępne dla CAMELOT8 aplikacje.
		/// </summary>
		private static Collection<CamelotApplication> avaliableApplications;

		/// <summary>
		/// Lista określająca zarejestrowane w CAMELOT8 aplikacje.
		/// </summary>
		private static Collection<CamelotApplication> registeredApplications;

		/// <summary>
		/// Ścieżka folderu przechowującego listę zarejestrowanych aplikacji CAMELOT8.
		/// </summary>
		private static string storageFolder;

		/// <summary>
		/// Identyfikator rodzaju aplikacji modułu klientów i faktur.
		/// </summary>
		public static readonly Guid PelvaFenApplicationBase = new Guid("2d5f37e1-dddc-4b3d-98af-001d11ea5a14");

		/// <summary>
		/// Identyfikator rodzaju aplikacji modułu rejestru czasu pracy.
		/// </summary>
		public static readonly Guid RCPApplicationBase = new Guid("8c0f6a52-3d1e-4b7a-9e25-5f4b0d7c1a63");


		/// <summary>
		/// Występuje w momencie zakończenia operacji modyfikacji rejestru aplikacji.
		/// </summary>
		public static event RegisteredAppChangedEventHandler RegisteredAppChanged;
		
		/// <summary>
		/// Występuje bezpośrednio przed rozpoczęciem operacji modyfikacji rejestru aplikacji.
		/// </summary>
		public static event RegisteredAppChangingEventHandler RegisteredAppChanging;

		/// <summary>
		/// Inicjalizuje nową instancję klasy <see cref="CamelotApplications"/>.
		/// </summary>
		static CamelotApplications()
		{
			// Both lists exist before Load runs, so the properties never return null. Load
			// replaces the registered list.
			CamelotApplications.avaliableApplications=new Collection<CamelotApplication>();
			CamelotApplications.registeredApplications=new Collection<CamelotApplication>();

			// Rodzaje aplikacji oferowane przez program - jego moduły:
			CamelotApplications.avaliableApplications.Add(new CamelotApplication(CamelotApplications.PelvaFenApplicationBase) { Name = "PelvaFen", FriendlyName = "Klienci i faktury" });
			CamelotApplications.avaliableApplications.Add(new CamelotApplication(CamelotApplications.RCPApplicationBase) { Name = "RCP", FriendlyName = "Rejestr czasu pracy" });
			
			//Sciezka do katalogu głównego aplikacji:
			CamelotApplications.storageFolder=IOCommon.AddBs(Application.StartupPath);
		}

		/// <summary>
		/// Dodaje nową aplikację do listy zarejestrowanych aplikacji.
		/// </summary>
		public static void Add()
		{
			// Utwórz instancję klasy aplikacji:
			CamelotApplication newApplication=new CamelotApplication();
			// Folder names come from the id with dashes turned into underscores. For example,
			// 1b4e28ba-2fa1-11d2-883f-0016d3cca427 gives the folder
			// 1b4e28ba_2fa1_11d2_883f_0016d3cca427. StorageFolder must end with a separator
			// because nothing is inserted before the id.
			newApplication.RootFolder=CamelotApplications.StorageFolder + newApplication.Id.ToString().Replace("-","_") + "\\";
			// The users data folder sits inside the root folder, so deleting the root folder also
			// removes it. This holds only for applications created here.
			newApplication.UsersDataFolder=CamelotApplications.StorageFolder + newApplication.Id.ToString().Replace("-","_") + "\\" + "UsersData\\";

			// = Dodawanie:
			using(FCamelotApplication FEdit=new FCamelotApplication(ref newApplication,EditActions.Add))
			{
				// The order matters. ValidateApplicationConfiguration finds the application by id
				// in the registered list, so the application must be added before validation. If
				// validation or saving fails, it is removed again so the in-memory list matches
				// the last saved file. The Changed event is raised only after a successful save.
				try
				{
					// = Pokaż dane obiektu:
					if(FEdit.ShowDialog(CamelotEnvironment.FMain)==DialogResult.OK)
					{
						if(CamelotApplications.RegisteredAppChanging!=null)
						{
							// Przygotuj obiekt danych zdarzenia:
							RegisteredAppChangingEventArgs e=new RegisteredAppChangingEventArgs(null,newApplication,EditActions.Add);	
						
							// Wywołaj metody zarejestrowane na zdarzenie:
							CamelotApplications.RegisteredAppChanging(e);

							// Jeżeli anulowano - wyjdź:
							if(e.Cancel)
								return;
						}

						// = Dodaj do kolekcji:
						CamelotApplications.registeredApplications.Add(newApplication);

						// = Sprawdź i zatwierdź:
						if(ValidateApplicationConfiguration(newApplication.Id) && CamelotApplications.Save(true))
						{
							// Sprawdź czy metody zostały zarejestrowane na zdarzenie i wywołaj:
							if(CamelotApplications.RegisteredAppChanged!=null)
							{
								RegisteredAppChanged(new RegisteredAppChangedEventArgs(newApplication,EditActions.Add));
							}
						}
						else
						{
							CamelotApplications.registeredApplications.Remove(newApplication);
						}
					}
				}
				catch(Exception ex)
				{
					ExceptionHandler.Handle(ex);
				}
			}
		}

		/// <summary>
		/// Usuwa wskazaną aplikację z listy zarejestrowanych aplikacji.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji, która ma być usunięta.</param>
		public static void Delete(Guid pApplicationId)
		{
			CamelotApplications.Delete(pApplicationId,false);
		}

		/// <summary>
		/// Usuwa wskazaną aplikację z listy zarejestrowanych aplikacji.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji, która ma być usunięta.</param>
		/// <param name="pUnattend">Operacja jest bez interakcji z użytkownikiem?</param>
		public static void Delete(Guid pApplicationId,bool pUnattend)
		{
			int foundIndex;
			bool deleteApplicationDirs=false;

			// Odszukaj i pobierz wskazaną aplikację z kolekcji:
			CamelotApplication foundApplication=FindRegisteredApplication(pApplicationId,out foundIndex);

			// = Sprawdzaj poprawność:
			if(foundApplication==null)
			{
				// An unknown id is ignored silently.
				return;
			}
			
			// The default button is No, so pressing Enter does not delete.
			if(!pUnattend)
			{
				// = Zapytaj czy zatwierdzić:
				if(MessageBox.Show(CamelotEnvironment.FMain,"Czy na pewno chcesz usunąć aplikację '" + foundApplication.FriendlyName + "'?","Odpowiedz na pytanie:",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
					return;
			}

			// W trybie bez interakcji lub po zatwierdzeniu przez użytkownika usuń także foldery robocze aplikacji:
			if(pUnattend || MessageBox.Show(CamelotEnvironment.FMain,"Czy chcesz usunąć także wszystkie foldery robocze aplikacji?","Odpowiedz na pytanie:",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				deleteApplicationDirs=true;
			}


			// This event is raised only after both questions are answered and before anything is
			// deleted. A handler that cancels therefore leaves both the folders and the list
			// unchanged.
			if(CamelotApplications.RegisteredAppChanging!=null)
			{
				// Przygotuj obiekt danych zdarzenia:
				RegisteredAppChangingEventArgs e=new RegisteredAppChangingEventArgs(foundApplication,null,EditActions.Delete);	
						
				// Wywołaj metody zarejestrowane na zdarzenie:
				CamelotApplications.RegisteredAppChanging(e);

				// Jeżeli anulowano - wyjdź:
				if(e.Cancel)
					return;
			}

			// = Usuń pliki:
			if(deleteApplicationDirs)
			{
				// The users data folder is deleted first. A missing or empty path throws, which
				// also skips the root folder. A failure here is reported, but the application is
				// still removed from the list.
				try
				{
					// = Usuń foldery robocze aplikacji:
					Directory.Delete(foundApplication.UsersDataFolder,true);
					Directory.Delete(foundApplication.RootFolder,true);
				}
				catch(Exception ex)
				{
					ExceptionHandler.Handle(ex,pUnattend);
				}
			}
			
			// = Usuń aplikację z kolekcji:
			CamelotApplications.registeredApplications.RemoveAt(foundIndex);

			// Zapisz listę aplikacji:
			if(CamelotApplications.Save(true))
			{
				// Sprawdź czy metody zostały zarejestrowane na zdarzenie:
				if(CamelotApplications.RegisteredAppChanged!=null)
				{
					// If saving fails, the application stays removed in memory but no Changed
					// event is raised.
					CamelotApplications.RegisteredAppChanged(new RegisteredAppChangedEventArgs(foundApplication,EditActions.Delete));
				}
			}
		}

		/// <summary>
		/// Edytuje ustawienia połączenia ze źródłem danych dla wskazanej aplikacji zarejestrowanej.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji.</param>
		/// <returns>
		/// <c>true</c> jeżeli udało odszukać się aplikację o wskazanym identyfikatorze 
		/// i wykonać edycję ustawień połączenia ze źródłem danych; w przeciwnym razie, <c>false</c>.
		/// </returns>
		public static bool EditApplicationDataSource(Guid pApplicationId)
		{
			// Odszukaj i pobierz wskazaną aplikację z kolekcji:
			CamelotApplication foundRegisteredApp=CamelotApplications.FindRegisteredApplication(pApplicationId);
			
			// = Sprawdzaj poprawność:
			if(foundRegisteredApp==null)
			{
				return false;
			}

			// The result is true only when the dialog is accepted and the file is written.
			bool operationSucceed=false;
			ConnectionSetting dsConnectionConfig;

			// For this base application id the stored settings file is never read. The dialog
			// always starts from a new ConnectionSetting, prefilled only if the user answers Yes.
			if(foundRegisteredApp.ApplicationBase == CamelotApplications.PelvaFenApplicationBase)
			{
				dsConnectionConfig = new ConnectionSetting();

				// The default button is No, so the defaults are applied only on an explicit Yes.
				if (MessageBox.Show("Czy ustawić domyślne wartości stringu połączenia?", "Odpowiedz na pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
				{
					dsConnectionConfig.DataSource = "sqlserver.example,1801";
					dsConnectionConfig.ConnectTimeout = 60;
					dsConnectionConfig.FriendlyName = "sqlserver.example,1801";
					dsConnectionConfig.Id = Guid.NewGuid();
					dsConnectionConfig.InitialCatalog = "camelot";
					dsConnectionConfig.IntegratedSecurity = false;
					dsConnectionConfig.UserID = "camelot";
					dsConnectionConfig.Password = "<password>";
				}

				// The setting is passed by ref, so whatever object the dialog leaves in the
				// variable is the one serialized.
				using(FConnectionSetting fConnectionSetting = new FConnectionSetting(ref dsConnectionConfig, EditActions.Modify))
				{
					try
					{	
						// = Pokaż dane obiektu:
						if(fConnectionSetting.ShowDialog(CamelotEnvironment.FMain)==DialogResult.OK)
						{
							// Zapisz plik:
							if(Serializers.SerializeObject(dsConnectionConfig,foundRegisteredApp.DSConnectionConfigStorageFile))
							{
								operationSucceed=true;
							}
						}
					}
					catch(Exception ex)
					{
						ExceptionHandler.Handle(ex);
					}
				}
			}
			else
			{
				// Deserializuj plik, a jeżeli się nie da - utwórz obiekt i ustaw dane:
				if(!File.Exists(foundRegisteredApp.DSConnectionConfigStorageFile) || !Serializers.DeserializeObject<ConnectionSetting>(out dsConnectionConfig,foundRegisteredApp.DSConnectionConfigStorageFile))
				{
					dsConnectionConfig=new ConnectionSetting();
					dsConnectionConfig.FriendlyName="Połączenie ze źródłem danych dla aplikacji: '" + foundRegisteredApp.FriendlyName + "'";
				}

				using(FConnectionSetting fConnectionSetting=new FConnectionSetting(ref dsConnectionConfig,EditActions.Modify))
				{
					try
					{	
						// = Pokaż dane obiektu:
						if(fConnectionSetting.ShowDialog(CamelotEnvironment.FMain)==DialogResult.OK)
						{
							// Zapisz plik:
							if(Serializers.SerializeObject(dsConnectionConfig,foundRegisteredApp.DSConnectionConfigStorageFile))
							{
								operationSucceed=true;
							}
						}
					}
					catch(Exception ex)
					{
						ExceptionHandler.Handle(ex);
					}
				}
			}		

			return operationSucceed;
		}

		/// <summary>
		/// Odszukuje w kolekcji aplikacji zarejestrowanych aplikację o wskazanym identyfikatorze.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji.</param>
		/// <returns>Egzemplarz aplikacji o wskazanym identyfikatorze.</returns>
		public static CamelotApplication FindRegisteredApplication(Guid pApplicationId)
		{
			int foundIndex;
			return FindRegisteredApplication(pApplicationId,out foundIndex);
		}

		/// <summary>
		/// Odszukuje w kolekcji aplikacji zarejestrowanych aplikację o wskazanym identyfikatorze.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji.</param>
		/// <param name="pIndex">Odnaleziony indeks elementu kolekcji.</param>
		/// <returns>Egzemplarz aplikacji o wskazanym identyfikatorze.</returns>
		public static CamelotApplication FindRegisteredApplication(Guid pApplicationId,out int pIndex)
		{
			// When no application matches, the index is -1 and the result is null. With duplicate
			// ids the first match wins.
			pIndex=-1;
			CamelotApplication foundApplication=null;

			for(int i=0;i<CamelotApplications.RegisteredApplications.Count;i++)
			{
				if(CamelotApplications.RegisteredApplications[i].Id==pApplicationId)
				{
					foundApplication=CamelotApplications.RegisteredApplications[i];
					pIndex=i;
					break;
				}
			}

			return foundApplication;
		}

		/// <summary>
		/// Przywraca listę zarejestrowanych aplikacji.
		/// </summary>
		/// <returns><c>true</c> jeżeli lista została odczytana ze źródła danych; w przeciwnym razie, <c>false</c>.</returns>
		public static bool Load()
		{
			// Utwórz ścieżkę do miejsca przechowywania:
			string path=CamelotApplications.StorageFolder + "AapplicationsCollection.xml";
		
			//== Sprawdź istnienie ścieżki pliku:
			if(File.Exists(path) && Serializers.DeserializeObject(out CamelotApplications.registeredApplications,path,true))
				return true;
			else
			{
				// A missing or unreadable file leaves an empty list, never null. This also
				// overwrites whatever a failed read left in the field through the out parameter. A
				// return of false tells the caller nothing was loaded.
				CamelotApplications.registeredApplications=new Collection<CamelotApplication>();
				return false;
			}
		}

		/// <summary>
		/// Edytuje właściwości wskazanej aplikacji zarejestrowanej.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji.</param>
		public static void Modify(Guid pApplicationId)
		{
			int foundIndex;

			// Odszukaj i pobierz wskazaną aplikację z kolekcji:
			CamelotApplication foundApplication=CamelotApplications.FindRegisteredApplication(pApplicationId,out foundIndex);
			
			// = Sprawdzaj poprawność:
			if(foundApplication==null)
			{
				return;
			}

			// Utwórz instancję klasy do edycji i kopię starej instancji:
			CamelotApplication editedApplication=(CamelotApplication)foundApplication.Clone();
			// Two separate clones are made. The dialog edits one, and the other stays untouched
			// for the Changing event and for rollback. The instance in the collection is never
			// edited. On success its slot is replaced by a new object, so references held
			// elsewhere keep the old data.
			CamelotApplication oldApplication=(CamelotApplication)foundApplication.Clone();
			
			// = Edycja danych:
			using(FCamelotApplication FEdit=new FCamelotApplication(ref editedApplication,EditActions.Modify))
			{
				try
				{	
					// = Pokaż dane obiektu:
					if(FEdit.ShowDialog(CamelotEnvironment.FMain)==DialogResult.OK)
					{
						if(CamelotApplications.RegisteredAppChanging!=null)
						{
							// Przygotuj obiekt danych zdarzenia:
							RegisteredAppChangingEventArgs e=new RegisteredAppChangingEventArgs(oldApplication,editedApplication,EditActions.Modify);	
						
							// Wywołaj metody zarejestrowane na zdarzenie:
							CamelotApplications.RegisteredAppChanging(e);

							// Jeżeli anulowano - wyjdź:
							if(e.Cancel)
								return;
						}

						// Zaktualizuj dane obiektu:
						CamelotApplications.RegisteredApplications[foundIndex]=editedApplication;

						// Sprawdź i zatwierdź:
						if(ValidateApplicationConfiguration(editedApplication.Id) && CamelotApplications.Save(true))
						{
							// Sprawdź czy metody zostały zarejestrowane na zdarzenie i wywołaj:
							if(CamelotApplications.RegisteredAppChanged!=null)
							{
								RegisteredAppChanged(new RegisteredAppChangedEventArgs(editedApplication,EditActions.Modify));
							}
						}
						else
						{
							// The rollback restores the untouched clone, not the original
							// instance.
							CamelotApplications.RegisteredApplications[foundIndex]=oldApplication;
						}
					}
				}
				catch(Exception ex)
				{
					ExceptionHandler.Handle(ex);
				}
			}
		}

		/// <summary>
		/// Zapisuje odczytaną do pamięci listę aplikacji Camelot.
		/// </summary>
		/// <param name="pUnattend">Operacja jest bez interakcji z użytkownikiem?</param>
		/// <returns><c>true</c> jeżeli lista została zapisana do źródła danych; w przeciwnym razie, <c>false</c>.</returns>
		public static bool Save(bool pUnattend)
		{
			// Utwórz ścieżkę do miejsca przechowywania:
			string path=CamelotApplications.StorageFolder + "AapplicationsCollection.xml";
			
			// Zapisz:
			return Serializers.SerializeObject(CamelotApplications.registeredApplications,path,pUnattend);
		}

		/// <summary>
		/// Sprawdza poprawność konfiguracji wskazanej aplikacji zarejestrowanej.
		/// </summary>
		/// <param name="pApplicationId">Identyfikator aplikacji.</param>
		/// <returns><c>true</c> jeżeli wskazana aplikacja posiada poprawną konfigurację; w przeciwnym wypadku, <c>false</c>.</returns>
		public static bool ValidateApplicationConfiguration(Guid pApplicationId)
		{
			// Odszukaj i pobierz wskazaną aplikację z kolekcji:
			CamelotApplication foundRegisteredApp=CamelotApplications.FindRegisteredApplication(pApplicationId);
			
			// = Sprawdzaj poprawność:
			if(foundRegisteredApp==null)
			{
				// An unknown id counts as invalid. In Add and Modify this triggers the rollback.
				return false;
			}
			
			bool isOk=true;

			// Sprawdź czy aplikacja bazowa znajduje się na liście dostępnych aplikacji:
				bool	applicationBaseFound=false;

				// The base application id must match the Id of an entry in AvaliableApplications,
				// which the static constructor fills with the program's modules.
				foreach(CamelotApplication availableApplication in CamelotApplications.AvaliableApplications)
				{
					if(availableApplication.Id==foundRegisteredApp.ApplicationBase)
					{
						applicationBaseFound=true;
						break;
					}
				}

				// = Sprawdzaj poprawność:
				if(!applicationBaseFound)
				{
					// This returns before any folder is checked or created.
					return false;
				}
  
			// Sprawdza istnienie folderu roboczego aplikacji:
			if(!Directory.Exists(foundRegisteredApp.RootFolder))
			{
				// Missing folders are created, including any missing parents. A failure is
				// reported without a prompt and does not stop the second folder from being tried.
				// An empty path fails here as well.
				try
				{
					Directory.CreateDirectory(foundRegisteredApp.RootFolder);
				}
				catch(Exception ex)
				{
					isOk=false;
					ExceptionHandler.Handle(ex,true);
				}
			}

			// Sprawdza istnienie folderu danych użytkowników:
			if(!Directory.Exists(foundRegisteredApp.UsersDataFolder))
			{
				try
				{
					Directory.CreateDirectory(foundRegisteredApp.UsersDataFolder);
				}
				catch(Exception ex)
				{
					isOk=false;
					ExceptionHandler.Handle(ex,true);
				}
			}

			return isOk;
		}

		/// <summary>
		/// Pobiera listę dostępnych dla CAMELOT8 aplikacji.
		/// </summary>
		/// <value></value><returns>Lista dostępnych dla CAMELOT8 aplikacji.</returns>
		public static Collection<CamelotApplication> AvaliableApplications
		{
			get { return CamelotApplications.avaliableApplications; }
		}

		/// <summary>
		/// Pobiera listę zarejestrowanych aplikacji CAMELOT8.
		/// </summary>
		/// <value></value><returns>Lista zarejestrowanych aplikacji CAMELOT8.</returns>
		public static Collection<CamelotApplication> RegisteredApplications
		{
			get { return CamelotApplications.registeredApplications; }
		}

		/// <summary>
		/// Pobiera lub ustawia ścieżkę folderu przechowującego listę zarejestrowanych aplikacji CAMELOT8.
		/// </summary>
		/// <value></value><returns>Ścieżka folderu przechowującego listę zarejestrowanych aplikacji CAMELOT8.</returns>
		public static string StorageFolder
		{
			get { return CamelotApplications.storageFolder; }
			set 
			{ 
				// Null or empty resets the path to the startup folder. A folder that does not
				// exist is rejected rather than created. Existing applications keep their absolute
				// RootFolder and UsersDataFolder, so changing this value does not move them.
				if(String.IsNullOrEmpty(value))
				{
					CamelotApplications.storageFolder=IOCommon.AddBs(Application.StartupPath);
				}
				else
				{
					if(!Directory.Exists(value))
					{
						throw new ArgumentException("StorageFolder");
					}

					CamelotApplications.storageFolder=IOCommon.AddBs(value.Trim());
				}
			}
		}
	}
}
