using System;
using System.ComponentModel;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;
using Bralerio.PelvaFen.Security;

namespace Bralerio.PelvaFen.Forms
{
    /// <summary>
    /// Combo box listing Users.PelvaFenUsers.
    /// </summary>
    public class CUsersComboBox : CComboBox
    {
        private IContainer components = null;

        public CUsersComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void RefreshContent()
        {
            RefreshContent(Guid.Empty);
        }
        /// <summary>
        /// The previous selection is cleared first; the new one is set after sorting so it refers
        /// to the item's sorted position, and Guid.Empty normally leaves nothing selected.
        /// </summary>
        public void RefreshContent(Guid pUserToSelectId)
        {
            this.SelectedItem = null;
            this.BeginUpdate();
            this.Items.Clear();
            foreach (User lUser in Users.PelvaFenUsers)
            {
                this.Items.Add(lUser);
            }
            this.Sorted = true;

            foreach (User tmpUser in this.Items)
            {
                if (tmpUser.Id == pUserToSelectId)
                {
                    this.SelectedItem = tmpUser;
                }
            }
            this.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
