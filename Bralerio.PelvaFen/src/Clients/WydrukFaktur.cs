/*
 * Dialog for choosing invoice print options: a date range, an invoice text field, three skip
 * checkboxes and a payment term box. Drukuj closes it with DialogResult.OK and Anuluj with Cancel,
 * and they are also bound to Enter and Escape. The public controls let the code that opens the
 * form read the choices afterwards.
 */
using System;

namespace Bralerio.PelvaFen.Clients
{
	public class WydrukFaktur : System.Windows.Forms.Form
	{
		private Milanix.CommonComponents.Forms.CButton anulujPrzycisk;
		private Milanix.CommonComponents.Forms.CButton drukujPrzycisk;
		public Milanix.CommonComponents.Forms.CDateTimePicker dataOd;
		public Milanix.CommonComponents.Forms.CDateTimePicker dataDo;
		public Milanix.CommonComponents.Forms.CCheckBox pomijacEmail;
		public Milanix.CommonComponents.Forms.CCheckBox pomijacOpieki;
		public Milanix.CommonComponents.Forms.CCheckBox pomijacUslugi;
		public Milanix.CommonComponents.Forms.CTextBox faktury;
		public System.Windows.Forms.Label label2;
		public Milanix.CommonComponents.Forms.CTextBox katalog;
		public System.Windows.Forms.Label label3;
		public Milanix.CommonComponents.Forms.CTextBox termin;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label dodanyLabel;
		public System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Stays null unless set from outside this class; OnLoad and OnClosing do their work only
		/// when it is not null.
		/// </summary>
		private ParametryPoszukiwaniaKlienta parametry = null;

		private System.ComponentModel.IContainer components = null;

		public WydrukFaktur()
		{
			InitializeComponent();
			
		}

		/// <summary>
		/// Po załadowaniu okna następuje sterowanie dostępem do kontrolek.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// DesignMode keeps the control setup from running inside the forms designer, and
			// without parametry there is nothing to set up.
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


