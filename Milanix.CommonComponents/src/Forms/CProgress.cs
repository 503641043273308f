using System;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Okno postępu długiej operacji: opis (Label0), pasek (ProgressBar0) i przycisk przerwania,
	/// który ustawia AbortRequested; operacja sama sprawdza tę flagę.
	/// </summary>
	public class CProgress : CForm
	{
		private bool abortRequested = false;
		private bool end = false;
		private CLabel label0;
		private ProgressBar progressBar0;
		private CButton abort;

		public CProgress() : base()
		{
			InitializeComponent();
			this.abort.Click += (sender, e) =>
			{
				this.abortRequested = true;
				this.abort.Enabled = false;
			};
		}

		/// <summary>
		/// Opis bieżącego kroku.
		/// </summary>
		public CLabel Label0
		{
			get { return this.label0; }
		}

		/// <summary>
		/// Pasek postępu.
		/// </summary>
		public ProgressBar ProgressBar0
		{
			get { return this.progressBar0; }
		}

		/// <summary>
		/// Czy użytkownik zażądał przerwania operacji. Odczyt obsługuje oczekujące kliknięcia.
		/// </summary>
		public bool AbortRequested
		{
			get
			{
				Application.DoEvents();
				return this.abortRequested;
			}
		}

		/// <summary>
		/// Czy operacja się zakończyła; dopiero wtedy użytkownik może zamknąć okno, wcześniej
		/// zamknięcie okna jest żądaniem przerwania.
		/// </summary>
		public bool End
		{
			get { return this.end; }
			set { this.end = value; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!this.end && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.abortRequested = true;
			}
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			this.label0 = new CLabel();
			this.progressBar0 = new ProgressBar();
			this.abort = new CButton();
			this.SuspendLayout();
			// 
			// label0
			// 
			this.label0.Location = new System.Drawing.Point(12, 9);
			this.label0.Name = "label0";
			this.label0.Size = new System.Drawing.Size(410, 30);
			this.label0.TabIndex = 0;
			// 
			// progressBar0
			// 
			this.progressBar0.Location = new System.Drawing.Point(12, 42);
			this.progressBar0.Name = "progressBar0";
			this.progressBar0.Size = new System.Drawing.Size(410, 23);
			this.progressBar0.TabIndex = 1;
			// 
			// abort
			// 
			this.abort.Location = new System.Drawing.Point(347, 71);
			this.abort.Name = "abort";
			this.abort.Size = new System.Drawing.Size(75, 23);
			this.abort.TabIndex = 2;
			this.abort.Text = "Przerwij";
			this.abort.UseVisualStyleBackColor = true;
			// 
			// CProgress
			// 
			this.ClientSize = new System.Drawing.Size(434, 104);
			this.ControlBox = false;
			this.Controls.Add(this.label0);
			this.Controls.Add(this.progressBar0);
			this.Controls.Add(this.abort);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "CProgress";
			this.ResumeLayout(false);
		}
	}
}
