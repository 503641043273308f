/*
 * Edits one year's invoices from the Bralerio database in a grid and writes the changes back.
 * OnLoad fills the whole K_FAKTURY table through an adapter kept for the form's lifetime, shows
 * only rows whose issue date starts with the year, and wires the two buttons. "Dodaj" adds a row
 * whose ID and dates are set by the TableNewRow handler. "Zapisz" commits pending grid edits and
 * sends all changes through the same adapter. Dispose releases that adapter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Rejestr faktur roku (K_FAKTURY bazy Bralerio): dopisywanie ("Dodaj") i zmiana faktur w siatce,
    /// zapis przez DataTableAdapter. Nowa faktura dostaje ID z numeracji K_IDENT.
    /// </summary>
    public class FFaktury : CForm
    {
        /// <summary>
        /// The year string is used only as a prefix of the yyyyMMdd issue date in the view filter,
        /// so "2023" selects "20230315".
        /// </summary>
        private string rok;
        private DMDataSet.K_FAKTURYDataTable faktury = new DMDataSet.K_FAKTURYDataTable();
        /// <summary>
        /// Kept after loading, because Save sends the table's changes through this same adapter; it
        /// is released in Dispose.
        /// </summary>
        private DataTableAdapter adapter;
        private DataGridView siatka;
        private CButton save;
        private CButton dodaj;

        public FFaktury(string pRok) : base()
        {
            this.rok = pRok;
            InitializeComponent();
            this.Text = "Rejestr faktur " + pRok;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
                return;

            // The whole table is loaded, not only one year, so local MAX(ID) below sees the IDs of
            // every year.
            this.adapter = new DataTableAdapter(this.faktury, "select * from K_FAKTURY order by num_fakt", Properties.Settings.Default.BralerioConnectionString);
            this.adapter.Fill();
            // The handler runs when NewRow is called, before the row is added, so the ID and dates
            // are already set when the row enters the table and the view.
            this.faktury.TableNewRow += (sender, e_) =>
            {
                DMDataSet.K_FAKTURYRow row = (DMDataSet.K_FAKTURYRow)e_.Row;
                // Wiersze wpisane w siatce, a jeszcze nie zapisane, nie są widoczne dla NewId:
                object maxId = this.faktury.Compute("MAX(ID)", null);
                // Takes the larger of the database counter and the local maximum plus one. For a
                // counter of 120 and a local MAX of 125 the new ID is 126. On an empty table
                // Compute returns DBNull, so the local part is 0.
                row.ID = Math.Max((decimal)NewID.NewId("FAKTURY", Properties.Settings.Default.BralerioConnectionString), maxId is decimal ? (decimal)maxId + 1 : 0);
                // Both dates get today's date, so a row added in a register for another year falls
                // outside the year filter and is not shown.
                row.DATA_WYST = row.DATA_WYDR = DateTime.Today.ToString("yyyyMMdd");
            };
            // Nowa faktura przyciskiem "Dodaj", widok bez sortowania (kolejność daje zapytanie): pod Mono
            // wiersz nowej faktury siatki i przesunięcie wiersza w posortowanym widoku zapętlają siatkę.
            this.siatka.DataSource = new DataView(this.faktury, "DATA_WYST LIKE '" + this.rok + "%'", "", DataViewRowState.CurrentRows);
            this.save.Click += (sender, e_) => this.Save();
            // NewRow fires the TableNewRow handler that assigns the ID; Rows.Add then puts the row
            // into the table as Added.
            this.dodaj.Click += (sender, e_) => this.faktury.Rows.Add(this.faktury.NewRow());
        }

        private void Save()
        {
            try
            {
                // Validate commits the focused control's pending value and EndEdit closes the
                // grid's cell edit, so the last typed value is included in Update.
                this.Validate();
                this.siatka.EndEdit();
                this.adapter.Update();
            }
            catch (Exception ex)
            {
                // A fresh Guid as key cannot clash with keys already in the exception's Data,
                // where Add would throw on a duplicate.
                ex.Data.Add(Guid.NewGuid(), "Nie można zapisać rejestru faktur.");
                ExceptionHandler.Handle(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The adapter exists only after OnLoad, so the null check covers a form disposed
            // before loading.
            if (disposing && this.adapter != null)
                this.adapter.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.siatka = new DataGridView();
            this.save = new CButton();
            this.dodaj = new CButton();
            ((System.ComponentModel.ISupportInitialize)(this.siatka)).BeginInit();
            this.SuspendLayout();
            // 
            // siatka
            // 
            this.siatka.AllowUserToAddRows = false;
            this.siatka.Dock = DockStyle.Fill;
            this.siatka.Name = "siatka";
            this.siatka.TabIndex = 0;
            // 
            // save
            // 
            this.save.Dock = DockStyle.Bottom;
            this.save.Name = "save";
            this.save.TabIndex = 1;
            this.save.Text = "Zapisz";
            this.save.UseVisualStyleBackColor = true;
            // 
            // dodaj
            // 
            this.dodaj.Dock = DockStyle.Bottom;
            this.dodaj.Name = "dodaj";
            this.dodaj.TabIndex = 2;
            this.dodaj.Text = "Dodaj";
            this.dodaj.UseVisualStyleBackColor = true;
            // 
            // FFaktury
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.siatka);
            this.Controls.Add(this.save);
            this.Controls.Add(this.dodaj);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "FFaktury";
            ((System.ComponentModel.ISupportInitialize)(this.siatka)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
