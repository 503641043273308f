using System;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Klasa reprezentuje argument zdarzenia BeforeDocumentEdit dla klasy <see cref="DocumentsPanel">DocumentsPanel</see>.
	/// </summary>
	public class BeforeDocumentEditEventArgs
	{
		private Document document = null;
		/// <summary>
		/// Cancel starts false, so the operation goes ahead unless a handler sets it to true.
		/// </summary>
		private bool cancel = false;

		/// <summary>
		/// Tworzy nowe wystąpienie klasy <see cref="BeforeDocumentEditEventArgs">BeforeDocumentEditEventArgs</see> dla dokumentu o postaci <paramref name="pDocument"/>.
		/// </summary>
		/// <param name="pDocument">Dokument, którego dotyczy zdarzenie.</param>
		public BeforeDocumentEditEventArgs( Document pDocument )
		{
			// A document is required, so the Document property is never null.
			if (pDocument == null)
				throw new Exception("pDocument");

			document = pDocument;
		}
		
		/// <summary>
		/// Właściwość pozwala odczytać dokument, którego dotyczy zdarzenie.
		/// </summary>
		public Document Document
		{
			get { return this.document; }
		}

		/// <summary>
		/// Właściwość pozwala na określenie czy wykonywanie operacji na dokumencie ma zostać zablokowane.
		/// </summary>
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}
	}
}
