/*
 * Three choices, rozliczone, nierozliczone and wszystkie, numbered zero to two in order.
 */
namespace Bralerio.PelvaFen
{
    public enum delegacje
    {
        rozliczone,
        nierozliczone,
        wszystkie
    }
}
