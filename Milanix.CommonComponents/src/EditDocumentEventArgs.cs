using System;
using Milanix.CommonComponents.Forms;

namespace Milanix.CommonComponents {
    /// <summary>
    /// <para>Argumenty zdarzeń EditDocument i AfterEditDocument.</para>
    /// </summary>
    public class EditDocumentEventArgs {
        //============================================================
        // Pola.
        //============================================================
        private bool cancel = false;
        /// <summary>
        /// The document is required by the constructor and has no setter, so handlers cannot
        /// replace it even though it arrives by ref.
        /// </summary>
        private Document document = null;
        private EditActions editAction = EditActions.None;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pDocument">Dokument.</param>
        /// <param name="pEditAction">Akcja edycji.</param>
        public EditDocumentEventArgs(ref Document pDocument, EditActions pEditAction) {
            //Kontrola warunków wstępnych.
            if (pDocument == null) throw new ArgumentNullException("pDocument");
            //Napełnienie pól.
            this.document = pDocument;
            // The edit action is fixed at construction, so all handlers see the same action.
            this.editAction = pEditAction;
        }
        //============================================================
        // Procedury własności.
        //============================================================
        /// <summary>
        /// <para>Anuluj edycję dokumentu.</para>
        /// </summary>
        public bool Cancel {
            get { return this.cancel; }
            // A handler can set this to true to cancel the edit.
            set { this.cancel = value; }
        }
        /// <summary>
        /// <para>Dokument.</para>
        /// </summary>
        public Document Document {
            get { return document; }
        }
        /// <summary>
        /// <para>Akcja edycji.</para>
        /// </summary>
        public EditActions EditAction {
            get { return editAction; }
        }
    }
}
