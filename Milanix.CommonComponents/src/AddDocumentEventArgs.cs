using System;
using Milanix.CommonComponents.Forms;

namespace Milanix.CommonComponents {
    /// <summary>
    /// <para>Argumenty zdarzeń AddDocument i AfterAddDocument.</para>
    /// </summary>
    public class AddDocumentEventArgs {
        //============================================================
        // Pola.
        //============================================================
        private bool cancel = false;
        /// <summary>
        /// The document is never null, because the constructor rejects null; only Cancel can be
        /// changed after construction.
        /// </summary>
        private Document document = null;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pDocument">Dokument.</param>
        public AddDocumentEventArgs(Document pDocument) {
            //Kontrola warunków wstępnych.
            if (pDocument == null) throw new ArgumentNullException("pDocument");
            //Napełnienie pól.
            this.document = pDocument;
        }
        //============================================================
        // Procedury własności.
        //============================================================
        /// <summary>
        /// <para>Dokument.</para>
        /// </summary>
        public Document Document {
            get { return document; }
        }
        /// <summary>
        /// <para>Anuluj dodawanie dokumentu.</para>
        /// </summary>
        public bool Cancel {
            get { return this.cancel; }
            // A handler of the AddDocument event can set this to true to stop the document from
            // being added.
            set { this.cancel = value; }
        }
    }
}
