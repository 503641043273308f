using System;
using Bralerio.PelvaFen.Clients;

namespace Bralerio.PelvaFen.Contacts
{
    /// <summary>
    /// Identyfikator i skrót kontaktu z tabeli contacts; serie odczytów jak w ClientInfo.
    /// </summary>
    public class ContactInfo
    {
        private Guid id;
        private string skrot;

        public static void BeginSerialQuery()
        {
            ClientInfo.BeginSerialQuery();
        }

        public static void EndSerialQuery()
        {
            ClientInfo.EndSerialQuery();
        }

        /// <summary>
        /// Odczytuje kontakt o wskazanym identyfikatorze; false, gdy go nie ma.
        /// </summary>
        public static bool GetContactInfo(out ContactInfo pInfo, string pId)
        {
            Guid id;
            string skrot = ClientInfo.ReadShortName("contacts", pId, out id);
            pInfo = skrot == null ? null : new ContactInfo { id = id, skrot = skrot };
            return pInfo != null;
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
