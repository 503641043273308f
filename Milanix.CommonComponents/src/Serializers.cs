using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Milanix.CommonComponents
{
	/// <summary>
	/// Klasa udostępniająca metody serializacji i deserializacji obiektów. 
	/// </summary>
	/// <remarks>
	/// 2021.03.26<br/>
	/// + przebudowa metody DeserializeObject<br/>
	/// + przebudowa metody SerializeObject<br/>
	/// </remarks>
	public sealed class Serializers
	{
		/// <summary>
		/// Metoda rozpoczyna proces deserializacji obiektu wskazanego jako parametr typu <b>T</b> i dla informacji pochodzącej z pliku o nazwie wskazanej jako parametr. W procesie deserializacji wykorzystywany jest XmlTextReader. Proces deserializacji jest opakowany w obsługę wyjątków, która rejestruje w logu wyjątki do poziomu Warning włącznie (bez zatrzymywania procesu i prezentowania komunikatów na ekranie).
		/// </summary>
		/// <typeparam name="T">Typ, do którego serializowany obiekt jest rzutowany i jest zwracany jako wartośc parametru wyjściowego <paramref name="pDeserializedObject"/>.</typeparam>
		/// <param name="pDeserializedObject">Obiekt, na którym składowane są wyniki deserializacji.</param>
		/// <param name="pFileName">Nazwa (łączna, wraz ze ścieżką dostępu) pliku, z którego wczytywane są informacje potrzebne do deserializacji.</param>
		/// <returns>Jeżeli <b>true</b>, oznacza to, że deserializacja przebiegla pomyślnie, jeżeli <b>false</b> - wystąpił błąd.</returns>
		/// <remarks>
		/// 2013.01.04<br/>
		/// + dodanie obługi wyjątków<br/>
		/// </remarks>
		public static bool DeserializeObject<T>(out T pDeserializedObject, string pFileName)
		{
			// This overload always passes pUnattend as false, so failures go to ExceptionHandler
			// in its attended mode.
			return DeserializeObject(out pDeserializedObject, pFileName, false);
		}

		/// <summary>
		/// 2021.03.26<br/>
		/// Metoda rozpoczyna proces deserializacji obiektu wskazanego jako parametr typu <b>T</b> i dla informacji pochodzącej z pliku o nazwie wskazanej jako parametr. W procesie deserializacji wykorzystywany jest XmlTextReader. Metoda zawiera dodatkowy parametr, który włącza lub wyłącza obsługę wyjątków w trybie "bez udziału użytkownika" (tzn. bez zatrzymywania procesu i prezentowania komunikatów na ekranie).
		/// </summary>
		/// <typeparam name="T">Typ, do którego serializowany obiekt jest rzutowany i jest zwracany jako wartośc parametru wyjściowego <paramref name="pDeserializedObject"/>.</typeparam>
		/// <param name="pDeserializedObject">Obiekt, na którym składowane są wyniki deserializacji.</param>
		/// <param name="pFileName">Nazwa (łączna, wraz ze ścieżką dostępu) pliku, z którego wczytywane są informacje potrzebne do deserializacji.</param>
		/// <param name="pUnattend">Określa czy obsługa wyjątków odbywa się w trybie "bez udziału użytkownika" (tzn. bez zatrzymywania procesu i prezentowania komunikatów na ekranie).</param>
		/// <returns>Jeżeli <b>true</b>, oznacza to, że deserializacja przebiegla pomyślnie, jeżeli <b>false</b> - wystąpił błąd.</returns>
		public static bool DeserializeObject<T>(out T pDeserializedObject, string pFileName, bool pUnattend)
		{
			#region chroń parametry

			// These checks run outside the try block, so an empty name or a missing file reaches
			// the caller as an exception instead of a false return.
			if (string.IsNullOrEmpty(pFileName))
				throw new ArgumentNullException("pFileName");
			if (!File.Exists(pFileName))
				throw new FileNotFoundException("Nie można odnaleźć pliku.", pFileName);

			#endregion
			#region zainicjuj dane wyjściowe

			// The out value must be set on every path. After any failure the caller gets
			// default(T), which is null for reference types, together with false.
			pDeserializedObject = default(T);
			bool result = false;

			#endregion
			#region deserializuj

			try
			{
				// Built before the reader, so a type that cannot be serialized leaves no file open.
				XmlSerializer vSerializer = new XmlSerializer(typeof(T));
				XmlTextReader vReader = new XmlTextReader(pFileName);
				// With no resolver, the reader does not fetch external DTDs or entities that the
				// file refers to.
				vReader.XmlResolver = null;
				try
				{
					// If the root element does not match T, nothing is thrown. The method returns
					// false with default(T), and ExceptionHandler is not called.
					if (vSerializer.CanDeserialize(vReader))
					{
						pDeserializedObject = (T)vSerializer.Deserialize(vReader);
						result = true;
					}
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					// The reader, and with it the file, is closed whether deserialization
					// succeeded or threw.
					vReader.Close();
				}
			}
			catch (Exception vException)
			{
				// Errors from opening the file, building the serializer or reading end here and
				// are not rethrown, so the caller sees only false.
				ExceptionHandler.Handle(vException, pUnattend);
			}

			#endregion

			return result;
		}

		/// <summary>
		/// 2021.03.26<br/>
		/// Metoda rozpoczyna proces serializacji obiektu wskazanego jako parametr.<br/>
		/// W procesie serializacji wykorzystywany jest XmlTextWriter.<br/>
		/// Proces serializacji jest opakowany w obsługę wyjątków, która rejestruje w logu wyjątki do poziomu Warning włącznie (bez zatrzymywania procesu i prezentowania komunikatów na ekranie).
		/// </summary>
		/// <param name="pObject">Serializowany obiekt</param>
		/// <param name="pFileName">Nazwa (łączna, wraz ze ścieżką dostępu) pliku, na którym składowane są informacje pochodzące z serializacji.</param>
		/// <returns>Jeżeli <b>true</b>, oznacza to, że serializacja przebiegla pomyślnie, jeżeli <b>false</b> - wystąpił błąd.</returns>
		public static bool SerializeObject(object pObject, string pFileName)
		{
			// This overload always passes pUnattend as false.
			return SerializeObject(pObject, pFileName, false);
		}

		/// <summary>
		/// 2021.03.26<br/>
		/// Metoda rozpoczyna proces serializacji obiektu wskazanego jako parametr.<br/>
		/// W procesie serializacji wykorzystywany jest XmlTextWriter.<br/>
		/// Metoda ma dodatkowy parametr, który włącza lub wyłącza obsługę wyjątków w trybie "bez udziału użytkownika" (tzn. bez zatrzymywania procesu i prezentowania komunikatów na ekranie).
		/// </summary>
		/// <param name="pObject">Serializowany obiekt</param>
		/// <param name="pFileName">Nazwa (łączna, wraz ze ścieżką dostępu) pliku, na którym składowane są informacje pochodzące z serializacji.</param>
		/// <param name="pUnattend">Określa czy obsługa wyjątków odbywa się w trybie "bez udziału użytkownika" (tzn. bez zatrzymywania procesu i prezentowania komunikatów na ekranie).</param>
		/// <returns>Jeżeli <b>true</b>, oznacza to, że serializacja przebiegla pomyślnie, jeżeli <b>false</b> - wystąpił błąd.</returns>
		public static bool SerializeObject(object pObject, string pFileName, bool pUnattend)
		{
			#region chroń parametry

			// These checks run outside the try block, so they reach the caller as exceptions
			// rather than as a false return.
			if (pObject == null)
				throw new ArgumentNullException("pObject");
			if (string.IsNullOrEmpty(pFileName))
				throw new ArgumentNullException("pFileName");

			#endregion
			#region zainicjuj dane wyjściowe

			bool result = false;

			#endregion
			#region serializuj

			try
			{
				// The runtime type of pObject is used, not the declared type. Reading the file
				// back with DeserializeObject<T> needs a T whose root element matches that type.
				// The serializer is built first, so a type that cannot be serialized leaves the
				// file untouched and no writer open.
				XmlSerializer vSerializer = new XmlSerializer(pObject.GetType());
				// The file is created or overwritten as soon as the writer opens, before anything
				// is serialized. The text is written in the system's ANSI code page.
				XmlTextWriter vWriter = new XmlTextWriter(pFileName, System.Text.Encoding.Default);
				try
				{
					vSerializer.Serialize(vWriter, pObject);
					result = true;
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					// Closing flushes the writer and releases the file on both the success and the
					// failure path.
					vWriter.Close();
				}
			}
			catch (Exception vException)
			{
				// The exception is handled here and not rethrown, so result stays false.
				ExceptionHandler.Handle(vException, pUnattend);
			}

			#endregion

			return result;
		}
	}
}
