/*
 * Five process states; Planowany is zero and so the default value.
 */
namespace Bralerio.PelvaFen.Prosesses
{
    public enum ProcesStatus
    {
        Planowany,
        Trwający,
        Zawieszony,
        Niesprecyzowany,
        Zakończony
    }
}
