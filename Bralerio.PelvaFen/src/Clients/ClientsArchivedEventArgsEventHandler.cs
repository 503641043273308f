namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Delegata delegaty do eventu archiwizacji klientów
    /// </summary>
    /// <param name="e">Argumenty eventu</param>
    public delegate void ClientsArchivedEventArgsEventHandler(ClientsArchivedEventArgs e);
}
