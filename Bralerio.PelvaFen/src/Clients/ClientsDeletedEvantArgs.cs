using System;
using System.Collections.ObjectModel;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Identyfikatory klientów, których dotyczy zdarzenie.
    /// </summary>
    public class ClientsDeletedEvantArgs : EventArgs
    {
        private Collection<Guid> ids;

        public ClientsDeletedEvantArgs(Collection<Guid> pIds)
        {
            this.ids = pIds;
        }

        public Collection<Guid> Ids
        {
            get { return this.ids; }
        }
    }
}
