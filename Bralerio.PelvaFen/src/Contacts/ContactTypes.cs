/*
 * Contact, PhoneLink and Default take the implicit values zero, one and two.
 */
namespace Bralerio.PelvaFen.Contacts
{
    public enum ContactTypes
    {
        Contact,
        PhoneLink,
        Default
    }
}
