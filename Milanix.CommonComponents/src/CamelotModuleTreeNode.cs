using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Węzeł modułu Camelot do drzewa.
    /// </summary>
    public abstract class CamelotModuleTreeNode : TreeNode {
        //============================================================
        // Pola.
        //============================================================
        private CamelotModuleNode moduleNode = null;
        //============================================================
        // Konstruktor.
        //============================================================
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pModuleNode">Moduł węzła.</param>
        public CamelotModuleTreeNode(CamelotModuleNode pModuleNode) : base(pModuleNode.Name) {
            //Kontrola warunków wstępnych.
            if (pModuleNode == null) throw new ArgumentNullException("pModuleNode");
            //Napełnienie pól.
            this.moduleNode = pModuleNode;
        }
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// Zwraca element menu dla węzła.
        /// </summary>
        /// <returns>Tablica pozycji menu.</returns>
        public virtual ToolStripItem[] GetManuItems() {
            // The array has one slot only; subclasses that add items must build a larger array.
            ToolStripItem[] menuItems = new ToolStripItem[1]; //Pozycje menu.
            //Uruchom.
            ToolStripMenuItem mnuItemRun = new ToolStripMenuItem("Uruchom");
            // The lambda captures this node, so the menu item keeps the node alive and runs the
            // module it holds at the moment of the click.
            mnuItemRun.Click += new System.EventHandler((object sender, System.EventArgs e) => { this.moduleNode.Run(); });
            menuItems[0] = mnuItemRun;
            //Zwrot.
            return menuItems;
        }
        //============================================================
        // Procedury właściwości.
        //============================================================
        /// <summary>
        /// ID modułu.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Guid ModuleId {
            // These properties pass straight through to the module node, which cannot be null
            // after construction.
            get { return this.moduleNode.Id; }
        }
        /// <summary>
        /// Dodaje obraz węzła. Metoda zwraca ImageIndex, które ma być przypisane węzłowi.
        /// </summary>
        /// <param name="pImageList">ImageList, do którego ma być dodany obraz (ref).</param>
        /// <returns>ImageIndex, które ma być przypisane węzłowi (jeśli &lt; 0, przypisywany będzie ImageIndex nadrzędnego).</returns>
        public virtual int AddImage(ref ImageList pImageList) {
            // Returning -1 tells the caller to use the parent node's image.
            return -1;
        }
        /// <summary>
        /// Nazwa modułu.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public string ModuleName {
            get { return this.moduleNode.Name; }
        }
        /// <summary>
        /// Bardziej przyjazna nazwa modułu.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public string ModuleFriendlyName {
            get { return this.moduleNode.FriendlyName; }
        }
        /// <summary>
        /// Moduł (do modułów Camelot).
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public CamelotModuleNode ModuleNode {
            get { return this.moduleNode; }
        }
    }
}
