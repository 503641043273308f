namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Delegata EventHandlera dla argumentow eventu modyfikacji klienta
    /// </summary>
    /// <param name="e">Argumenty eventu</param>
    public delegate void ClientModifiedEventArgsEventHandler(ClientModifiedEventArgs e);
}
