using System;

namespace Bralerio.PelvaFen.Clients
{
    public class ParametryPoszukiwaniaKlienta
    {
        /// <summary>
        /// Search defaults to the Skrot target, starting from the beginning of the string.
        /// </summary>
        CeleSzukania celSzukania = CeleSzukania.Skrot;

        /// <summary>
        /// Poszukiwana fraza, przechowywana w postaci dużych liter.
        /// </summary>
        string fraza = string.Empty;

        /// <summary>
        /// Szuka na początku ciągu znaków.
        /// </summary>
        public bool NaPoczatku = true;

        /// <summary>
        /// Szuka w ciągu znaków.
        /// </summary>
        public bool ZawieraSie = false;

        /// <summary>
        /// Dopasowuje całe ciągi znaków.
        /// </summary>
        public bool WCalosci = false;

        public CeleSzukania CelSzukania
        {
            get { return celSzukania; }
            set { celSzukania = value; }
        }

        /// <summary>
        /// Poszukiwana fraza, przechowywana w postaci dużych liter.
        /// </summary>
        public string Fraza
        {
            get { return fraza; }
            // Null becomes empty, then the text is upper-cased and trimmed, so " ab " is stored as
            // "AB".
            set { fraza = (value ?? string.Empty).ToUpper().Trim(); }
        }
    }
}
