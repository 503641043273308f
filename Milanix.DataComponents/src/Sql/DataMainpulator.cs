using System.Data;
using System.Data.SqlClient;
using Milanix.DataComponents.Sql.Connections;
using System;

namespace Milanix.DataComponents.Sql
{
    /// <summary>
    ///  Implementuje procedury służące do pobierania danych z źródła danych.
    /// </summary>
    public class DataMainpulator : IDisposable
    {
        private SqlConnection connection;
        private string connectionString;

        /// <summary>
        ///  Inicjalizuje instancję klasy DataMainpulator.
        /// </summary>
        public DataMainpulator()
        {
            // The getter throws on its own when the value is unset or empty, so this null test is
            // only reached with a value already present.
            if(DataComponentsSettings.DefaultConnectionString == null)
                throw new InvalidOperationException("DefaultConnectionString");

            this.connectionString = DataComponentsSettings.DefaultConnectionString;
        }

        /// <summary>
        ///  Inicjalizuje instancję klasy DataMainpulator.
        /// </summary>
        /// <param name="pConnectionString">Ciąg określający źródło danych.</param>
        public DataMainpulator(string pConnectionString)
        {
            if(String.IsNullOrEmpty(pConnectionString))
                throw new ArgumentNullException("pConnectionString");

            this.connectionString = pConnectionString;
        }

        /// <summary>
        ///  Wykonuje polecenie SQL przeznaczone dla źródła danych i zwraca liczbę rekordów.
        /// </summary>
        /// <param name="pCommand">Instrukcja na podstawie której utworzony jest rekord w źródle danych.</param>
        /// <returns>
        ///  Liczba rekordów (wierszy) przetworzonych przez polecenie.
        /// </returns>
        public int ExecuteNonQuery(string pCommand)
        {
            try
            {
                return this.ExecuteNonQuery(pCommand, this.Connection);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  Wykonuje polecenie SQL w ramach określonego połączenia i zwraca liczbę rekordów.
        /// </summary>
        /// <param name="pCommand">Instrukcja na podstawie której utworzony jest rekord w źródle danych.</param>
        /// <param name="pConnection">Połączenie, na którego podstawie wyznaczane jest źródło danych.</param>
        /// <returns>
        /// Liczba rekordów (wierszy) przetworzonych przez polecenie.
        /// </returns>
        public int ExecuteNonQuery(string pCommand, SqlConnection pConnection)
        {
            if (String.IsNullOrEmpty(pCommand))
                throw new ArgumentException("pCommand");

            if (pConnection == null)
                throw new ArgumentNullException("pConnection");

            // Only the command is disposed; the connection belongs to the caller or to this
            // manipulator.
            using (SqlCommand command = new SqlCommand(pCommand, pConnection))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        ///  Udostępnia strumień rekordów obrazujący wynik wykonanego polecenia SQL.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <returns>
        /// Strumień rekordów.
        /// </returns>
        public SqlDataReader ExecuteReader(string pCommand)
        {
            try
            {
                return this.ExecuteReader(pCommand, this.Connection, 
                                          CommandBehavior.Default);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Udostępnia strumień rekordów obrazujący wynik wykonanego polecenia SQL.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <param name="pCommandBehavior">Określa sposób przetwarzania strumienia rekordów.</param>
        /// <returns>Strumień rekordów.</returns>
        public SqlDataReader ExecuteReader(string pCommand, 
                                           CommandBehavior pCommandBehavior)
        {
            try
            {
                return this.ExecuteReader(pCommand, this.Connection, pCommandBehavior);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Udostępnia strumień rekordów obrazujący wynik wykonanego polecenia SQL.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <param name="pConnection">Połączenie, na którego podstawie wyznaczane jest źródło danych.</param>
        /// <returns>Strumień rekordów.</returns>
        public SqlDataReader ExecuteReader(string pCommand, SqlConnection pConnection)
        {
            return this.ExecuteReader(pCommand, pConnection, CommandBehavior.Default);
        }

        /// <summary>
        /// Udostępnia strumień rekordów obrazujący wynik wykonanego polecenia SQL.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <param name="pConnection">Połączenie, na którego podstawie wyznaczane jest źródło danych.</param>
        /// <param name="pCommandBehavior">Określa sposób przetwarzania strumienia rekordów.</param>
        /// <returns>Strumień rekordów.</returns>
        public SqlDataReader ExecuteReader(string pCommand, SqlConnection pConnection, 
                                           CommandBehavior pCommandBehavior)
        {
            if(String.IsNullOrEmpty(pCommand))
                throw new ArgumentException("pCommand");

            if(pConnection == null)
                throw new ArgumentNullException("pConnection");

            // Disposing the command does not close the returned reader, so the reader stays usable
            // until the connection is closed.
            using (SqlCommand command = new SqlCommand(pCommand, pConnection))
            {
                try
                {
                    // With CommandBehavior.CloseConnection, closing the reader also closes this
                    // manipulator's shared connection.
                    return command.ExecuteReader(pCommandBehavior);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Wykonuje określone polecenie SQL i zwraca rekord obrazujący wynik wstępnej analizy polecenia.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <returns>Wynik analizy polecenia, operator rzutujący na odpowiedni obiekt Visual Basic albo null.</returns>
        public object ExecuteScalar(string pCommand)
        {
            try
            {
                return this.ExecuteScalar(pCommand, this.Connection);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wykonuje określone polecenie SQL i zwraca rekord obrazujący wynik wstępnej analizy polecenia.
        /// </summary>
        /// <param name="pCommand">Rekord SQL określający polecenie.</param>
        /// <param name="pConnection">Połączenie, na którego podstawie wyznaczane jest źródło danych.</param>
        /// <returns>Wynik analizy polecenia, operator rzutujący na odpowiedni obiekt Visual Basic albo null.</returns>
        public object ExecuteScalar(string pCommand, SqlConnection pConnection)
        {
            if (String.IsNullOrEmpty(pCommand))
                throw new ArgumentException("pCommand");

            if (pConnection == null)
                throw new ArgumentNullException("pConnection");

            // Returns null for an empty result set and DBNull.Value when the first column is NULL.
            using (SqlCommand command = new SqlCommand(pCommand, pConnection))
            {
                try
                {
                    return command.ExecuteScalar();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Udostępnia interfejs umożliwiający zwalnianie obiektu przez jawne wywołanie metody Dispose.
        /// </summary>
        public void Dispose()
        {
            // Safe to call more than once; a connection that was never opened is skipped.
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
            }                
        }

        /// <summary>
        ///  pobiera powiązane połączenie
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    // Opened lazily on first use, so a manipulator that runs no command never
                    // touches the server.
                    connection = ConnectionsPool.Open(connectionString);
                }
                else 
                {
                    // A connection that was closed, for example by a reader using CloseConnection,
                    // is reopened on the next access.
                    if (connection.State != System.Data.ConnectionState.Open)
                        connection.Open();
                }

                return connection;
            }
        }
    }
}
