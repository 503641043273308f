using System;
using System.IO;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Wspólne procedury, obiekty do wykorzystania przy pracy z IO.
    /// </summary>
    public class IOCommon {
        /// <summary>
        /// Dodaje BackSlash, jeśli na końcu ścieżki brak BackSlash.
        /// </summary>
        /// <param name="pPath">Ścieżka.</param>
        /// <returns>Ścieżka.</returns>
        public static string AddBs(string pPath) {
            // Null or empty gives "", not a bare separator, so the result is never the root path.
            if (String.IsNullOrEmpty(pPath)) return String.Empty;
            pPath = pPath.Trim();
            // The path is trimmed first, so "C:\dir " gains a separator after "dir" and not after
            // the space.
            if (!pPath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                return pPath + Path.DirectorySeparatorChar.ToString();
            }
            else {
                return pPath;
            }
        }
    }
}
