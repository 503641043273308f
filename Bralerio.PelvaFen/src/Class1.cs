/*
 * Loads CLIENTS into a typed clients table through an adapter, reads K_OSOBY IDs through a
 * separate manipulator, walks the loaded rows and writes changes back; any exception goes to
 * ExceptionHandler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Milanix.CommonComponents;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen
{
    class Class1
    {
        private void OpenTable()
        {
            DMDataSet.clientsDataTable tab = new DMDataSet.clientsDataTable();
            DataTableAdapter adapter = new DataTableAdapter(tab, "SELECT * FROM CLIENTS");
            DataMainpulator dm = new DataMainpulator();

            try
            {
                // Filling first is what gives tab.Rows content for the loop below.
                adapter.Fill();

                SqlDataReader reader = dm.ExecuteReader("SELECT ID FROM K_OSOBY");

                while (reader.Read())
                {
                    // Ordinal 0 is ID, the only selected column; GetDecimal throws if its type is
                    // not decimal.
                    decimal kocham = reader.GetDecimal(0);
                }

                foreach (DMDataSet.clientsRow row in tab.Rows)
                {

                }

                adapter.Update();
            }
            catch (Exception exc)
            {
                ExceptionHandler.Handle(exc);
            }
            finally
            {
                // Runs even after a handled failure, so both helpers are always disposed.
                adapter.Dispose();
                dm.Dispose();
            }
        }
    }
}
