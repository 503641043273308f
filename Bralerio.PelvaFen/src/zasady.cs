/*
 * Shows a fixed, read-only text with the rules for settling business-trip expenses in a multiline
 * box, built when the form loads. The only button hides the form instead of closing it, so the
 * same instance can be shown again without being rebuilt.
 */
namespace Bralerio.PelvaFen
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Formularz z zasadami wypełniania formularza delegacji
    /// </summary>
    public class zasady : System.Windows.Forms.Form
	{
		/// <summary>
		/// The only button, labelled KONIEC; InitializeComponent connects it to button1_Click.
		/// </summary>
		private System.Windows.Forms.Button button1;
        /// <summary>
        /// Read-only multiline box with a vertical scroll bar, set in Courier New so the indented
        /// items and dashed underlines line up.
        /// </summary>
        private System.Windows.Forms.TextBox zas;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; the text is filled in when Load fires.
		/// </summary>
		public zasady()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void zasady_Load(object sender, System.EventArgs e)
		{
			// The box is emptied first, then each line is appended with a "\r\n" ending, which a
			// multiline TextBox shows as a line break.
			zas.Text = "";

			zas.Text = zas.Text + "ZASADY ROZLICZANIA DELEGACJI    \r\n";
			zas.Text = zas.Text + "----------------------------\r\n";
			zas.Text = zas.Text + "\r\n";

			zas.Text = zas.Text + "1) dokumentowanie wydatków\r\n";
			zas.Text = zas.Text + "   a) wszystkie wydatki winny być udokumentowane bądź fakturą bądź paragonem\r\n";
			zas.Text = zas.Text + "   b) faktura na paliwo winna zawierać numer rejestracyjny samochodu\r\n";
			zas.Text = zas.Text + "   c) faktury ze stacji benzynowych winny zawierać wyłącznie koszty paliwa,olejów i płynów\r\n";
			zas.Text = zas.Text + "      Część rozliczeń BRALERIO z kontrahentami oparta jest o zwrot wydatków za paliwo, \r\n";
			zas.Text = zas.Text + "      przedkładanie więc faktur, zawierających przykładowo prócz paliwa 3 red bulle jest niepoważne.\r\n";
		
			zas.Text = zas.Text + "2) dokumentowanie wyjazdu\r\n";
			zas.Text = zas.Text + "   a) każdy wyjazd służbowy winien być potwierdzony pieczątką zakładu którego delegacja dotyczy\r\n";
			zas.Text = zas.Text + "   b) wszystkie faktury i wydatki winny być wskanowane do niniejszego programu\r\n";
			zas.Text = zas.Text + "   c) delegacja winna być rozliczona w ciągu 2 dni od zakończenia delegacji\r\n";
		
			zas.Text = zas.Text + "3) procedura rozliczania delegacji\r\n";
			zas.Text = zas.Text + "   a) wszystkie dokumenty zostają wskanowane do niniejszego programu\r\n";
			zas.Text = zas.Text + "   b) koszty delegacji zostają rozbite na poszczególne pozycje, i wpisane do programu\r\n";
			zas.Text = zas.Text + "   c) dokumentacja delegacji przekazana zostaje do księgowości\r\n";
			zas.Text = zas.Text + "   d) delegacja podlega sprawdzeniu, po zaakceptowaniu rozliczenia, w polu POTWIERDZENIE pojawia się X\r\n";
			zas.Text = zas.Text + "   e) ekwiwalent za delegację przysługuje wyłącznie za delegacje potwierdzone\r\n";
		
			zas.Text = zas.Text + "   \r\n";
			// The closing warning follows the numbered sections after a blank line.
			zas.Text = zas.Text + "UWAGA!\r\n";
			zas.Text = zas.Text + "-----   \r\n";
			zas.Text = zas.Text + "delegacje nierozliczone w ciągu 7 dni od daty zakończenia delegacji zostaną automatycznie   \r\n";
			zas.Text = zas.Text + "potwierdzone a kwota nierozliczona wpisana zostanie na składnik zmienny potrącenia płacy zasadniczej   \r\n";

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The form has no control box in its title bar, so this button is the visible way to
			// dismiss it. Hiding keeps the form and its text instead of disposing them.
			this.Visible=false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.button1 = new System.Windows.Forms.Button();
            this.zas = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(691, 439);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 22);
            this.button1.TabIndex = 0;
            this.button1.Text = "KONIEC";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // zas
            // 
            this.zas.BackColor = System.Drawing.Color.White;
            this.zas.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.zas.Location = new System.Drawing.Point(12, 12);
            this.zas.Multiline = true;
            this.zas.Name = "zas";
            this.zas.ReadOnly = true;
            this.zas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.zas.Size = new System.Drawing.Size(800, 421);
            this.zas.TabIndex = 25;
            // 
            // zasady
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 473);
            this.ControlBox = false;
            this.Controls.Add(this.zas);
            this.Controls.Add(this.button1);
            this.Name = "zasady";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zasady rozliczania delegacji";
            this.Load += new System.EventHandler(this.zasady_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
