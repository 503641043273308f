using System;
using System.Data.SqlClient;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Identyfikator i skrót klienta z tabeli clients. Seria odczytów (BeginSerialQuery ...
    /// EndSerialQuery) korzysta z jednego, własnego połączenia.
    /// </summary>
    public class ClientInfo
    {
        private static DataMainpulator serial;
        private Guid id;
        private string skrot;

        private ClientInfo(Guid pId, string pSkrot)
        {
            this.id = pId;
            this.skrot = pSkrot;
        }

        public static void BeginSerialQuery()
        {
            EndSerialQuery();
            serial = new DataMainpulator();
        }

        public static void EndSerialQuery()
        {
            if (serial != null)
                serial.Dispose();
            serial = null;
        }

        /// <summary>
        /// Odczytuje klienta o wskazanym identyfikatorze; false, gdy go nie ma.
        /// </summary>
        public static bool GetClientInfo(out ClientInfo pInfo, string pId)
        {
            Guid id;
            string skrot = ReadShortName("clients", pId, out id);
            pInfo = skrot == null ? null : new ClientInfo(id, skrot);
            return pInfo != null;
        }

        /// <summary>
        /// Skrót (kolumna skrot) wiersza tabeli o wskazanym identyfikatorze lub null, gdy go nie ma.
        /// </summary>
        internal static string ReadShortName(string pTable, string pId, out Guid pGuid)
        {
            if (!Guid.TryParse((pId ?? string.Empty).Trim(), out pGuid))
                return null;

            DataMainpulator dm = serial ?? new DataMainpulator();
            try
            {
                using (SqlCommand command = new SqlCommand("select skrot from " + pTable + " where id = @id", dm.Connection))
                {
                    command.Parameters.AddWithValue("@id", pId);
                    object skrot = command.ExecuteScalar();
                    return skrot == null ? null : Convert.ToString(skrot).Trim();
                }
            }
            finally
            {
                if (dm != serial)
                    dm.Dispose();
            }
        }

        public override string ToString()
        {
            return this.skrot;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }
}
