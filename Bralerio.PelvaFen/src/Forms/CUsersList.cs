/*
 * Shows the users from Users.PelvaFenUsers as a checkbox list with a single column. Each item
 * keeps its User object in Tag. RefreshContent rebuilds the items, checks those whose ids are in a
 * given collection, and sorts them ascending on the first column. SelectedUserIDs reads the
 * checked users back as ids. ColumnName sets the column header text, and the column width follows
 * the control's width.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;
using Bralerio.PelvaFen.Security;
using System.Collections.ObjectModel;
using Milanix.CommonComponents.Collections;

namespace Bralerio.PelvaFen.Forms
{
    public class CUsersList : CListView
    {
        /// <summary>
        /// The setter keeps this field trimmed and never null; it is empty until ColumnName is set.
        /// </summary>
        private string columnName = string.Empty;
        private IContainer components = null;

        public CUsersList()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.CheckBoxes = true;
            // The column is created with the current, still empty, name; setting ColumnName later
            // relabels it.
            this.Columns.Add(this.columnName);
            this.Columns[0].Width = this.Width - 25;
            // Keeps the single column 25 pixels narrower than the control whenever the control is
            // resized.
            this.SizeChanged += delegate(object sender, EventArgs e) {
                this.Columns[0].Width = this.Width - 25;
            };
        }

        public void RefreshContent()
        {
            // An empty collection means the list is rebuilt with no box checked.
            RefreshContent(new Collection<Guid>());
        }
        public void RefreshContent(Collection<Guid> pSelectedUserIDs)
        {
            base.BeginUpdate();
            Items.Clear();
            ListViewItem tmpLvi;
            foreach (User user in Users.PelvaFenUsers)
            {
                tmpLvi = this.Items.Add(user.ToString());
                // The User object is stored in Tag so that SelectedUserIDs can read its Id back
                // later.
                tmpLvi.Tag = user;
                if (pSelectedUserIDs.Contains(user.Id))
                {
                    tmpLvi.Checked = true;
                }
            }
            base.EndUpdate();
            // Sorting happens after EndUpdate, through the base class's column sorter, on the
            // first column in ascending order.
            base.LVColumnSorter.SortColumn = 0;
            base.LVColumnSorter.Order = SortOrder.Ascending;
            base.Sort();
        }

        #region Props
        public GuidCollection SelectedUserIDs
        {
            get
            {
                GuidCollection lResult = new GuidCollection();
                foreach (ListViewItem tmpLvItem in this.Items)
                {
                    // Items whose Tag is not a User are ignored, as are unchecked ones.
                    if (tmpLvItem.Tag is User && tmpLvItem.Checked)
                    {
                        lResult.Add(((User)tmpLvItem.Tag).Id);
                    }
                }
                return lResult;
            }
        }

        public String ColumnName
        {
            get
            {
                return this.columnName;
            }
            set
            {
                // Null or empty input becomes String.Empty; any other value is trimmed, so "
                // Users " is stored as "Users".
                if (String.IsNullOrEmpty(value)) this.columnName = String.Empty;
                else this.columnName = value.Trim();
                // The header text changes only if the column already exists.
                if (base.Columns.Count > 0)
                {
                    base.Columns[0].Text = this.columnName;
                }
            }
        }
        #endregion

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
