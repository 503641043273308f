using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// NetCommon.
    /// </summary>
    public class NetCommon {
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// Sprawdza poprawność adresu email.
        /// </summary>
        /// <param name="pAddress">Adres email.</param>
        /// <returns>True gdy email jest pusty lub poprawny.</returns>
        public static bool ValidateEmailAddress(string pAddress) {
           // Empty addresses are accepted by default.
           return NetCommon.ValidateEmailAddress(pAddress, true);
        }
        /// <summary>
        /// Sprawdza poprawność adresu email.
        /// </summary>
        /// <param name="pAddress">Adres email.</param>
        /// <param name="pAllowEmpty">Email może być pusty?</param>
        /// <returns>True gdy email jest poprawny (lub pusty, jeśli pAllowEmpty).</returns>
        public static bool ValidateEmailAddress(string pAddress, bool pAllowEmpty) {
            //Kontrola warunków wstępnych.
            if (pAddress == null) throw new ArgumentNullException("pAddress");
            // A null address has already thrown above, so only the empty string reaches this
            // branch.
            if (String.IsNullOrEmpty(pAddress)) { 
                if (pAllowEmpty) {
                    return true;
                }
                else {
                    return false;
                }
            }
            //Operacje programu.
            if (pAddress.IndexOf("@") >= 0 && pAddress.IndexOf(".") >= 0) return true;
            return false;
        }
    }
}
