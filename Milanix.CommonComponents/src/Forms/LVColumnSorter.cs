using System.Collections;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Porównuje wiersze ListView według tekstu kolumny SortColumn, w kierunku Order (None - bez sortowania).
	/// </summary>
	public class LVColumnSorter : IComparer
	{
		private int sortColumn = 0;
		private SortOrder order = SortOrder.None;
		private CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

		public int Compare(object x, object y)
		{
			if (this.order == SortOrder.None)
				return 0;

			int result = this.comparer.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y));

			return this.order == SortOrder.Ascending ? result : -result;
		}

		private string GetText(ListViewItem pItem)
		{
			// Wiersz bez tej kolumny liczy się jako pusty tekst.
			return this.sortColumn < pItem.SubItems.Count ? pItem.SubItems[this.sortColumn].Text : string.Empty;
		}

		public int SortColumn
		{
			get { return this.sortColumn; }
			set { this.sortColumn = value; }
		}

		public SortOrder Order
		{
			get { return this.order; }
			set { this.order = value; }
		}
	}
}
