using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Milanix.CommonComponents {
    /// <summary>
    /// <para>Pisarz dziennika zdarzeń.</para>
    /// </summary>
    public class EventLogWriter {
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// <para>Pisze do dziennika zdarzeń aplikacji.</para>
        /// </summary>
        /// <param name="pMessage">Wiadomość do zapisania.</param>
        /// <param name="pEventLogEntryType">Typ wiadomości.</param>
        public static void Write(string pMessage, EventLogEntryType pEventLogEntryType) {
            // The attended mode is the default, so a failed write shows a message box.
            EventLogWriter.Write(pMessage, pEventLogEntryType, false);
        }
        /// <summary>
        /// <para>Pisze do dziennika zdarzeń.</para>
        /// </summary>
        /// <param name="pMessage">Wiadomość do zapisania.</param>
        /// <param name="pEventLogEntryType">Typ wiadomości.</param>
        /// <param name="pUnattend">Tryb bez nadzoru (bez komunikatów dla użytkownika).</param>
        public static void Write(string pMessage, EventLogEntryType pEventLogEntryType, bool pUnattend) {
            //Kontrola warunków wstępnych.
            //============================================================
            if (string.IsNullOrEmpty(pMessage)) pMessage = string.Empty;
            //
            //Zapisanie w dzienniku zdarzeń.
            //============================================================
            try {
                using (EventLog el = new EventLog()) {
                    // The entry is written under the application's internal name as its source; an
                    // unregistered or empty source throws, and that lands in the catch below.
                    el.Source = CommonComponentsSettings.ApplicationInternalName;
                    el.WriteEntry(pMessage, pEventLogEntryType);
                }
            }
            catch (Exception ex) {
                // Writing to the event log never throws to the caller; the failure is only shown,
                // and in service mode the box uses ServiceNotification so it can appear outside
                // the user's desktop. Such a box takes no owner window.
                if (!pUnattend && CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(ExceptionHandler.GetExceptionString(ex), "Błąd pisarza dzienników zdarzeń:", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }
                else if (!pUnattend && !CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(CommonComponentsSettings.ApplicationMainForm, ExceptionHandler.GetExceptionString(ex), "Błąd pisarza dzienników zdarzeń:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
