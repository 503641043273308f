/*
 * Shows one month of K_ERCP rows as a list of days and saves each edit at once. Open first asks
 * for a month with FMonth and then builds the form. The form's constructor loads every row of
 * K_ERCP into an in-memory table through the adapter. When asked to, CreateMonth adds one row per
 * day before the form is shown. MonthRows picks the chosen month out of the loaded rows, and both
 * CreateMonth and RefreshList rely on it. Each list item carries its row in Tag, so EditActivity
 * changes that exact row and pushes it back through the same adapter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;

namespace Bralerio.RCP.Monthly
{
	/// <summary>
	/// Czynności jednego miesiąca rejestru (K_ERCP): lista dni; aktywowanie dnia otwiera jego edycję
	/// (Activity w CPropertysBrowser), a zmiany są od razu zapisywane.
	/// </summary>
	public class MonthActivities : CForm
	{
		/// <summary>
		/// Always holds the first day of a month, so CreateMonth can start its day loop from it and
		/// MonthRows can build the month prefix.
		/// </summary>
		private DateTime month;
		private RCPDataSet.K_ERCPDataTable activities = new RCPDataSet.K_ERCPDataTable();
		private DataTableAdapter adapter;
		private CListView list0;
		private System.ComponentModel.IContainer components = null;

		public MonthActivities(DateTime pMonth) : base()
		{
			this.month = new DateTime(pMonth.Year, pMonth.Month, 1);
			InitializeComponent();
			this.Text = "Rejestr czasu pracy: " + DateTimeManipulator.GetMonthName(this.month.Month) + " " + this.month.Year;
			// The query has no filter, so the whole table is loaded here and the month is selected
			// later in memory by MonthRows.
			this.adapter = new DataTableAdapter(this.activities, "select * from K_ERCP");
			this.adapter.Fill();
		}

		/// <summary>
		/// Pyta o miesiąc i tworzy go (po jednej czynności na każdy dzień), a następnie go pokazuje.
		/// </summary>
		public static void Add()
		{
			Open(true);
		}

		/// <summary>
		/// Pyta o miesiąc i pokazuje jego czynności; gdy pCreate - najpierw tworzy brakujący miesiąc.
		/// </summary>
		internal static void Open(bool pCreate)
		{
			using (FMonth fMonth = new FMonth())
			{
				// Any result other than OK, including closing the dialog, returns without creating
				// or showing a form.
				if (fMonth.ShowDialog(CommonComponentsSettings.ApplicationMainForm) != DialogResult.OK)
					return;

				try
				{
					MonthActivities register = new MonthActivities(fMonth.Month);
					if (pCreate)
						register.CreateMonth();
					// The form becomes an MDI child only when the main form is an MDI container;
					// otherwise it opens as a separate window.
					if (CommonComponentsSettings.ApplicationMainForm != null && CommonComponentsSettings.ApplicationMainForm.IsMdiContainer)
						register.MdiParent = CommonComponentsSettings.ApplicationMainForm;
					register.Show();
				}
				catch (Exception ex)
				{
					// A new Guid key means Data.Add cannot hit a duplicate key, so the message
					// always reaches the handler together with the exception.
					ex.Data.Add(Guid.NewGuid(), "Nie można otworzyć rejestru czasu pracy.");
					ExceptionHandler.Handle(ex);
				}
			}
		}

		/// <summary>
		/// Zakłada czynności dni miesiąca, jeżeli miesiąc nie ma jeszcze żadnej; wszystkie należą do
		/// jednej karty (IdKar).
		/// </summary>
		private void CreateMonth()
		{
			// If the month already has any row that is not deleted, nothing is added, so Add on an
			// existing month only opens it.
			if (this.MonthRows().Length > 0)
				return;

			Guid card = Guid.NewGuid();
			// Runs from day 1 until AddDays moves into the next month, so a 30-day month gives 30
			// rows and February gives 28 or 29.
			for (DateTime day = this.month; day.Month == this.month.Month; day = day.AddDays(1))
			{
				Activity activity = new Activity();
				activity.IdKar = card;
				activity.Dzien = day;
				activity.DzienOd = day;
				RCPDataSet.K_ERCPRow row = this.activities.NewK_ERCPRow();
				activity.UpdateRow(ref row);
				this.activities.AddK_ERCPRow(row);
			}
			// A single Update sends every row created by the loop; it runs only after all of them
			// are in the table.
			this.adapter.Update();
		}

		private RCPDataSet.K_ERCPRow[] MonthRows()
		{
			// Removing the dashes and keeping six characters turns a text shaped like YYYY-MM-DD
			// into YYYYMM. That prefix is matched against the start of the DZIEN text, and the
			// matching rows are sorted as text.
			string prefix = DateTimeManipulator.ToCommonInterpretation(this.month).Replace("-", "").Substring(0, 6);
			return this.activities.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.DZIEN.StartsWith(prefix)).OrderBy(r => r.DZIEN).ToArray();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Returns in the designer before any handler is wired or any row is read.
			if (this.DesignMode)
				return;

			this.list0.ItemActivate += (sender, e_) => this.EditActivity();
			this.RefreshList();
		}

		private void RefreshList()
		{
			this.list0.BeginUpdate();
			this.list0.Items.Clear();
			foreach (RCPDataSet.K_ERCPRow row in this.MonthRows())
			{
				Activity activity = new Activity(row);
				ListViewItem item = this.list0.Items.Add(DateTimeManipulator.ToCommonInterpretation(activity.Dzien));
				item.SubItems.Add(DateTimeManipulator.GetPolishDayOfWeek(activity.Dzien));
				item.SubItems.Add(activity.God);
				item.SubItems.Add(activity.Gdo);
				item.SubItems.Add(activity.Suma);
				item.SubItems.Add(activity.Gnocne);
				item.SubItems.Add(activity.Holiday ? "tak" : "");
				item.SubItems.Add(activity.Locked ? "tak" : "");
				// The row itself is stored, so EditActivity works on that row directly and does
				// not look it up again.
				item.Tag = row;
			}
			this.list0.EndUpdate();
		}

		/// <summary>
		/// Edycja czynności wskazanej na liście i zapis do K_ERCP.
		/// </summary>
		private void EditActivity()
		{
			if (this.list0.SelectedItems.Count != 1)
				return;

			// MultiSelect is off, so exactly one selected item is the only case that continues.
			RCPDataSet.K_ERCPRow row = (RCPDataSet.K_ERCPRow)this.list0.SelectedItems[0].Tag;
			Activity activity = new Activity(row);
			activity.DisplayRaw();
			// Once DisplayRaw returns, the activity is written back into the same row and then
			// saved. If the save fails, the handler is called and the list is still rebuilt from
			// the table.
			activity.UpdateRow(ref row);
			try
			{
				this.adapter.Update();
			}
			catch (Exception ex)
			{
				ex.Data.Add(Guid.NewGuid(), "Nie można zapisać czynności.");
				ExceptionHandler.Handle(ex);
			}
			this.RefreshList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				// The adapter is created in the constructor, so it is released together with the
				// form.
				this.adapter.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.list0 = new CListView();
			this.SuspendLayout();
			// 
			// list0
			// 
			this.list0.Columns.Add("Dzień", 90);
			this.list0.Columns.Add("", 90);
			this.list0.Columns.Add("Od", 60);
			this.list0.Columns.Add("Do", 60);
			this.list0.Columns.Add("Suma", 60);
			this.list0.Columns.Add("Nocne", 60);
			this.list0.Columns.Add("Święto", 60);
			this.list0.Columns.Add("Blokada", 60);
			this.list0.Dock = DockStyle.Fill;
			this.list0.MultiSelect = false;
			this.list0.Name = "list0";
			this.list0.TabIndex = 0;
			// 
			// MonthActivities
			// 
			this.ClientSize = new System.Drawing.Size(600, 560);
			this.Controls.Add(this.list0);
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.Name = "MonthActivities";
			this.ShowIcon = true;
			this.ResumeLayout(false);
		}
	}
}
