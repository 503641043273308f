using System;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Identyfikator klienta, którego dotyczy zdarzenie.
    /// </summary>
    public class ClientModifiedEventArgs : EventArgs
    {
        private Guid id;

        public ClientModifiedEventArgs(Guid pId)
        {
            this.id = pId;
        }

        public Guid Id
        {
            get { return this.id; }
        }
    }
}
