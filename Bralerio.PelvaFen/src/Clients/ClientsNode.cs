using System;
using System.Windows.Forms;
using Bralerio.PelvaFen.Security;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Moduł klientów; Run otwiera okno klientów z katalogiem KSeF/JPK aplikacji.
    /// </summary>
    public class ClientsNode : Milanix.CommonComponents.CamelotModuleNode
    {
        private string katalogKsef;

        public ClientsNode(string pKatalogKsef) : base("Klienci", "Klienci i faktury", new Guid("b3e1c9a4-5d27-4f08-9a6e-2c81d4f7e915"))
        {
            this.katalogKsef = pKatalogKsef;
        }

        /// <summary>
        /// Otwiera okno klientów; bez użytkownika programu dla konta, które go uruchomiło, mówi dlaczego
        /// okno się nie otwiera.
        /// </summary>
        public override void Run()
        {
            if (Users.AuthenticatedUser == null)
            {
                MessageBox.Show(PelvaFenSettings.MainForm, "Konto '" + System.Security.Principal.WindowsIdentity.GetCurrent().Name + "' nie jest użytkownikiem programu (tabela users).\r\nOkno klientów nie zostanie otwarte.", "Uwaga:", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FClients clients = new FClients(this.katalogKsef);
            if (PelvaFenSettings.MainForm != null && PelvaFenSettings.MainForm.IsMdiContainer)
                clients.MdiParent = PelvaFenSettings.MainForm;
            clients.Show();
        }
    }
}
