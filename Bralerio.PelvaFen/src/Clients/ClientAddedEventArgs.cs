using System;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Identyfikator klienta, którego dotyczy zdarzenie.
    /// </summary>
    public class ClientAddedEventArgs : EventArgs
    {
        private Guid id;

        public ClientAddedEventArgs(Guid pId)
        {
            this.id = pId;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }
}
