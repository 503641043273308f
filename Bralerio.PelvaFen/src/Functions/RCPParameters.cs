/*
 * Holds the options for one RCP request: an aggregation flag, client and contact ids, a month and
 * a phone number. Both full constructors assign through the property setters, so whichever
 * overload builds the object, the month is cut to its first day and the phone number is trimmed.
 */
using System;
using Milanix.CommonComponents;

namespace Bralerio.PelvaFen.Functions
{
    public class RCPParameters
    {
        private bool agregated = true;
        private Guid clientId = Guid.Empty;
        private Guid contactId = Guid.Empty;
        private DateTime month = DateTimeManipulator.Empty;
        private string phoneNo = String.Empty;

        /// <summary>
        /// Leaves every field at its initializer, so Agregated starts true, both Guids are empty
        /// and PhoneNo is an empty string.
        /// </summary>
        public RCPParameters() { }

        public RCPParameters(bool pAgregated, Guid pClientId, DateTime pMonth, string pPhoneNo)
        {
            if (pPhoneNo == null) throw new ArgumentNullException("pPhoneNo");

            this.Agregated = pAgregated;
            this.ClientId = pClientId;
            this.Month = pMonth;
            this.PhoneNo = pPhoneNo;
        }

        /// <summary>
        /// Takes the client id as text; an unparseable string does not throw but leaves ClientId as
        /// Guid.Empty.
        /// </summary>
        public RCPParameters(bool pAgregated, string pClientId, DateTime pMonth, string pPhoneNo)
        {
            if (pClientId == null) throw new ArgumentNullException("pClientId");
            if (pPhoneNo == null) throw new ArgumentNullException("pPhoneNo");

            this.Agregated = pAgregated;
            this._ClientId = pClientId;
            this.Month = pMonth;
            this.PhoneNo = pPhoneNo;
        }

        public bool Agregated
        {
            get { return agregated; }
            set { agregated = value; }
        }

        public Guid ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }

        public Guid ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        /// <summary>
        /// Write-only: trims the text and parses it as a Guid; null, empty or malformed input such
        /// as "abc" sets Guid.Empty instead of raising.
        /// </summary>
        public string _ClientId
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    try
                    {
                        this.clientId = new Guid(value.Trim());
                    }
                    catch
                    {
                        this.clientId = Guid.Empty;
                    }
                }
                else
                    this.clientId = Guid.Empty;
            }
        }

        public DateTime Month
        {
            get { return month; }
            // Drops day and time, so day 17 at 14:25 becomes day 1 at 00:00 of the same year and
            // month, with DateTimeKind.Unspecified.
            set { month = new DateTime(value.Year, value.Month, 1, 0, 0, 0, 0); }
        }

        public string PhoneNo
        {
            get { return phoneNo; }
            set
            {
                // Null becomes an empty string, so the getter never returns null.
                if (value != null)
                    phoneNo = value.Trim();
                else
                    phoneNo = String.Empty;
            }
        }
    }
}
