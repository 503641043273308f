using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Abstrakcyjny moduł do aplikacji Camelot.
    /// </summary>
    public abstract class CamelotModuleNode {
        //============================================================
        // Pola.
        //============================================================
        private Guid id;
        private string name;
        private string friendlyName;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public CamelotModuleNode() : this(String.Empty, String.Empty, Guid.NewGuid()) { }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pName">Nazwa węzła dla aplikacji Camelot.</param>
        public CamelotModuleNode(string pName) : this(pName, String.Empty, Guid.NewGuid()) { }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pName">Nazwa węzła dla aplikacji Camelot.</param>
        /// <param name="pFriendlyName">Przyjazna nazwa węzła dla aplikacji Camelot.</param>
        public CamelotModuleNode(string pName, string pFriendlyName) : this(pName, pFriendlyName, Guid.NewGuid()) { }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pName">Nazwa węzła dla aplikacji Camelot.</param>
        /// <param name="pFriendlyName">Przyjazna nazwa węzła dla aplikacji Camelot.</param>
        /// <param name="pId">Id modułu</param>
        public CamelotModuleNode(string pName, string pFriendlyName, Guid pId) {
            //Kontrola warunków wstępnych.
            if (pId == Guid.Empty) throw new ArgumentException("pId");

            //Napełnienie pól.
            this.id = pId;
            // Null and empty names are stored as String.Empty, so Name and FriendlyName never
            // return null; other names are kept trimmed.
            if (String.IsNullOrEmpty(pName)) this.name = String.Empty;
            else this.name = pName.Trim();
            // A friendly name made only of spaces trims to an empty string, just like a null one.
            if (String.IsNullOrEmpty(pFriendlyName)) this.friendlyName = String.Empty;
            else this.friendlyName = pFriendlyName.Trim();
        }
        //============================================================
        // Nagłówki metod.
        //============================================================
        /// <summary>
        /// Uruchamia moduł.
        /// </summary>
        public virtual void Run() {
        }
        //============================================================
        // Procedury własności.
        //============================================================
        /// <summary>
        /// ID modułu.
        /// </summary>
        public Guid Id {
            // The id is set once in the constructor and has no setter; it is never Guid.Empty
            // because the constructor rejects that value.
            get { return this.id; }
        }
        /// <summary>
        /// Nazwa węzła.
        /// </summary>
        public string Name {
            get { return this.name; }
        }
        /// <summary>
        /// Przyjazna nazwa węzła.
        /// </summary>
        public string FriendlyName {
            get { return this.friendlyName; }
        }
    }
}
