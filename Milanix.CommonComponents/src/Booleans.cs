using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Procedury do obsługi zmiennych boolean.
    /// </summary>
    public class Booleans {
        /// <summary>
        /// Konwersja typu formatki do Boolean.
        /// </summary>
        /// <param name="pValue">Wartość.</param>
        ///<returns>Boolean.</returns>
        public static bool ToBooleanFormDecimal(decimal pValue) {
            // Only exactly 1 maps to true; 0, 2, -1 and fractions such as 1.5 all give false, so
            // any other nonzero value is never treated as set.
            if (pValue == 1) return true;
            else return false;
        }

        /// <summary>
        /// Konwersja String do Boolean.
        /// </summary>
        /// <param name="pValue">String opisujący typ logiczny ("0" lub "1").</param>
        /// <returns>Boolean.</returns>
        public static bool ToBoleanFromString(string pValue) {
            if (String.IsNullOrEmpty(pValue)) return false;
            else {
                // Surrounding spaces are ignored, so " 1 " is true, while "01", "true" or "yes"
                // give false.
                if (pValue.Trim() == "1") return true;
                else return false;
            }
        }
    }
}
