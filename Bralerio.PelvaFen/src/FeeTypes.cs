/*
 * Eight fee kinds; brak comes first, so it is the default zero value.
 */
namespace Bralerio.PelvaFen
{
    public enum FeeTypes
    {
        brak,
        do_załatwienia,
        incydent,
        kwartalny,
        nieokreślony,
        półroczny,
        roczny,
        ryczałt
    }
}
