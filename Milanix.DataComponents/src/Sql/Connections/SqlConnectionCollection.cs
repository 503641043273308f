using System.Collections.Generic;
using System.Data.SqlClient;

namespace Milanix.DataComponents.Sql.Connections
{
	/// <summary>
	/// Kolekcja połączeń ze źródłami danych.
	/// </summary>
	public class SqlConnectionCollection : System.Collections.ObjectModel.Collection<SqlConnection>
	{
		/// <summary>
		/// Zdarzenie pojawiające się w sytuacji kiedy jakiekolwiek połączenie ze źródłem danych zostanie otwarte, zamknięte, odłączone lub nawiązane.
		/// </summary>
		internal event ConnectionsListChangedEventHandler ConnectionsListChanged;

		// Add, Insert, Remove, RemoveAt and Clear of the base class all end in the hooks below,
		// which raise ConnectionsListChanged once for each change; removing a connection that is
		// not in the list changes nothing and raises nothing.

		/// <summary>
		/// Usuwa wszystkie elementy z kolekcji.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();


			if (this.ConnectionsListChanged != null)
				this.ConnectionsListChanged();
		}

		/// <summary>
		/// Wstawia połączenie do określonego miejsca w kolekcji.
		/// </summary>
		/// <param name="index">Index, na którym musi być umieszczone połączenie (numerując od zera).</param>
		/// <param name="item">Połączenie do wstawienia do kolekcji.</param>
		protected override void InsertItem(int index, SqlConnection item)
		{
			base.InsertItem(index, item);


			if (this.ConnectionsListChanged != null)
				this.ConnectionsListChanged();
		}
		
		/// <summary>
		/// Usuwa połączenie ze wskazanego miejsca w kolekcji.
		/// </summary>
		/// <param name="index">Index, z którego ma zostać usunięte połączenie (numerując od zera).</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);

					
			if (this.ConnectionsListChanged != null)
				this.ConnectionsListChanged();
		}

		/// <summary>
		/// Ustawia połączenie w określonym miejscu kolekcji.
		/// </summary>
		/// <param name="index">Index, na którym ma zostać umieszczone połączenie (numerując od zera).</param>
		/// <param name="item">Połączenie do umieszczenia na określonym miejscu kolekcji.</param>
		protected override void SetItem(int index, SqlConnection item)
		{
			// Replacing an element raises the event once, as every other change does.
			base.SetItem(index, item);

			
			if (this.ConnectionsListChanged != null)
				this.ConnectionsListChanged();
		}
	}
}
