using System;
using System.Data;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Rejestr faktur roku (K_FAKTURY bazy Bralerio): dopisywanie i zmiana faktur w siatce, zapis
    /// przez DataTableAdapter. Nowa faktura dostaje ID z numeracji K_IDENT.
    /// </summary>
    public class FFaktury : CForm
    {
        private string rok;
        private DMDataSet.K_FAKTURYDataTable faktury = new DMDataSet.K_FAKTURYDataTable();
        private DataTableAdapter adapter;
        private DataGridView siatka;
        private CButton save;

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

            this.adapter = new DataTableAdapter(this.faktury, "select * from K_FAKTURY order by num_fakt", Properties.Settings.Default.BralerioConnectionString);
            this.adapter.Fill();
            this.faktury.TableNewRow += (sender, e_) =>
            {
                DMDataSet.K_FAKTURYRow row = (DMDataSet.K_FAKTURYRow)e_.Row;
                row.ID = (decimal)NewID.NewId("FAKTURY", Properties.Settings.Default.BralerioConnectionString);
                row.DATA_WYST = row.DATA_WYDR = DateTime.Today.ToString("yyyyMMdd");
            };
            this.siatka.DataSource = new DataView(this.faktury, "DATA_WYST LIKE '" + this.rok + "%'", "NUM_FAKT", DataViewRowState.CurrentRows);
            this.save.Click += (sender, e_) => this.Save();
        }

        private void Save()
        {
            try
            {
                this.Validate();
                this.siatka.EndEdit();
                this.adapter.Update();
            }
            catch (Exception ex)
            {
                ex.Data.Add(Guid.NewGuid(), "Nie można zapisać rejestru faktur.");
                ExceptionHandler.Handle(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.adapter != null)
                this.adapter.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.siatka = new DataGridView();
            this.save = new CButton();
            ((System.ComponentModel.ISupportInitialize)(this.siatka)).BeginInit();
            this.SuspendLayout();
            // 
            // siatka
            // 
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
            // FFaktury
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.siatka);
            this.Controls.Add(this.save);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "FFaktury";
            ((System.ComponentModel.ISupportInitialize)(this.siatka)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
