/*
 * Six named choices; brak comes first and is thus the default zero value.
 */
namespace Bralerio.PelvaFen
{
    public enum samochody
    { 
        brak,
        pociąg,
        samolot,
        toyota,
        renault,
        prywatny
    }
}
