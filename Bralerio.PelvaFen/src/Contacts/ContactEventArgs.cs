using System;

namespace Bralerio.PelvaFen.Contacts
{
    /// <summary>
    /// Dodanie kontaktu: identyfikator nowego kontaktu.
    /// </summary>
    public class AddContactEventArgs : EventArgs
    {
        private Guid id;

        public AddContactEventArgs(Guid pId)
        {
            this.id = pId;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }

    /// <summary>
    /// Zmiana kontaktu: identyfikator zmienionego kontaktu.
    /// </summary>
    public class ModifyContactEventArgs : EventArgs
    {
        private Guid id;

        public ModifyContactEventArgs(Guid pId)
        {
            this.id = pId;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }

    /// <summary>
    /// Usunięcie kontaktu: identyfikator usuniętego kontaktu.
    /// </summary>
    public class DeleteContactEventArgs : EventArgs
    {
        private Guid id;

        public DeleteContactEventArgs(Guid pId)
        {
            this.id = pId;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }
}
