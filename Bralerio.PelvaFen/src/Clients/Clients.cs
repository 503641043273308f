using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Operacje na klientach (tabela clients) i zdarzenia, którymi okna dowiadują się o zmianach.
    /// </summary>
    public static class Clients
    {
        public static event ClientAddedEventArgsEventHandler ClientAdded;
        public static event ClientModifiedEventArgsEventHandler ClientModified;
        public static event ClientsArchivedEventArgsEventHandler ClientsArchived;
        public static event ClientsDeletedEvantArgsEventHandler ClientsDeleted;

        /// <summary>
        /// Dodaje klienta wprowadzonego w oknie klienta.
        /// </summary>
        public static void Add(IWin32Window pOwner)
        {
            DMDataSet.clientsDataTable clients = new DMDataSet.clientsDataTable();
            using (DataTableAdapter adapter = new DataTableAdapter(clients, "select * from clients"))
            {
                DMDataSet.clientsRow client = clients.NewclientsRow();
                client.id = Guid.NewGuid().ToString();
                client.dodany = DateTime.Now;
                if (Security.Users.AuthenticatedUser != null)
                    client.dodal = Security.Users.AuthenticatedUser.Id.ToString();

                using (FClient dialog = new FClient(client, EditActions.Add))
                {
                    if (dialog.ShowDialog(pOwner) != DialogResult.OK)
                        return;
                }
                clients.Rows.Add(client);
                adapter.Update();

                if (ClientAdded != null)
                    ClientAdded(new ClientAddedEventArgs(new Guid(client.id)));
            }
        }

        /// <summary>
        /// Zmienia klienta w oknie klienta; InvalidOperationException, gdy klienta już nie ma.
        /// </summary>
        public static void Modify(Guid pId, IWin32Window pOwner)
        {
            DMDataSet.clientsDataTable clients = new DMDataSet.clientsDataTable();
            using (DataTableAdapter adapter = new DataTableAdapter(clients, "select * from clients"))
            {
                adapter.Fill();
                DMDataSet.clientsRow client = (DMDataSet.clientsRow)clients.Rows.Find(pId.ToString());
                if (client == null)
                    throw new InvalidOperationException("Nie ma klienta o identyfikatorze " + pId + ".");

                using (FClient dialog = new FClient(client, EditActions.Modify))
                {
                    if (dialog.ShowDialog(pOwner) != DialogResult.OK)
                    {
                        clients.RejectChanges();
                        return;
                    }
                }
                adapter.Update();

                if (ClientModified != null)
                    ClientModified(new ClientModifiedEventArgs(pId));
            }
        }

        public static void Delete(Collection<Guid> pIds)
        {
            Execute("delete from clients where id = @id", pIds);
            if (ClientsDeleted != null)
                ClientsDeleted(new ClientsDeletedEvantArgs(pIds));
        }

        public static void Archive(Collection<Guid> pIds)
        {
            Execute("update clients set archiw = 1 where id = @id", pIds);
            if (ClientsArchived != null)
                ClientsArchived(new ClientsArchivedEventArgs(pIds));
        }

        /// <summary>
        /// Przywraca klientów z archiwum; lista odświeża się jak po archiwizacji.
        /// </summary>
        public static void UnArchive(Collection<Guid> pIds)
        {
            Execute("update clients set archiw = 0 where id = @id", pIds);
            if (ClientsArchived != null)
                ClientsArchived(new ClientsArchivedEventArgs(pIds));
        }

        private static void Execute(string pCommand, Collection<Guid> pIds)
        {
            using (DataMainpulator dm = new DataMainpulator())
            {
                foreach (Guid id in pIds)
                {
                    using (SqlCommand command = new SqlCommand(pCommand, dm.Connection))
                    {
                        command.Parameters.AddWithValue("@id", id.ToString());
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
