using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// <para>Argumenty zdarzenia ExceptionOccured.</para>
    /// </summary>
    public class ExceptionOccuredEventArgs {
        //============================================================
        // Pola.
        //============================================================
        private Exception exception = null;
        /// <summary>
        /// Handled starts as false and only a subscriber can set it; ExceptionHandler reads it back
        /// after the event to pick Warning or Error logging.
        /// </summary>
        private bool handled = false;
        /// <summary>
        /// This value is fixed at construction and read-only, so subscribers can see the unattended
        /// mode but cannot change it.
        /// </summary>
        private bool unattend = false;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pException">Wyjątek</param>
        public ExceptionOccuredEventArgs(Exception pException) {
            //Kontrola warunków wstępnych.
            if (pException == null) throw new ArgumentNullException("pException");
            //Napełnienie pól.
            this.exception = pException;
        }
        /// <summary>
        /// <para>Konstruktor.</para>
        /// </summary>
        /// <param name="pException">Wyjątek</param>
        /// <param name="pUnattend">Czy wyjątek ma być obsłużony bez informacji dla użytkownika.</param>
        public ExceptionOccuredEventArgs(Exception pException, bool pUnattend) {
            //Kontrola warunków wstępnych.
            if (pException == null) throw new ArgumentNullException("pException");
            //Napełnienie pól.
            this.exception = pException;
            // When set, handlers are expected to stay silent; the one-argument constructor leaves
            // it false.
            this.unattend = pUnattend;
        }
        //============================================================
        // Procedury własności.
        //============================================================
        /// <summary>
        /// <para>Wyjątek.</para>
        /// </summary>
        public Exception Exception {
            get { return this.exception; }
        }
        /// <summary>
        /// <para>Czy zdarzenie zostało obsłużone.</para>
        /// </summary>
        public bool Handled {
            get { return this.handled; }
            set { this.handled = value; }
        }
        /// <summary>
        /// <para>Czy wyjątek ma być obsłużony bez żadnej informacji dla użytkownika.</para>
        /// </summary>
        public bool Unattend {
            get { return unattend; }
        }
    }
}
