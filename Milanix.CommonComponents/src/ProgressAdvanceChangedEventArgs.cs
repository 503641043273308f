using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// <para>Argumenty zdarzeń ProcessAditionalAdvanceChanged, ProcessAdvanceChanged.</para>
    /// </summary>
    public class ProgressAdvanceChangedEventArgs {
        //============================================================
        // Pola.
        //============================================================
        private int processAdvance = 0; //Stan procesu.
        /// <summary>
        /// The constructor keeps 0 ≤ ProcessAdvance ≤ ProcessMaxAdvance, so a percentage such as
        /// 100 * 3 / 12 = 25 needs a check only when the maximum is 0.
        /// </summary>
        private int processMaxAdvance = 0; //Maksymalny stan procesu.
        private string text = string.Empty;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pProcessMaxAdvance">Maksymalny stan procesu.</param>
        /// <param name="pProcessAdvance">Stan procesu.</param>
        public ProgressAdvanceChangedEventArgs(int pProcessMaxAdvance, int pProcessAdvance) : this(pProcessMaxAdvance, pProcessAdvance, null) { }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pProcessMaxAdvance">Maksymalny stan procesu.</param>
        /// <param name="pProcessAdvance">Stan procesu.</param>
        /// <param name="pText">Tekst opisujący proces.</param>
        public ProgressAdvanceChangedEventArgs(int pProcessMaxAdvance, int pProcessAdvance, string pText) {
            //Kontrola warunków wstępnych.
            if (pProcessAdvance < 0 || pProcessAdvance > pProcessMaxAdvance || pProcessMaxAdvance < 0) throw new InvalidOperationException("Błędna informacja o stanie procesu."); //Ok.
            //
            //Napełnienie pól.
            this.processAdvance = pProcessAdvance;
            // A maximum of 0 is allowed only together with an advance of 0.
            this.processMaxAdvance = pProcessMaxAdvance;
            // Null text is stored as an empty string, so Text never returns null.
            this.text = pText ?? string.Empty;
        }
        //============================================================
        // Właściwości.
        //============================================================
        /// <summary>
        /// <para>Stan procesu.</para>
        /// </summary>
        public int ProcessAdvance {
            get { return this.processAdvance; }
        }
        /// <summary>
        /// <para>Maksymalny stan procesu.</para>
        /// </summary>
        public int ProcessMaxAdvance {
            get { return this.processMaxAdvance; }
        }
        /// <summary>
        /// Tekst opisujący proces.
        /// </summary>
        public string Text {
            get { return text; }
        }
    }
}
