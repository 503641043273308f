/*
 * Lists the database names on a server. It opens a DataMainpulator on the given connection string,
 * runs sp_databases and collects the first column of each row, trimmed. A failure is tagged with
 * context and handed to ExceptionHandler instead of being thrown here.
 */
using System.Collections.ObjectModel;
using Milanix.CommonComponents;
using Milanix.DataComponents.Sql;
using Milanix.DataComponents.Sql.Connections;
using System;

namespace Milanix.DataComponents.Sql
{
    /// <summary>
    /// Udostępnia zestaw funkcji przydatnych podczas definiowania ustawień połączenia ze źródłem danych.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Udostępnia listę nazw wszystkich baz danych znajdujących się w źródle danych.
        /// </summary>
        /// <param name="pConnectionString">Ciąg połączenia ze źródłem danych.</param>
        public static Collection<string> EnumerateServerDatabases(string pConnectionString)
        {
            if (String.IsNullOrEmpty(pConnectionString))
                throw new ArgumentNullException("pConnectionString", "Błędny string połączenia ze źródłem danych.");

            Collection<string> result;

            result = new Collection<string>();

            using (DataMainpulator manipulator = new DataMainpulator(pConnectionString))
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = manipulator.ExecuteReader("sp_databases");

                    if (reader.HasRows)
                    {
                        while(reader.Read())
                        {
                            // A first column that is not a string makes this cast throw, which
                            // lands in the catch below.
                            result.Add(((string) reader[0]).Trim());
                        } 
                    }
                }
                catch (Exception e)
                {
                    // Each entry gets a fresh Guid key so it cannot clash with keys already in
                    // e.Data. The connection string is added with its password masked.
                    e.Data.Add(Guid.NewGuid(), 
                               "Nie można utworzyć listy nazw baz danych w źródle.");
                    e.Data.Add(Guid.NewGuid(), 
                               ConnectionSetting.HideSecuritySensitiveInfo(pConnectionString));

                    ExceptionHandler.Handle(e, true);
                }
            }

            // If the handler returns, this is whatever was read before the failure, possibly
            // nothing.
            return result;
        }
    }
}
