/*
 * Four named choices with implicit values zero to three; the first is the default.
 */
namespace Bralerio.PelvaFen
{
    public enum Sealsmens
    { 
        Bralerio,
        Inne,
        Technoprogress,
        Sputnik
    }
}
