/*
 * Three named choices, Adres, Nazwa and Skrot, numbered zero to two.
 */
namespace Bralerio.PelvaFen.Clients
{
    public enum CeleSzukania
    {
        Adres,
        Nazwa,
        Skrot
    }
}
