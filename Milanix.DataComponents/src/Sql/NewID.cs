/*
 * Computes a table's next numeric ID. It reads MAX(ID) from K_ plus the upper-cased name, adds
 * one, and stores the result in the matching K_IDENT row, inserting that row if it is missing. Any
 * error goes to ExceptionHandler, and the method then returns -1.
 */
using System.Data.SqlClient;
using Milanix.CommonComponents;

namespace Milanix.DataComponents.Sql
{
    public sealed class NewID
    {
        /// <summary>
        ///  Zwraca odpowiedni, n+1 numer ID dla określonej tabeli w źródle danych.
        /// </summary>
        /// <param name="pTable">Docelowa tabela w źródle danych.</param>
        /// <param name="pConnectionString"></param>
        public static double NewId(string pTable, string pConnectionString)
        {
            if (string.IsNullOrEmpty(pTable))
                throw new System.ArgumentException("pTable");

            // Example: " orders " becomes "ORDERS", so the query reads [K_ORDERS] and matches
            // 'ORDERS' in K_IDENT.
            pTable = pTable.ToUpper().Trim();

            // Doubling ] keeps the name inside the bracketed identifier. Doubling ' keeps it
            // inside the string literals below.
            string tableName = "[K_" + pTable.Replace("]", "]]") + "]";
            string tableValue = pTable.Replace("'", "''");

            double result;
            double id = -1;
            DataMainpulator manipulator;

            // Created outside the try block. A null or empty connection string therefore throws to
            // the caller instead of reaching the handler.
            manipulator = new DataMainpulator(pConnectionString);

            try
            {
                object maxId = manipulator.ExecuteScalar("SELECT MAX(ID) FROM " + tableName);
                int lastId = 0;

                if (maxId != null)
                {
                    // On an empty table MAX gives DBNull, whose text does not parse, so lastId
                    // stays 0 and the first ID is 1. A maximum of 41 gives 42.
                    int.TryParse(maxId.ToString(), out lastId);
                    result = lastId + 1;

                    if (manipulator.ExecuteScalar(
                        "SELECT * FROM K_IDENT WHERE LTRIM(RTRIM(UPPER(DATABAZA))) = '" + tableValue + "'") == null)
                    {
                        manipulator.ExecuteNonQuery(
                            "INSERT INTO K_IDENT (ID,DATABAZA) VALUES (" + result.ToString().Trim() + ",'" + tableValue + "')");
                        id = result;
                    }
                    else
                    {
                        manipulator.ExecuteNonQuery(
                            "UPDATE K_IDENT SET ID = " + result.ToString().Trim() + 
                            " WHERE LTRIM(RTRIM(UPPER(DATABAZA))) = '" + tableValue + "'");
                        id = result;
                    }
                }
                else
                {
                    throw new System.Exception("Błedna struktura pola ID tabeli " + pTable + ".");
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.Handle(e);
            }
            finally
            {
                manipulator.Dispose();
            }

            return id;
        }
    }
}
