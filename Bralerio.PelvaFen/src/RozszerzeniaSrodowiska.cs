using System.Drawing;

namespace Bralerio.PelvaFen
{
    /// <summary>
    /// Porównania typów środowiska, których same nie porównują.
    /// </summary>
    public static class RozszerzeniaSrodowiska
    {
        /// <summary>
        /// Porządek obrazów według rozmiaru: szerokość, potem wysokość.
        /// </summary>
        public static int Porownaj(Image pObraz1, Image pObraz2)
        {
            int wynik = pObraz1.Width.CompareTo(pObraz2.Width);
            return wynik != 0 ? wynik : pObraz1.Height.CompareTo(pObraz2.Height);
        }
    }
}
