using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Milanix.CommonComponents;

namespace Milanix.DataComponents.Sql.Connections
{
	/// <summary>
	/// Szablon metody, która ma być wykorzystana jako zdarzenie wystąpienia błędu operacji otwarcia połączenia ze źródłem danych.
	/// </summary>
	/// <param name="e">Dane zdarzenia związanego z operacją otwarcia połączenia ze źródłem danych.</param>
	public delegate void ConnectionFailedEventHandler(ConnectionFailedEventArgs e);


	/// <summary>
	/// Szablon metody, która ma być wykorzystana jako zdarzenie występujące w przypadku pomyślnego otwarcia połączenia ze źródłem danych.
	/// </summary>
	public delegate void ConnectionSucceededEventHandler();
	
	
	/// <summary>
	/// Szablon metody, która ma być wykorzystana jako zdarzenie występujące w przypadku zmiany w kolekcji otwartych połączeń ze źródłem danych.
	/// 
	/// <para>Przez zmianę w kolekcji połączeń rozumie się dodanie, usunięcie lub zmianę stanu połączenia.</para>
	/// </summary>
	public delegate void ConnectionsListChangedEventHandler();
	
	
	/// <summary>
	/// Pula otwartych połączeń ze źródłami danych.
	/// </summary>
	public class ConnectionsPool
	{
		/// <summary>
		/// Kolekcja referencji do otwartych połączeń ze źródłem danych.
		/// </summary>
		private static SqlConnectionCollection connectionsCollection;
		/// <summary>
		/// Zdarzenie pojawiające się w sytuacji, gdy operacja otwarcia połączenia ze źródłem danych zakończy się niepowodzeniem.
		/// </summary>
		public static event ConnectionFailedEventHandler ConnectionFailed;
		/// <summary>
		/// Zdarzenie pojawiające się w sytuacji, gdy operacja otwarcia połączenia ze źródłem danych zakończy się powodzeniem.
		/// </summary>
		public static event ConnectionSucceededEventHandler ConnectionSucceeded;
		/// <summary>
		/// Zdarzenie pojawiające się w sytuacji kiedy jakiekolwiek połączenie ze źródłem danych zostanie otwarte, zamknięte, odłączone lub nawiązane.
		/// </summary>
		public static event ConnectionsListChangedEventHandler ConnectionsListChanged;


		/// <summary>
		/// Inicjuje kolekcję zarejestrowanych aktywnych połączeń ze źródłem danych.
		/// </summary>
		static ConnectionsPool()
		{
			// The collection is built once per process; every connection opened anywhere in the
			// application ends up in this one static list.
			ConnectionsPool.connectionsCollection = new SqlConnectionCollection();

			// Forwards collection changes to the public static event, so subscribers hear about
			// adds and removals without access to the collection itself.
			ConnectionsPool.connectionsCollection.ConnectionsListChanged += delegate
			{
				if (ConnectionsPool.ConnectionsListChanged != null)
					ConnectionsPool.ConnectionsListChanged();
			};
		}


		/// <summary>
		/// Dodaje otwarte połączenie do kolekcji.
		/// </summary>
		/// <param name="pConnection">Obiekt połączenia ze źródłem danych.</param>
		public static void Add(SqlConnection pConnection)
		{
			if (pConnection == null)
				throw new ArgumentNullException("pConnection", "Błędny argument metody.");


			ConnectionsPool.connectionsCollection.Add(pConnection);

			
			// Removal is tied to Dispose, not Close, so a closed but undisposed connection stays
			// registered and is still counted by Count.
			pConnection.Disposed += delegate
			{
				ConnectionsPool.connectionsCollection.Remove(pConnection);
			};
		}
		
		
		/// <summary>
		/// Otwiera połączenie z domyślnego źródła danych.
		/// 
		/// <para>Zwracane połączenie jest automatycznie dodawane do kolekcji <seealso cref="ConnectionsPool"/>.</para>
		/// </summary>
		/// <returns>Otwarte połączenie ze źródłem danych.</returns>
		/// <exception cref="SqlException">Operacja nie powiodła się.</exception>
		public static SqlConnection Open()
		{
			return Open(DataComponentsSettings.DefaultConnectionString);
		}
		
