namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Delegata obsługi eventu ClientsDeleted
    /// </summary>
    /// <param name="e">Argumenty eventu</param>
    public delegate void ClientsDeletedEvantArgsEventHandler(ClientsDeletedEvantArgs e);
}
