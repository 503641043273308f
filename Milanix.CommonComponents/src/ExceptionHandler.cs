using System;
using System.Text;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Klasa do przechwytywania wyjątków.
    /// </summary>
    public class ExceptionHandler {
        //============================================================
        // Zdarzenia.
        //============================================================
        /// <summary>
        /// Zdarzenie zrzutu wyjątku.
        /// </summary>
        public static event ExceptionOccuredEventHandler ExceptionOccured = null;
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// Uzyskuje i zwraca informację o wyjątku.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        /// <returns>Informacja o wyjątku</returns>
        public static string GetExceptionString(Exception pException) {
            // Whether the stack trace is included follows the current settings; Handle asks for it
            // explicitly when it writes to the event log.
            return ExceptionHandler.GetExceptionString(pException, CommonComponentsSettings.CurrentSettings.ShowStackTraceInExceptionMessages);
        }
        /// <summary>
        /// Uzyskuje i zwraca informację o wyjątku.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        /// <param name="pWithStackTrace">Informacja o stosie.</param>
        /// <returns>Informacja o wyjątku</returns>
        public static string GetExceptionString(Exception pException, bool pWithStackTrace) {
            // A null exception gives a fixed message rather than throwing, because this method is
            // also called from inside error handlers.
            if (pException == null) return "Błędny argument metody GetExceptionString() - 'pException'."; //ok.
            string fixedString = string.Empty; //Zwraca informację o wyjątku.
            StringBuilder sb = new StringBuilder();
            try {
                //Właściwe informacje.
                sb.AppendLine("Błąd: " + pException.Message);
                sb.AppendLine("Typ: " + pException.GetType().ToString());
                sb.AppendLine("Źródło: " + pException.Source);
                // TargetSite can be null, for example for an exception that was created but never
                // thrown, so the null-conditional operator keeps this from failing.
                sb.AppendLine("Metoda: " + pException.TargetSite?.ToString());
                sb.AppendLine("Pomoc: " + pException.HelpLink);
                sb.AppendLine(null);
                //Informacje dodatkowe.
                sb.AppendLine("Inf. dodatkowe: ");
                sb.AppendLine("   Nazwa maszyny: " + ExceptionHandler.GetMachineName()); 
                sb.AppendLine("   Pełna nazwa: " + Assembly.GetExecutingAssembly().FullName); 
                sb.AppendLine("   Użytkownik Windows: " + ExceptionHandler.GetWindowsIdentity()); 
                foreach (System.Collections.DictionaryEntry de in pException.Data) {
                    // A null value in Data would throw here; the catch below then returns the
                    // short fallback text instead of the full report.
                    sb.AppendLine("   " + de.Key.ToString() + ": " + de.Value.ToString()); 
                }
                if (pWithStackTrace) {
                    sb.AppendLine(null);
                    sb.AppendLine("Stos wywołań: ");
                    // StackTrace is null for an exception that was never thrown; such an
                    // exception gets an empty stack section.
                    string[] stackTraceString = (pException.StackTrace ?? string.Empty).Split('\n');
                    foreach (string s in stackTraceString) {
                        sb.AppendLine("   " + s.Trim()); 
                    }
                }
                fixedString = sb.ToString();
            }
            catch (Exception ex) {
                // The fallback text is built from the secondary exception only, so the original
                // message is lost in this case.
                fixedString = "Nie można utworzyć stringu opisu wyjątku.\r\n\r\nBłąd: " + ex.Message + "Typ: " + ex.GetType().ToString() + "Źródło: " + ex.Source + "Metoda: " + ex.TargetSite?.ToString() + "Pomoc: " + ex.HelpLink;
            }
            return fixedString;
        }
        /// <summary>
        /// Zwraca nazwę maszyny błędu.
        /// </summary>
        /// <returns>Nazwa maszyny.</returns>
        private static string GetMachineName() {
            string machineName = string.Empty;
            try {
                machineName = System.Environment.MachineName;
            }
            catch (InvalidOperationException) {
                // Failures to read the machine name become readable text, so the report is still
                // built.
                machineName = "Błędna operacja.";
            }
            catch (System.Security.SecurityException) {
                machineName = "Odmowa dostępu.";
            }
            return machineName;
        }
        /// <summary>
        /// Zwraca nazwę użytkownika Windows (login).
        /// </summary>
        /// <returns>Nazwa użytkownika Windows.</returns>
        private static string GetWindowsIdentity() {
            string wi = string.Empty;
            try {
                wi = WindowsIdentity.GetCurrent().Name;
            }
            catch (System.Security.SecurityException) {
                // Only a SecurityException is turned into text; other failures of GetCurrent reach
                // the catch in GetExceptionString.
                wi = "Odmowa dostępu.";
            }
            return wi;
        }
        /// <summary>
        /// Procedura przechwytuje wyjątki i wyświetla użytkownikowi informacje o nich.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        public static bool Handle(Exception pException) {
            return ExceptionHandler.Handle(pException, false);
        }
        /// <summary>
        /// Procedura przechwytuje wyjątki i wyświetla użytkownikowi informacje o nich.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        /// <param name="pUnattend">Tryb bez nadzoru.</param>
        public static bool Handle(Exception pException, bool pUnattend) { 
            // A null exception is treated as not handled, with nothing logged and nothing shown.
            if (pException == null) return false;
            bool handled = false;
            //
            //Zrzucenie zdarzenia.
            try { 
                // An exception thrown by a subscriber is caught and shown, but handled stays
                // false, so the original error is still logged as an Error.
                handled = ExceptionHandler.RaiseExceptionOccured(pException, pUnattend);
            }
            catch (Exception ex) {
                if (!pUnattend && CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(ExceptionHandler.GetExceptionString(ex), "Błąd przechwytywania wyjątków:", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }
                else if (!pUnattend && !CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(ExceptionHandler.GetExceptionString(ex), "Błąd przechwytywania wyjątków:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            //
            //Zapisanie w dzienniku zdarzeń.
            if (handled) {
                // The log entry always includes the stack trace, whatever the display setting.
                EventLogWriter.Write(ExceptionHandler.GetExceptionString(pException, true), System.Diagnostics.EventLogEntryType.Warning, pUnattend);
                return true;
            }
            else {
                // Unhandled exceptions are logged as Error before the user sees the message, so
                // the log entry exists even if the box is never closed.
                EventLogWriter.Write(ExceptionHandler.GetExceptionString(pException, true), System.Diagnostics.EventLogEntryType.Error, pUnattend);
                if (!pUnattend && CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(ExceptionHandler.GetExceptionString(pException), "Błąd aplikacji:", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }
                else if(!pUnattend && !CommonComponentsSettings.CurrentSettings.ServiceMode) {
                    MessageBox.Show(ExceptionHandler.GetExceptionString(pException), "Błąd aplikacji:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }
        /// <summary>
        /// Zrzuca zdarzenie ExceptionOccured.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        /// <returns>True jeśli wyjątek został obsłużony (ExceptionOccuredEventArgs.Handled = true); false w przeciwnym przypadku.</returns>
        public static bool RaiseExceptionOccured(Exception pException) {
            return ExceptionHandler.RaiseExceptionOccured(pException, false);
        }
        /// <summary>
        /// Zrzuca zdarzenie ExceptionOccured.
        /// </summary>
        /// <param name="pException">Wyjątek.</param>
        /// <param name="pUnattend">Tryb bez nadzoru.</param>
        /// <returns>True jeśli wyjątek został obsłużony (ExceptionOccuredEventArgs.Handled = true); false w przeciwnym przypadku.</returns>
        public static bool RaiseExceptionOccured(Exception pException, bool pUnattend) {
            //Kontrola warunków wstępnych.
            if (pException == null) throw new ArgumentNullException("pException");
            //
            //Procedura właściwa.
            if (ExceptionHandler.ExceptionOccured != null) { 
                // The unattended flag is passed on so subscribers can stay silent.
                ExceptionOccuredEventArgs e = new ExceptionOccuredEventArgs(pException, pUnattend);
                // All subscribers share the same args object, so the last one to set Handled
                // decides the result.
                ExceptionHandler.ExceptionOccured(e);
                return e.Handled;
            }
            // With no subscribers an exception is never treated as handled.
            return false;
        }
    }
}
