using System;
using System.Data.SqlClient;

namespace Milanix.DataComponents.Sql.Connections
{
	/// <summary>
	/// Dane zdarzenia związanego z operacją otwarcia połączenia ze źródłem danych.
	/// 
	/// <para>Jeżeli właściwość <seealso cref="Retry"/> posiada wartość <c>true</c> operacja otwarcia połączenia powinna zostać powtórzona.</para>
	/// </summary>
	public class ConnectionFailedEventArgs
	{
		/// <summary>
		/// Ciąg znaków łączący z serwerem.
		/// </summary>
		private string connectionString = string.Empty;
		/// <summary>
		/// <see cref="SqlException"/> wykryty podczas próby otwarcia połączenia.
		/// </summary>
		private SqlException exception = null;
		/// <summary>
		/// Czy otwarcie połączenia powinno zostać powtórzone.
		/// </summary>
		private bool retry = false;


		/// <summary>
		/// Tworzy obiekt będący danymi zdarzenia związanego z operacją otwarcia połączenia ze źródłem danych.
		/// </summary>
		/// <param name="pException"><see cref="SqlException"/> wykryty podczas próby otwarcia połączenia.</param>
		/// <param name="pConnectionString">Ciąg znaków łączący z serwerem.</param>
		public ConnectionFailedEventArgs(SqlException pException, string pConnectionString)
		{
			// A failure report always carries both the exception and the connection string, so
			// handlers need not check either for null or empty.
			if (pException == null)
				throw new ArgumentNullException("pException", "Błędny argument metody.");

			if (string.IsNullOrEmpty(pConnectionString))
				throw new ArgumentException("Błędny argument metody.", "pConnectionString");


			this.exception = pException;

			this.connectionString = pConnectionString;
		}


		/// <summary>
		/// Ciąg znaków łączący z serwerem.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this.connectionString;
			}
		}

		/// <summary>
		/// <see cref="SqlException"/> wykryty podczas próby otwarcia połączenia.
		/// </summary>
		public SqlException Exception
		{
			get
			{
				return this.exception;
			}
		}

		/// <summary>
		/// Czy otwarcie połączenia powinno zostać powtórzone.
		/// </summary>
		public bool Retry
		{
			get
			{
				return this.retry;
			}
			// Left false, the failure is rethrown; a handler sets it to true to have Open dispose
			// the failed connection and try again with the same string.
			set
			{
				this.retry = value;
			}
		}
	}
}
