/*
 * Fills a combo box with one ContactInfo entry for each contact id in the contacts table, then
 * selects the entry whose Id matches the given Guid. Sorting is turned off while the list is
 * rebuilt and turned back on at the end. The ContactInfo lookups run between
 * ContactInfo.BeginSerialQuery and EndSerialQuery. Errors go to ExceptionHandler with a message
 * attached, and any contacts loaded before the error stay in the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;
using System.Data.SqlClient;
using Milanix.CommonComponents;
using Bralerio.PelvaFen.Contacts;

namespace Bralerio.PelvaFen.Forms
{
    public class CContactsComboBox : CComboBox
    {
        private IContainer components = null;

        public CContactsComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void RefreshContent()
        {
            RefreshContent(Guid.Empty);
        }
        public void RefreshContent(Guid pContactIdToSelect)
        {
            // Wyczyszczenie Items
            this.Sorted = false;
            // Sorted is false during the reload and is set to true again in the finally block, so
            // the items are sorted once after they have all been added.
            Items.Clear();
            this.BeginUpdate();
            ContactInfo.BeginSerialQuery();
            // Złożenie zapytania do bazy o nazwę (skrót) hasła i wypełnienie Items
            DataMainpulator lDm = new DataMainpulator();
            try
            {
                SqlDataReader reader = lDm.ExecuteReader("select distinct id,skrot from contacts order by skrot");
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ContactInfo lInfo;
                        // A contact whose GetContactInfo call returns false is skipped, and
                        // loading continues with the next row.
                        if (ContactInfo.GetContactInfo(out lInfo, reader["id"].ToString()))
                        {
                            Items.Add(lInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A new Guid is used as the key so that Data.Add cannot throw on a key that
                // already exists.
                ex.Data.Add(Guid.NewGuid(), "Nie można utworzyć listy wyboru kontaktu.");
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                // The finally block disposes the manipulator and pairs EndSerialQuery and
                // EndUpdate with their opening calls, whether or not the query fails.
                lDm.Dispose();
                ContactInfo.EndSerialQuery();
                this.EndUpdate();
                this.Sorted = true;
            }
            // The id is matched after sorting, across all items; if more than one item matches,
            // the last one selected wins.
            foreach (ContactInfo contact in base.Items)
            {
                if (contact.Id == pContactIdToSelect)
                {
                    this.SelectedItem = contact;
                }
            }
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
