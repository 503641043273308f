using System;
using System.Collections.ObjectModel;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Dodanie dokumentu; ustawienie Cancel odrzuca dokument.
	/// </summary>
	public delegate void AddDocumentEventHandler(object sender, AddDocumentEventArgs e);

	/// <summary>
	/// Odczyt (Load) lub zapis (Save) treści dokumentu.
	/// </summary>
	public delegate void EditDocumentEventHandler(object sender, EditDocumentEventArgs e);

	/// <summary>
	/// Usunięcie dokumentów; pRemovedGuids zwraca identyfikatory faktycznie usuniętych dokumentów.
	/// </summary>
	public delegate void RemoveDocumentsEventHandler(object sender, Collection<Guid> pGuids, out Collection<Guid> pRemovedGuids);

	/// <summary>
	/// Zakończenie edycji dokumentu.
	/// </summary>
	public delegate void AfterDocumentEditEventHandler(object sender, Document pDocument);

	/// <summary>
	/// Początek edycji dokumentu; ustawienie Cancel przerywa edycję.
	/// </summary>
	public delegate void BeforeDocumentEditEventHandler(object sender, BeforeDocumentEditEventArgs e);
}
