/*
 * Fills a combo box with one ClientInfo entry for each client id read from the clients table, then
 * selects the entry whose Id matches the requested Guid. Sorting is switched off while the items
 * are reloaded and switched back on afterwards. Each ClientInfo lookup runs between
 * ClientInfo.BeginSerialQuery and EndSerialQuery. A failure is reported through ExceptionHandler
 * with a message attached, and the list keeps whatever was added before the failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;
using System.Data.SqlClient;
using Milanix.CommonComponents;
using Bralerio.PelvaFen.Clients;

namespace Bralerio.PelvaFen.Forms
{
    public class CClientsComboBox : CComboBox
    {
        private IContainer components = null;

        public CClientsComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void RefreshContent()
        {
            RefreshContent(Guid.Empty);
        }

        public void RefreshContent(Guid pClientIdToSelect)
        {
            // Wyczyszczenie Items
            this.Sorted = false;
            // Sorted stays false while items are cleared and added, and is set back to true in the
            // finally block, so the loaded items are sorted in one step at the end.
            Items.Clear();
            this.BeginUpdate();
            ClientInfo.BeginSerialQuery();
            // Złożenie zapytania do bazy o nazwę (skrót) hasła i wypełnienie Items
            DataMainpulator lDm = new DataMainpulator();
            try
            {
                SqlDataReader reader = lDm.ExecuteReader("select distinct id,skrot from clients order by skrot");
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ClientInfo lInfo;
                        // An id for which GetClientInfo returns false is left out of the list
                        // rather than stopping the load.
                        if (ClientInfo.GetClientInfo(out lInfo, reader["id"].ToString()))
                        {
                            Items.Add(lInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message goes in under a fresh Guid key, because IDictionary.Add throws on a
                // key that is already present.
                ex.Data.Add(Guid.NewGuid(), "Nie można utworzyć listy wyboru klienta.");
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                // These calls run even after a failure, so the manipulator is disposed and
                // EndSerialQuery and EndUpdate always match the calls made before the try.
                lDm.Dispose();
                ClientInfo.EndSerialQuery();
                this.EndUpdate();
                this.Sorted = true;
            }
            // Selection runs after sorting and checks every item, so when several match, the last
            // one in sorted order ends up selected.
            foreach (ClientInfo client in base.Items)
            {
                if (client.Id == pClientIdToSelect)
                {
                    this.SelectedItem = client;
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
