/*
 * Delegate type for handlers that take an AddContactEventArgs and return nothing.
 */
namespace Bralerio.PelvaFen.Contacts
{
    public delegate void AddContactEventHandler(AddContactEventArgs e);
}
