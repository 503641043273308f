/*
 * Delegate type for handlers that take a ClientAddedEventArgs and return nothing.
 */
namespace Bralerio.PelvaFen.Clients
{
    public delegate void ClientAddedEventArgsEventHandler(ClientAddedEventArgs e);
}
