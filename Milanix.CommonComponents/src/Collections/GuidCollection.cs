using System;
using System.Text;

namespace Milanix.CommonComponents.Collections
{
	/// <summary>
	/// Klasa reprezentuje prostą kolekcję obiektów typu <a cref="System.Guid">Guid</a>.
	/// </summary>
	public class GuidCollection : System.Collections.ObjectModel.Collection<Guid>
	{
		/// <summary>
		/// Metoda pozwala na utworzenie obiektu typu <b>GuidCollection</b> na podstawie łańcucha znaków w formacie GUID z dodatkowymi znakami ';' rozdzielającymi poszczególne elementy listy (np. ";305e5af0-5a1f-49fc-a842-1697cc597b0b;1a6007e1-f99b-43f7-acc0-bd5200ac45b6;2dca581d-ec4b-40f1-8f8d-f91e79c5b379;4f29f9ae-3037-42ef-96ab-149a5efb0bba;"). Domyślnie metoda ignoruje znajdujące się w danych wejściowych elementy nie stanowiące o poprawny ciąg znaków w formacie GUID. Wynikiem jest pusta kolekcja (gdy nie wykryto żadnego poprawnego elementu) lub kolekcja zawierająca elementy z danych wejściowych rozpoznane jako poprawne ciągi znaków w formacie GUID (nie ma możliwości sprawdzenia czy tak zidentyfikowane GUID są unikalne).
		/// </summary>
		/// <param name="pString">Ciąg znaków reprezentujący elementy w formacie GUID, rozdzielone ';'.</param>
		/// <returns>Utworzona kolekcja.</returns>
		public static GuidCollection FromFormatedString(string pString)
		{
			// By default, malformed entries are skipped instead of throwing.
			return FromFormatedString(pString, true);
		}

		/// <summary>
		/// Metoda pozwala na utworzenie obiektu typu <b>GuidCollection</b> na podstawie łańcucha znaków w formacie GUID z dodatkowymi znakami ';' rozdzielającymi poszczególne elementy listy (np. ";305e5af0-5a1f-49fc-a842-1697cc597b0b;1a6007e1-f99b-43f7-acc0-bd5200ac45b6;2dca581d-ec4b-40f1-8f8d-f91e79c5b379;4f29f9ae-3037-42ef-96ab-149a5efb0bba;"). Dodatkowy parametr <b>pIgnoreFormatException</b> pozwala na określenie czy metoda ma ignorować znajdujące się w danych wejściowych elementy nie stanowiące o poprawny ciąg znaków w formacie GUID. Wynikiem jest pusta kolekcja (gdy nie wykryto żadnego poprawnego elementu) lub kolekcja zawierająca elementy z danych wejściowych rozpoznane jako poprawne ciągi znaków w formacie GUID (nie ma możliwości sprawdzenia czy tak zidentyfikowane GUID są unikalne).
		/// </summary>
		/// <param name="pString">Ciąg znaków reprezentujący elementy w formacie GUID, rozdzielone ';'.</param>
		/// <param name="pIgnoreFormatException">Określa czy metoda ma zgłaszać wyjątek typu <a cref="System.FormatException">FormatException</a> (gdy w ciągu <b>pString</b> znajdą się ciągi znaków niespełniające wymogów dla GUID). Domyślnaa wartość <b>true</b>.</param>
		/// <returns>Utworzona kolekcja.</returns>
		public static GuidCollection FromFormatedString(string pString, bool pIgnoreFormatException)
		{
			GuidCollection result = new GuidCollection();

			// sprawdź czy jest co parsować
			if (string.IsNullOrEmpty(pString))
				return result;

			// rozdziel napis na poszczególne elementy
			string[] stringValues = pString.Split(';');
			// Leading, trailing and doubled ';' produce empty pieces. For example, ";a;;b;" splits
			// into "", "a", "", "b", "". The empty pieces are skipped below.
			foreach (string str in stringValues)
			{
				if (!string.IsNullOrEmpty(str))
				{
					try
					{
						// Duplicates are not checked, so a GUID listed twice is added twice.
						result.Add(new Guid(str));
					}
					catch (FormatException)
					{
						// When not ignoring errors, the first malformed entry throws. The partly
						// filled collection is discarded and never returned.
						if (!pIgnoreFormatException)
							throw;
					}
					catch (Exception)
					{
						throw;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Metoda zwraca ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';').
		/// </summary>
		/// <returns>Ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';').</returns>
		/// <remarks>
		/// 2012.04.06<br/>
		/// + uspójnienie z metodą o tej samej nazwie w innych kolekcjach.<br/>
		/// </remarks>
		public string ToFormatedString()
		{
			// An empty collection gives "" instead of a string of separators.
			if (this.Count.Equals(0))
				return "";

			StringBuilder result = new StringBuilder();
			foreach (Guid item in this)
			{
				// Each item gets its own pair of separators, so two items give ";g1;;g2;".
				// FromFormatedString reads this back because it skips the empty pieces.
				result.Append(";" + item.ToString() + ";");
			}

			return result.ToString();
		}
	}
}
