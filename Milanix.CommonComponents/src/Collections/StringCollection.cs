using System;
using System.Text;

namespace Milanix.CommonComponents.Collections
{
	/// <summary>
	/// Klasa reprezentuje prostą kolekcję obiektów typu <a cref="String">String</a>.
	/// </summary>
	public class StringCollection : System.Collections.ObjectModel.Collection<string>
	{
		/// <summary>
		/// Metoda pozwala na utworzenie obiektu typu <b>StringCollection</b> na podstawie ciągu znaków w formacie z dodatkowymi znakami ';' rozdzielającymi poszczególne elementy listy (np. ";Zaciągnięto;Podwyższono;Obniżono;"). Metoda domyślnie pomija znajdujące się w danych wejściowych puste elementy.
		/// </summary>
		/// <param name="pString">Ciąg znaków reprezentujący elementy, rozdzielone ';'.</param>
		/// <returns>Utworzona kolekcja.</returns>
		public static StringCollection FromFormatedString(string pString)
		{
			// Null or empty input gives an empty collection, not an exception.
			StringCollection result = new StringCollection();

			// sprawdź czy jest co parsować
			if (string.IsNullOrEmpty(pString))
				return result;

			// rozdziel on na poszczególne elementy
			string[] stringValues = pString.Split(';');
			foreach (string str in stringValues)
			{
				// Only empty pieces are dropped. Whitespace-only pieces are kept exactly as
				// written and are not trimmed.
				if (!string.IsNullOrEmpty(str))
				{
					result.Add(str);
				}
			}
			return result;
		}

		/// <summary>
		/// 2019.07.10<br/>
		/// Metoda zwraca ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';'). Metoda domyślnie odcina białe znaki na początku i końcu ciągu znaków.
		/// </summary>
		/// <returns>Ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';').</returns>
		/// <remarks>
		/// 2019.07.10<br/>
		/// + dodanie preprPozaciętego domyślnego.
		/// </remarks>
		public string ToFormatedString()
		{
			// By default items are trimmed and items containing ';' are skipped.
			return this.ToFormatedString(true, true);
		}

		/// <summary>
		/// 2019.07.10<br/>
		/// Metoda zwraca ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';'). Metoda zawiera dodatkowy parametr, oraz umożliwia określenie czy wynikowy ciąg znaków ma w poszczególnych elementach kolekcji mieć odcięte białe znaki na początku i końcu.
		/// </summary>
		/// <param name="pTrim">Jeżeli <b>true</b>, z poszczególnych elementów kolekcji są odcinane białe znaki na początku i końcu.</param>
		/// <returns>Ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';').</returns>
		public string ToFormatedString(bool pTrim)
		{
			return this.ToFormatedString(pTrim, true);
		}

		/// <summary>
		/// 2019.07.10<br/>
		/// Metoda zwraca ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';'). Metoda zawiera dodatkowe parametry, które umożliwają określenie czy wynikowy ciąg znaków ma w poszczególnych elementach kolekcji mieć odcięte białe znaki na początku i końcu, a także czy mają zostać zignorowane i nie tworzyć wyjątków <a cref="System.FormatException">FormatException</a>, jeżeli zostaną wykryte elementy zawierające znaki średnika ";".
		/// </summary>
		/// <param name="pTrim">Jeżeli <b>true</b>, z poszczególnych elementów kolekcji są odcinane białe znaki na początku i końcu.</param>
		/// <param name="pIgnoreFormatException">Określa czy metoda ma zgłaszać wyjątek typu <a cref="System.FormatException">FormatException</a> (gdy ciąg wejściowy będzie zawierał elementy zawierające znaki średnika ";"). Domyślnaa wartość <b>true</b>.</param>
		/// <returns>Ciąg znaków ze wszystkimi elementami kolekcji (rozdzielonymi znakami ';').</returns>
		public string ToFormatedString(bool pTrim, bool pIgnoreFormatException)
		{
			// An empty collection gives "" instead of a string of separators.
			if (this.Count.Equals(0))
				return "";

			StringBuilder result = new StringBuilder();
			foreach (String item in this)
			{
				// A ';' inside an item would split it in two when read back. Such an item is
				// either skipped without notice or stops the whole call with FormatException, so
				// no partial string is returned.
				if (item.Contains(";"))
				{
					if (!pIgnoreFormatException)
						throw new FormatException("W kolekcji pojawił się element z niedozwolonym znakiem ';'.");
					else
					{
						continue;
					}
				}
				if (pTrim)
				{
					// An item that is empty after trimming writes ";;", and FromFormatedString
					// drops it on reading. For example, " a " and "b" give ";a;;b;".
					result.Append(";" + item.Trim() + ";");
				}
				else
				{
					result.Append(";" + item + ";");
				}
			}

			return result.ToString();
		}
	}
}
