using System.Windows.Forms;

namespace Bralerio.PelvaFen
{
    /// <summary>
    /// Ustawienia modułu klientów.
    /// </summary>
    public static class PelvaFenSettings
    {
        /// <summary>
        /// Główne okno programu (właściciel okien modułu) lub null.
        /// </summary>
        public static Form MainForm
        {
            get { return Milanix.CommonComponents.CommonComponentsSettings.ApplicationMainForm; }
        }
    }
}
