/*
 * A small dialog for choosing a month: the picker shows only year and month, and OK or Cancel
 * closes it through its DialogResult.
 */
using System;
using System.Windows.Forms;
using Milanix.CommonComponents.Forms;

namespace Bralerio.RCP.Monthly
{
	/// <summary>
	/// Okno wyboru miesiąca rejestru.
	/// </summary>
	public class FMonth : CForm
	{
		private CLabel monthLabel;
		private CDateTimePicker month;
		private CButton save;
		private CButton cancel;

		public FMonth() : base()
		{
			InitializeComponent();
			this.month.Value = DateTime.Today;
		}

		/// <summary>
		/// Pierwszy dzień wybranego miesiąca.
		/// </summary>
		public DateTime Month
		{
			// The picker may hold any day, but the getter always returns day 1 of the chosen month
			// and year.
			get { return new DateTime(this.month.Value.Year, this.month.Value.Month, 1); }
			set { this.month.Value = value; }
		}

		private void InitializeComponent()
		{
			this.monthLabel = new CLabel();
			this.month = new CDateTimePicker();
			this.save = new CButton();
			this.cancel = new CButton();
			this.SuspendLayout();
			// 
			// monthLabel
			// 
			this.monthLabel.Location = new System.Drawing.Point(12, 15);
			this.monthLabel.Name = "monthLabel";
			this.monthLabel.Size = new System.Drawing.Size(60, 13);
			this.monthLabel.TabIndex = 0;
			this.monthLabel.Text = "Miesiąc:";
			// 
			// month
			// 
			this.month.CustomFormat = "yyyy-MM";
			this.month.Location = new System.Drawing.Point(78, 12);
			this.month.Name = "month";
			this.month.ShowUpDown = true;
			this.month.Size = new System.Drawing.Size(100, 20);
			this.month.TabIndex = 1;
			// 
			// save
			// 
			this.save.DialogResult = DialogResult.OK;
			this.save.Location = new System.Drawing.Point(22, 48);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(75, 23);
			this.save.TabIndex = 2;
			this.save.Text = "OK";
			this.save.UseVisualStyleBackColor = true;
			// 
			// cancel
			// 
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(103, 48);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 3;
			this.cancel.Text = "Anuluj";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// FMonth
			// 
			this.AcceptButton = this.save;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(194, 83);
			this.Controls.Add(this.monthLabel);
			this.Controls.Add(this.month);
			this.Controls.Add(this.save);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FMonth";
			this.Text = "Wybierz miesiąc";
			this.ResumeLayout(false);
		}
	}
}
