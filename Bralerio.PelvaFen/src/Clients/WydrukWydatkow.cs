/*
 * Dialog for choosing an expense print: a date range and an expense code picked from a combo box
 * that the constructor fills. Drukuj closes it with DialogResult.OK and Anuluj with Cancel, and
 * they are also bound to Enter and Escape. The public pickers and combo box let the code that
 * opens the form read the choices.
 */
using System;

namespace Bralerio.PelvaFen.Clients
{
	public class WydrukWydatkow : System.Windows.Forms.Form
	{
		private Milanix.CommonComponents.Forms.CButton anulujPrzycisk;
		private Milanix.CommonComponents.Forms.CButton drukujPrzycisk;
        private System.Windows.Forms.Label dodanyLabel;
        private System.Windows.Forms.Label label1;
		public Milanix.CommonComponents.Forms.CDateTimePicker dataOd;
		public Milanix.CommonComponents.Forms.CDateTimePicker dataDo;
		public System.Windows.Forms.Label label2;
		public Milanix.CommonComponents.Forms.CComboBox kod1;
		
		private ParametryPoszukiwaniaKlienta parametry = null;

		private System.ComponentModel.IContainer components = null;

        public WydrukWydatkow()
		{
			InitializeComponent();
            // InitializeComponent must run first because it creates kod1. The codes are added as
            // combo items in the order they appear in this string.
            string text = "CZYNSZ;DELEGAC;ENERGIA;INNE;ADAM_W;BOGDAN_W;KREDYTY;KSIEG;LEASING;OCHRONA;PODATEK;SAMOCHOD;SOCJAL;SPRZATAN;SPRZET;TELEFON;UBEZP;VAT;CEZARY;DAREK_W;WYPLATY;ZUS";
            // char.Parse turns the one-character string into ';', so "CZYNSZ;DELEGAC" would give
            // two items. An empty piece between two semicolons would become an empty item.
            string[] c = text.Split(char.Parse(";"));
            for (int i = 0; i < c.Length;i++ )
            kod1.Items.Add(c[i]);
            
		}

		/// <summary>
		/// Po załadowaniu okna następuje sterowanie dostępem do kontrolek.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (this.DesignMode || parametry == null)
				return;
			
			Steruj();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			if (this.DialogResult == System.Windows.Forms.DialogResult.OK && this.parametry != null)
			{
				
			}
		}

		/// <summary>
		/// Sterowanie podstawowymi parametrami formularza i jego kontrolek.
		/// </summary>
		private void Steruj()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wymagana metoda obsługi projektanta, nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
            this.anulujPrzycisk = new Milanix.CommonComponents.Forms.CButton();
            this.drukujPrzycisk = new Milanix.CommonComponents.Forms.CButton();
            this.dataOd = new Milanix.CommonComponents.Forms.CDateTimePicker();
            this.dodanyLabel = new System.Windows.Forms.Label();
            this.dataDo = new Milanix.CommonComponents.Forms.CDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.kod1 = new Milanix.CommonComponents.Forms.CComboBox();
            this.SuspendLayout();
            // 
            // anulujPrzycisk
            // 
            this.anulujPrzycisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.anulujPrzycisk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.anulujPrzycisk.Location = new System.Drawing.Point(295, 94);
            this.anulujPrzycisk.Name = "anulujPrzycisk";
            this.anulujPrzycisk.Size = new System.Drawing.Size(75, 23);
            this.anulujPrzycisk.TabIndex = 8;
            this.anulujPrzycisk.Text = "&Anuluj";
            this.anulujPrzycisk.UseVisualStyleBackColor = true;
            // 
            // drukujPrzycisk
            // 
            this.drukujPrzycisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drukujPrzycisk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.drukujPrzycisk.Location = new System.Drawing.Point(214, 94);
            this.drukujPrzycisk.Name = "drukujPrzycisk";
            this.drukujPrzycisk.Size = new System.Drawing.Size(75, 23);
            this.drukujPrzycisk.TabIndex = 7;
            this.drukujPrzycisk.Text = "&Drukuj >>";
            this.drukujPrzycisk.UseVisualStyleBackColor = true;
            // 
            // dataOd
            // 
            this.dataOd.Location = new System.Drawing.Point(100, 12);
            this.dataOd.Name = "dataOd";
            this.dataOd.Size = new System.Drawing.Size(90, 20);
            this.dataOd.TabIndex = 10;
            // 
            // dodanyLabel
            // 
            this.dodanyLabel.AutoSize = true;
            this.dodanyLabel.Location = new System.Drawing.Point(32, 19);
            this.dodanyLabel.Name = "dodanyLabel";
            this.dodanyLabel.Size = new System.Drawing.Size(48, 13);
            this.dodanyLabel.TabIndex = 9;
            this.dodanyLabel.Text = "Data od:";
            // 
            // dataDo
            // 
            this.dataDo.Location = new System.Drawing.Point(100, 36);
            this.dataDo.Name = "dataDo";
            this.dataDo.Size = new System.Drawing.Size(90, 20);
            this.dataDo.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Data do:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Wydatek:";
            // 
            // kod1
            // 
            this.kod1.FormattingEnabled = true;
            this.kod1.Location = new System.Drawing.Point(100, 59);
            this.kod1.Name = "kod1";
            this.kod1.Size = new System.Drawing.Size(133, 21);
            this.kod1.TabIndex = 17;
            // 
            // WydrukWydatkow
            // 
            this.AcceptButton = this.drukujPrzycisk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.anulujPrzycisk;
            this.ClientSize = new System.Drawing.Size(382, 129);
            this.Controls.Add(this.kod1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataDo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataOd);
            this.Controls.Add(this.dodanyLabel);
            this.Controls.Add(this.drukujPrzycisk);
            this.Controls.Add(this.anulujPrzycisk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WydrukWydatkow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wydruk wydatków";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
