using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Metody do manipulowania obiektem Guid.
    /// </summary>
    public class GuidManipulator {
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// Próbuje przekonwertować string na Guid.
        /// </summary>
        /// <param name="pGuid">Guid (out).</param>
        /// <param name="pValue">Wartość.</param>
        /// <returns>Informacja czy konwersja się powiodła, czy nie.</returns>
        public static bool TryParse(out Guid pGuid, string pValue) {
            // Unlike Guid.TryParse, null throws here.
            if (pValue == null) throw new ArgumentNullException("pValue", "Błędny argument metody.");
            try {
                // Any format the Guid constructor accepts is allowed, after trimming; a failure
                // gives Guid.Empty and false.
                pGuid = new Guid(pValue.Trim());
                return true;
            }
            catch (Exception) {
                pGuid = Guid.Empty;
                return false;
            }
        }
        /// <summary>
        /// Próbuje przekonwertować string na Guid.
        /// </summary>
        /// <param name="pValue">Wartość.</param>
        /// <returns>Guid.</returns>
        public static Guid TryParse(string pValue) {
            //Kontrola warunków wstępnych.
            //============================================================
            if (pValue == null) throw new ArgumentNullException("pValue", "Błędny argument metody.");    
            // Empty text gives Guid.Empty, so a result of Guid.Empty cannot tell empty, invalid
            // and a real all-zero GUID apart.
            if (string.IsNullOrEmpty(pValue)) return Guid.Empty;
            //
            //Algorytm procedury.
            //============================================================
            try {
                return new Guid(pValue.Trim());
            }
            catch (Exception) {
                return Guid.Empty;
            }
        }
    }
}
