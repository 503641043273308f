/*
 * Lists the rows of a payment set for ticking and closes with OK; RejestrujZestawZaplat reads the
 * ticked items, whose indexes match the set's row order.
 */
using System.Data;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Rejestracja zapłat: wiersze zestawu w tej samej kolejności na liście do zaznaczenia (lista);
    /// zaznaczone faktury odczytuje RejestrujZestawZaplat.
    /// </summary>
    public class FZaplaty : CForm
    {
        /// <summary>
        /// Public so the caller can read the checked indexes; item i belongs to row i of the set
        /// passed in.
        /// </summary>
        public CheckedListBox lista;
        private CButton save;

        public FZaplaty(DataTable pZestaw) : base()
        {
            InitializeComponent();
            // A column missing from the set throws ArgumentException here, and a DBNull value
            // prints as an empty string.
            foreach (DataRow row in pZestaw.Rows)
                this.lista.Items.Add(row["NUMERFAKTURY"] + "   " + row["NABYWCA"] + "   " + row["DATA_WYST"] + "   do zapłaty: " + row["SALDO"]);
        }

        private void InitializeComponent()
        {
            this.lista = new CheckedListBox();
            this.save = new CButton();
            this.SuspendLayout();
            // 
            // lista
            // 
            this.lista.CheckOnClick = true;
            this.lista.Dock = DockStyle.Fill;
            this.lista.Name = "lista";
            this.lista.TabIndex = 0;
            // 
            // save
            // 
            this.save.DialogResult = DialogResult.OK;
            this.save.Dock = DockStyle.Bottom;
            this.save.Name = "save";
            this.save.TabIndex = 1;
            this.save.Text = "Zarejestruj zaznaczone";
            this.save.UseVisualStyleBackColor = true;
            // 
            // FZaplaty
            // 
            this.AcceptButton = this.save;
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Controls.Add(this.lista);
            this.Controls.Add(this.save);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "FZaplaty";
            this.Text = "Rejestracja zapłat - zaznacz zapłacone faktury";
            this.ResumeLayout(false);
        }
    }
}
