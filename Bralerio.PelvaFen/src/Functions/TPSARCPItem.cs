/*
 * Represents one RCP record with a fixed, non-empty id, plus a client, contact, timestamp and
 * phone number that can change afterwards. The two constructors differ only in whether the client
 * and contact ids arrive as Guids or as text. The text forms go through the write-only _ClientId
 * and _ContactId setters, which turn bad input into Guid.Empty. The class has no access modifier,
 * so it is internal to its assembly.
 */
using System;


namespace Bralerio.PelvaFen.Functions
{
    class TPSARCPItem
    {
        private Guid id = Guid.Empty;
        private Guid clientId = Guid.Empty;
        private Guid contactId = Guid.Empty;
        private DateTime dateAndTime = Milanix.CommonComponents.DateTimeManipulator.Empty;
        private string phoneNo = String.Empty;

        public TPSARCPItem(Guid pId, Guid pClientId, Guid pContactId, DateTime pDateAndTime, string pPhoneNo)
        {
            // Id has no setter, so the value checked here is the one the item keeps for its whole
            // life.
            if (pId == Guid.Empty) throw new ArgumentException("pId");
            if (pPhoneNo == null) throw new ArgumentNullException("pPhoneNo");
            id = pId;
            ClientId = pClientId;
            ContactId = pContactId;
            DateAndTime = pDateAndTime;
            PhoneNo = pPhoneNo;
        }

        public TPSARCPItem(Guid pId, string pClientId, string pContactId, DateTime pDateAndTime, string pPhoneNo)
        {
            if (pId == Guid.Empty) throw new ArgumentException("pId");
            // Only the client text is null-checked; a null contact text is accepted, and the
            // _ContactId setter maps it to Guid.Empty.
            if (pClientId == null) throw new ArgumentNullException("pClientId");
            if (pPhoneNo == null) throw new ArgumentNullException("pPhoneNo");
            id = pId;
            _ClientId = pClientId;
            _ContactId = pContactId;
            DateAndTime = pDateAndTime;
            PhoneNo = pPhoneNo;
        }

        public  Guid Id
        {
            get { return id; }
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

        public string _ClientId
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    try
                    {
                        // Trimming lets padded text with surrounding spaces parse; a format
                        // failure is caught and leaves the client id empty.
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

        public string _ContactId
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    try
                    {
                        // Same parse rule as _ClientId, applied to the contact id.
                        this.contactId = new Guid(value.Trim());
                    }
                    catch
                    {
                        this.contactId = Guid.Empty;
                    }
                }
                else
                    this.contactId = Guid.Empty;
            }
        }

        public string PhoneNo
        {
            get { return phoneNo; }
            set
            {
                if (value != null)
                    phoneNo = value.Trim();
                else
                    phoneNo = String.Empty;
            }
        }

        public DateTime DateAndTime
        {
            get { return dateAndTime; }
            // Stored as given, without the first-of-month truncation that RCPParameters.Month
            // applies.
            set { dateAndTime = value; }
        }
    }
}