		private void pomijacUslugi_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent here creates no container, so components can stay null and needs
			// this check.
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
			this.pomijacEmail = new Milanix.CommonComponents.Forms.CCheckBox();
			this.pomijacOpieki = new Milanix.CommonComponents.Forms.CCheckBox();
			this.pomijacUslugi = new Milanix.CommonComponents.Forms.CCheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.faktury = new Milanix.CommonComponents.Forms.CTextBox();
			this.katalog = new Milanix.CommonComponents.Forms.CTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.termin = new Milanix.CommonComponents.Forms.CTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// anulujPrzycisk
			// 
			this.anulujPrzycisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.anulujPrzycisk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujPrzycisk.Location = new System.Drawing.Point(723, 472);
			this.anulujPrzycisk.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.anulujPrzycisk.Name = "anulujPrzycisk";
			this.anulujPrzycisk.Size = new System.Drawing.Size(149, 44);
			this.anulujPrzycisk.TabIndex = 8;
			this.anulujPrzycisk.Text = "&Anuluj";
			this.anulujPrzycisk.UseVisualStyleBackColor = true;
			// 
			// drukujPrzycisk
			// 
			this.drukujPrzycisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.drukujPrzycisk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.drukujPrzycisk.Location = new System.Drawing.Point(560, 472);
			this.drukujPrzycisk.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.drukujPrzycisk.Name = "drukujPrzycisk";
			this.drukujPrzycisk.Size = new System.Drawing.Size(149, 44);
			this.drukujPrzycisk.TabIndex = 7;
			this.drukujPrzycisk.Text = "&Drukuj >>";
			this.drukujPrzycisk.UseVisualStyleBackColor = true;
			// 
			// dataOd
			// 
			this.dataOd.Location = new System.Drawing.Point(200, 22);
			this.dataOd.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.dataOd.Name = "dataOd";
			this.dataOd.Size = new System.Drawing.Size(176, 31);
			this.dataOd.TabIndex = 10;
			// 
			// dodanyLabel
			// 
			this.dodanyLabel.AutoSize = true;
			this.dodanyLabel.Location = new System.Drawing.Point(64, 36);
			this.dodanyLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.dodanyLabel.Name = "dodanyLabel";
			this.dodanyLabel.Size = new System.Drawing.Size(93, 25);
			this.dodanyLabel.TabIndex = 9;
			this.dodanyLabel.Text = "Data od:";
			// 
			// dataDo
			// 
			this.dataDo.Location = new System.Drawing.Point(200, 69);
			this.dataDo.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.dataDo.Name = "dataDo";
			this.dataDo.Size = new System.Drawing.Size(176, 31);
			this.dataDo.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(64, 82);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 25);
			this.label1.TabIndex = 11;
			this.label1.Text = "Data do:";
			// 
			// pomijacEmail
			// 
			this.pomijacEmail.Location = new System.Drawing.Point(64, 186);
			this.pomijacEmail.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.pomijacEmail.Name = "pomijacEmail";
			this.pomijacEmail.Size = new System.Drawing.Size(372, 29);
			this.pomijacEmail.TabIndex = 13;
			this.pomijacEmail.Text = "Pomijać faktury wysyłane emailem";
			this.pomijacEmail.UseVisualStyleBackColor = true;
			// 
			// pomijacOpieki
			// 
			this.pomijacOpieki.Location = new System.Drawing.Point(64, 221);
			this.pomijacOpieki.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.pomijacOpieki.Name = "pomijacOpieki";
			this.pomijacOpieki.Size = new System.Drawing.Size(183, 29);
			this.pomijacOpieki.TabIndex = 14;
			this.pomijacOpieki.Text = "Pomijac opieki";
			this.pomijacOpieki.UseVisualStyleBackColor = true;
			// 
			// pomijacUslugi
			// 
			this.pomijacUslugi.Location = new System.Drawing.Point(64, 256);
			this.pomijacUslugi.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.pomijacUslugi.Name = "pomijacUslugi";
			this.pomijacUslugi.Size = new System.Drawing.Size(468, 29);
			this.pomijacUslugi.TabIndex = 15;
			this.pomijacUslugi.Text = "Pomijać usługi, licencje i opieki nieregularne";
			this.pomijacUslugi.UseVisualStyleBackColor = true;
			this.pomijacUslugi.CheckedChanged += new System.EventHandler(this.pomijacUslugi_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(64, 128);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 25);
			this.label2.TabIndex = 16;
			this.label2.Text = "Faktury:";
			// 
			// faktury
			// 
			this.faktury.Location = new System.Drawing.Point(200, 119);
			this.faktury.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.faktury.MaxLength = 100;
			this.faktury.Name = "faktury";
			this.faktury.Size = new System.Drawing.Size(536, 31);
			this.faktury.TabIndex = 22;
			// 
			// katalog
			// 
			this.katalog.Location = new System.Drawing.Point(233, 296);
			this.katalog.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.katalog.MaxLength = 100;
			this.katalog.Name = "katalog";
			this.katalog.Size = new System.Drawing.Size(536, 31);
			this.katalog.TabIndex = 24;
			this.katalog.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(64, 304);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 25);
			this.label3.TabIndex = 23;
			this.label3.Text = "Faktury:";
			this.label3.Visible = false;
			// 
			// termin
			// 
			this.termin.Location = new System.Drawing.Point(233, 341);
			this.termin.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.termin.MaxLength = 100;
			this.termin.Name = "termin";
			this.termin.Size = new System.Drawing.Size(88, 31);
			this.termin.TabIndex = 26;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(64, 349);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(159, 25);
			this.label4.TabIndex = 25;
			this.label4.Text = "Termin zapłaty:";
			// 
			// WydrukFaktur
			// 
			this.AcceptButton = this.drukujPrzycisk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.anulujPrzycisk;
			this.ClientSize = new System.Drawing.Size(896, 540);
			this.Controls.Add(this.termin);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.katalog);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.faktury);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pomijacUslugi);
			this.Controls.Add(this.pomijacOpieki);
			this.Controls.Add(this.pomijacEmail);
			this.Controls.Add(this.dataDo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataOd);
			this.Controls.Add(this.dodanyLabel);
			this.Controls.Add(this.drukujPrzycisk);
			this.Controls.Add(this.anulujPrzycisk);
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WydrukFaktur";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wydruk faktur";
			this.ResumeLayout(false);
			this.PerformLayout();

		}		
	}
}
