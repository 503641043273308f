using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Milanix.CommonComponents
{
	/// <summary>
	/// Klasa udostępniająca metody operująca na ciągach znaków.
	/// </summary>
	public sealed class Strings
	{
		/// <summary>
		/// Metoda <b>RemovePolish</b> konwertuje ciąg znaków podany jako parametr na ciąg znaków pozbawiony wszelkich polskich znaków diakrytycznych.
		/// </summary>
		/// <param name="pString">Ciąg znaków, z którego będą usunięte polskie znaki diakrytyczne.</param>
		/// <returns>Ciąg znaków pozbawiony wszelkich polskich znaków diakrytycznych.</returns>
		public static string RemovePolish(string pString)
		{
			// sprawdź zawartosc parametru
			if (string.IsNullOrEmpty(pString))
				return string.Empty;

			// ASCII conversion turns every non-ASCII character into '?', and the regex then
			// removes it. Polish letters are dropped, not swapped for plain ones: "żółw" gives
			// "???w" and then "w".
			Encoding des = Encoding.ASCII;
			Encoding uni = Encoding.Unicode;

			// zakoduj ciag wsadowy
			byte[] uniBytes = uni.GetBytes(pString);

			// skorzystaj z konwersji kodowania
			byte[] desBytes = Encoding.Convert(uni, des, uniBytes);

			// utwórz ciag wyjściowy z ciągu bajtów
			ASCIIEncoding enc = new ASCIIEncoding();
			string result = enc.GetString(desBytes);

			// Only word characters (letters, digits, '_'), '.', '@' and '-' are kept. Spaces and
			// the '?' left by the conversion are removed.
			return Regex.Replace(result, @"[^\w\.@-]", "");
		}

		/// <summary>
		/// Metoda konwertuje ciąg znaków podany jako parametr do ciągu znaków zawierającego tylko cyfry.
		/// </summary>
		/// <param name="pString">Ciąg znaków, który jest konwertowany na ciąg tylko cyfrowy.</param>
		/// <returns>Ciąg znaków zawierający jedynie cyfry.</returns>
		public static string ToDigitCharsString(string pString)
		{
			// With an empty extra set, only digits are kept.
			return ToDigitCharsString(pString, new char[0]);
		}

		/// <summary>
		///  Metoda konwertuje ciąg znaków podany jako parametr do ciągu znaków zawierającego tylko cyfry oraz znaki zawarte w tablicy <paramref name="pOtherAllowed"/>.
		/// </summary>
		/// <param name="pString">Ciąg znaków, który jest konwertowany na ciąg tylko cyfrowy.</param>
		/// <param name="pOtherAllowed">Dodatkowe, dozwolone znaki.</param>
		/// <returns>Ciąg znaków zawierający jedynie cyfry oraz znaki zawarte w tablicy <b>pOtherAllowed</b>.</returns>
		public static string ToDigitCharsString(string pString, char[] pOtherAllowed)
		{
			// sprawdź argumenty wejściowe
			if (pString == null)
				throw new ArgumentNullException("pString");
			// Null is rejected here, while RemovePolish and ToPureString return an empty string
			// for it.
			if (pOtherAllowed == null)
				throw new ArgumentNullException("pOtherAllowed");

			// zainicjuj zmienne robocze
			char[] allChars = pString.ToCharArray();
			StringBuilder result = new StringBuilder();

			// odseparuj znaki numeryczne
			foreach (Char c in allChars)
			{
				// Char.IsDigit accepts any Unicode decimal digit, not only 0-9. For example, "+48
				// (12) 345" gives "4812345", or "+4812345" when '+' is allowed.
				if (Char.IsDigit(c) || Array.IndexOf(pOtherAllowed, c) >= 0)
				{
					result.Append(c.ToString());
				}
			}

			// zwróć rezultat
			return result.ToString();
		}

		/// <summary>
		/// 2018.08.10<br/>
		/// Metoda zwraca czysty (przyjazny dla URI) ciąg znaków zawierających jedynie cyfry, litery i znak podkreślenia (_).
		/// </summary>
		/// <param name="pString">Ciąg znaków, z którego mają być wyselekcjonowane znaki alfanumeryczne (plus _).</param>
		/// <returns>Czysty (przyjazny dla URI) ciąg znaków zawierających jedynie cyfry, litery i znak podkreślenia (_).</returns>
		public static string ToPureString(string pString)
		{
			// sprawdź zawartość parametru
			if (string.IsNullOrEmpty(pString))
				return string.Empty;

			// zainicjuj zmienną roboczą
			StringBuilder result = new StringBuilder();

			//skorzystaj z pętli for i wyselekcjonuj znaki alfanumeryczne plus _
			for (int i = 0; i < pString.Length; i++)
			{
				// Non-ASCII letters pass this filter but are removed by RemovePolish. For example,
				// "Zażółć_1" ends up as "Za_1".
				if (Char.IsLetterOrDigit(pString, i)) { result.Append(pString.Substring(i, 1)); }
				else if (pString.Substring(i, 1) == "_") { result.Append(pString.Substring(i, 1)); }
			}

			// skorzystaj z metody RemovePolish do usunięcia polskich znaków
			return RemovePolish(result.ToString());
		}
	}
}
