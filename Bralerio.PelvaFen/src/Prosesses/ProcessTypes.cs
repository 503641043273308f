/*
 * Four process kinds; Wdrożenie is zero and so the default value.
 */
namespace Bralerio.PelvaFen.Prosesses
{
    public enum ProcessTypes
    {
        Wdrożenie,
        Pokaz,
        Niesprecyzowany,
        Delegacja
    }
}
