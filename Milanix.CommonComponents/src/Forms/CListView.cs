using System.ComponentModel;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Lista w widoku szczegółów, zaznaczająca całe wiersze i sortowana kliknięciem nagłówka kolumny
	/// (ponowne kliknięcie tej samej kolumny odwraca kierunek).
	/// </summary>
	public class CListView : System.Windows.Forms.ListView
	{
		private LVColumnSorter lvColumnSorter = new LVColumnSorter();

		public CListView() : base()
		{
			this.View = View.Details;
			this.FullRowSelect = true;
			this.HideSelection = false;
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);

			if (e.Column == this.LVColumnSorter.SortColumn)
			{
				this.lvColumnSorter.Order = this.lvColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				this.lvColumnSorter.SortColumn = e.Column;
				this.lvColumnSorter.Order = SortOrder.Ascending;
			}

			this.Sort();
		}

		/// <summary>
		/// Obiekt porównujący wiersze listy. Lista jest sortowana dopiero od pierwszego odwołania do
		/// niego; wcześniej wiersze stoją w kolejności dodania.
		/// </summary>
		[Browsable(false)]
		public LVColumnSorter LVColumnSorter
		{
			get
			{
				if (this.ListViewItemSorter == null)
					this.ListViewItemSorter = this.lvColumnSorter;
				return this.lvColumnSorter;
			}
		}
	}
}