		/// <summary>
		/// Otwiera połączenie z określonego źródła danych.
		/// 
		/// <para>Zwracane połączenie jest automatycznie dodawane do kolekcji <seealso cref="ConnectionsPool"/>.</para>
		/// </summary>
		/// <param name="pConnectionString">Ciąg znaków nawiązania połączenia ze źródłem danych.</param>
		/// <returns>Otwarte połączenie ze źródłem danych.</returns>
		/// <exception cref="ArgumentException">Błędne argumentu metody.</exception>
		/// <exception cref="SqlException">Operacja nie powiodła się.</exception>
		public static SqlConnection Open(string pConnectionString)
		{
			// Null or empty throws ArgumentNullException in both cases, although the doc comment
			// lists ArgumentException.
			if (string.IsNullOrEmpty(pConnectionString))
				throw new ArgumentNullException("pConnectionString", "Błędny argument metody.");


			SqlConnection connection = new SqlConnection(pConnectionString);


			try
			{
				// Only a SqlException raises ConnectionFailed below; any other exception from Open
				// disposes the connection and propagates.
				connection.Open();


				// The connection is registered only after Open succeeds, so failed attempts never
				// appear in the pool.
				ConnectionsPool.Add(connection);


				if (ConnectionsPool.ConnectionSucceeded != null)
					ConnectionsPool.ConnectionSucceeded();
			}
			catch (SqlException ex)
			{
				if (ConnectionsPool.ConnectionFailed != null)
				{
					ConnectionFailedEventArgs args = new ConnectionFailedEventArgs(ex, pConnectionString);

					ConnectionsPool.ConnectionFailed(args);

					// Each retry is a recursive call with no limit, so a handler that always sets
					// Retry deepens the stack on every failure until an attempt succeeds.
					if (args.Retry)
					{
						connection.Dispose();
						connection = null;

						// The nested call registers its own connection and raises its own events,
						// so one successful retry raises ConnectionSucceeded exactly once.
						connection = ConnectionsPool.Open(pConnectionString);
					}
					else
					{
						connection.Dispose();
						connection = null;

						// The original SqlException is rethrown with its stack intact after the
						// failed connection is disposed.
						throw;
					}
				}
				else
				{
					// With no ConnectionFailed subscribers there is no retry: the connection is
					// disposed and the exception rethrown.
					connection.Dispose();
					connection = null;

					throw;
				}
			}
			catch
			{
				connection.Dispose();

				throw;
			}


			return connection;
		}
		
		/// <summary>
		/// Próbuje otworzyć połączenie do domyślnego źródła danych i informuje o wyniku operacji w wartości zwróconej przez metodę.
		/// 
		/// <para>Metoda nigdy nie rzuca wyjątków, jeśli w trakcie operacji otwierania połączenia rzucony zostanie wyjątek to zostanie obsłużony w odpowiedni dla niego sposób, a wartość zwrócona przez metodę będzie informować o niepowodzeniu prób otwarcia połączenia.</para>
		/// </summary>
		/// <param name="pConnection">Zmienna, do której ma zostać przypisana referencja do otwartego połączenia ze źródłem danych.</param>
		/// <returns>Informuje o wyniku wykonania operacji. <c>true</c> oznacza powodzenie operacji, <c>false</c> porażkę operacji otwierania połączenia.</returns>
		public static bool TryOpen(out SqlConnection pConnection)
		{
			return TryOpen(out pConnection, DataComponentsSettings.DefaultConnectionString);
		}
		
		/// <summary>
		/// Próbuje otworzyć połączenie do określonego źródła danych i informuje o wyniku operacji w wartości zwróconej przez metodę.
		/// 
		/// <para>Metoda nigdy nie rzuca wyjątków, jeśli w trakcie operacji otwierania połączenia rzucony zostanie wyjątek to zostanie obsłużony w odpowiedni dla niego sposób, a wartość zwrócona przez metodę będzie informować o niepowodzeniu prób otwarcia połączenia.</para>
		/// </summary>
		/// <param name="pConnection">Zmienna, do której ma zostać przypisana referencja do otwartego połączenia ze źródłem danych.</param>
		/// <param name="pConnectionString">Ciąg znaków nawiązania połączenia ze źródłem danych.</param>
		/// <returns>Informuje o wyniku wykonania operacji. <c>true</c> oznacza powodzenie operacji, <c>false</c> porażkę operacji otwierania połączenia.</returns>
		public static bool TryOpen(out SqlConnection pConnection, string pConnectionString)
		{
			try
			{
				pConnection = ConnectionsPool.Open(pConnectionString);

				return true;
			}
			catch (Exception ex)
			{
				pConnection = null;

				// Random Guid keys keep these Data entries from colliding with keys already on the
				// exception, so Add never throws for a duplicate key.
				ex.Data.Add(Guid.NewGuid(), "Nie można otworzyć połączenia ze źródłem danych.");
				// The connection string is passed through HideSecuritySensitiveInfo before being
				// attached, so what reaches the handler is the filtered text.
				ex.Data.Add(Guid.NewGuid(), ConnectionSetting.HideSecuritySensitiveInfo(pConnectionString));

				// Every exception type is caught, including argument errors, so TryOpen reports
				// them through the handler and returns false instead of throwing.
				ExceptionHandler.Handle(ex, true);

				return false;
			}
		}


		/// <summary>
		/// Liczba zarejestrowanych połączeń ze źródłami danych (otwartych i zamkniętych).
		/// </summary>
		public static int Count
		{
			get
			{
				return ConnectionsPool.connectionsCollection.Count;
			}
		}
		
		/// <summary>
		/// Liczba zarejestrowanych otwartych połączeń ze źródłami danych.
		/// </summary>
		public static int OpenedCount
		{
			get
			{
				int count = 0;


				// Closed or broken connections stay in the collection until disposed, so this can
				// be lower than Count; null entries are skipped.
				foreach (SqlConnection connection in ConnectionsPool.connectionsCollection)
					if (connection != null && connection.State == ConnectionState.Open)
						count++;


				return count;
			}
		}
	}
}
