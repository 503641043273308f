using System;

namespace Milanix.CommonComponents {
    /// <summary>
    /// Klasa do zarządzania wartościami DateTime.
    /// </summary>
    public class DateTimeManipulator {
        //============================================================
        // Pola.
        //============================================================
        private static DateTime empty = new DateTime(1900, 01, 01, 00, 00, 00, 00);
        //============================================================
        // Metody.
        //============================================================
        /// <summary>
        /// Porównywuje dwa obiekty DateTime.
        /// </summary>
        /// <param name="pDate0">Pierwszy obiekt porównywany.</param>
        /// <param name="pDate1">Drugi obiekt porównywany.</param>
        /// <returns>Liczba mniejsza od zera (jeśli pDate0 &lt; pDate1), 0 (jeśli pDate0 = pDate1), liczba większa od zera (jeśli pDate0 &gt; pDate1).</returns>
        public static int Compare(DateTime pDate0, DateTime pDate1) {
            // The default format compares by day only, so two times on the same calendar day
            // compare as equal.
            return DateTimeManipulator.Compare(pDate0, pDate1, DateTimeFormat.Default, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Porównywuje dwa obiekty DateTime.
        /// </summary>
        /// <param name="pDate0">Pierwszy obiekt porównywany.</param>
        /// <param name="pDate1">Drugi obiekt porównywany.</param>
        /// <param name="pFormat">Format.</param>
        /// <returns>Liczba mniejsza od zera (jeśli pDate0 &lt; pDate1), 0 (jeśli pDate0 = pDate1), liczba większa od zera (jeśli pDate0 &gt; pDate1).</returns>
        public static int Compare(DateTime pDate0, DateTime pDate1, DateTimeFormat pFormat) {
            return DateTimeManipulator.Compare(pDate0, pDate1, pFormat, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Porównywuje dwa obiekty DateTime.
        /// </summary>
        /// <param name="pDate0">Pierwszy obiekt porównywany.</param>
        /// <param name="pDate1">Drugi obiekt porównywany.</param>
        /// <param name="pFormat">Format.</param>
        /// <param name="pOptions">Opcje.</param>
        /// <returns>Liczba mniejsza od zera (jeśli pDate0 &lt; pDate1), 0 (jeśli pDate0 = pDate1), liczba większa od zera (jeśli pDate0 &gt; pDate1).</returns>
        public static int Compare(DateTime pDate0, DateTime pDate1, DateTimeFormat pFormat, DateTimeOptions[] pOptions) {
            //Kontrola warunków wstępnych.
            //==============
            //
            if (pDate0 == pDate1) return 0; //Brak potrzeby kontynuacji procedury.
            //Napełnienie zmiennych.
            DateTime fromDate = DateTimeManipulator.TrimDate(pDate0, pFormat, pOptions);
            // Both sides are trimmed the same way before comparing, so with the Month format
            // 2024-03-05 and 2024-03-28 return 0.
            DateTime toDate = DateTimeManipulator.TrimDate(pDate1, pFormat, pOptions);
            //
            //Algorytm procedury.
            //==============
            //
            return DateTime.Compare(fromDate, toDate);
        }
        /// <summary>
        /// Zamienia string na wartości.
        /// </summary>
        /// <param name="pTimeString">Godzina opisująca string.</param>
        /// <param name="pHours">Liczba godzin.</param>
        /// <param name="pMinutes">Liczba minut.</param>
        public static void GetHourStringValues(string pTimeString, out int pHours, out int pMinutes) {
            //Kontrola warunków wstępnych.
            //==============
            //
            string s = DateTimeManipulator.ValidateHoursString(pTimeString);
            //
            //Napełnienie zmiennych wyjściowych.
            //==============
            pHours = 0;
            // The outputs are zeroed before the early return, so invalid input always gives 0 and
            // 0 instead of an error.
            pMinutes = 0;
            //
            //Sprawdzenie czy metoda ValidateHoursString() zwróciła wynik.
            //==============
            if (String.IsNullOrEmpty(s)) return;
            //
            //Podział i napełnienie zmiennych wyjściowych.
            //==============
            if (!Int32.TryParse(s.Substring(0, 2), out pHours)) { pHours = 0; pMinutes = 0; }
            else if (!Int32.TryParse(s.Substring(2, 2), out pMinutes)) { pHours = 0; pMinutes = 0; }
        }
        /// <summary>
        /// Zamienia string na wartości.
        /// </summary>
        /// <param name="pTimeString">Godzina opisująca string.</param>
        /// <param name="pHours">Liczba godzin.</param>
        /// <param name="pMinutes">Liczba minut.</param>
        public static void GetTimeStringValues(string pTimeString, out int pHours, out int pMinutes) {
            //Obsługa godziny 2400.
            //==============
            if (pTimeString == "24:00" || pTimeString == "2400") { 
                // The literal "24:00" or "2400" is accepted only here, because ValidateTimeString
                // rejects hour 24 when it builds a DateTime.
                pHours = 24; 
                pMinutes = 0; 
                return;
            }
            //
            //Kontrola warunków wstępnych.
            //==============
            //
            string s = DateTimeManipulator.ValidateTimeString(pTimeString);
            //
            //Napełnienie zmiennych wyjściowych.
            //==============
            pHours = 0;
            // A partial parse failure resets both outputs, so the caller never gets an hour paired
            // with a zero minute by accident.
            pMinutes = 0;
            //
            //Sprawdzenie czy metoda ValidateTimeString() zwróciła wynik..
            //==============
            if (String.IsNullOrEmpty(s)) return;
            //
            //Podział i napełnienie zmiennych wyjściowych.
            //==============
            if (!Int32.TryParse(s.Substring(0, 2), out pHours)) { pHours = 0; pMinutes = 0; }
            else if (!Int32.TryParse(s.Substring(2, 2), out pMinutes)) { pHours = 0; pMinutes = 0; }
        }
        /// <summary>
        /// Sprawdza poprawność informacji o czasie.
        /// </summary>
        /// <param name="pTimeString">Informacja o czasie.</param>
        /// <returns>Informację o czasie bez dwukropków (jako string) lub brak informacji (tj. wartość Empty) w przypadku błędnej informacji o czasie.</returns>
        public static string ValidateTimeString(string pTimeString) {
            //Kontrola warunków wstępnych.
            //==============
            if (String.IsNullOrEmpty(pTimeString)) return String.Empty;
            //
            //Usunięcie wszystkich znaków z pTimeString, które nie są liczbami.
            //==============
            string dtmString = String.Empty;
            // Every non-digit is dropped, not only colons, so "1a2:3" turns into "123" and then
            // "0123", which reads as 01:23.
            for (int i = 0; i < pTimeString.Length; i++) {
                if (Char.IsDigit(pTimeString, i)) dtmString += pTimeString.Substring(i, 1);
            }
            //
            //Sprawdzenie długości.
            //==============
            if (dtmString.Length > 4) return String.Empty;
            //
            //Uzupełnienie zerami.
            //==============
            if (dtmString.Length < 4) dtmString = dtmString.PadLeft(4, '0');
            //
            //Kontrola zawartości - godzina.
            //==============
            int hours, minutes;
            // After padding, the first two digits are the hour, so "930" becomes "0930": 9 hours
            // and 30 minutes.
            if (!Int32.TryParse(dtmString.Substring(0, 2), out hours)) return String.Empty;
            //
            //Kontrola zawartości - minuty.
            //==============
            if (!Int32.TryParse(dtmString.Substring(2, 2), out minutes)) return String.Empty;
            //
            //Sprawdzenie prawidłowości wyrażenia czasu.
            //==============
            try {
                // This DateTime is built only to check the range; hour 24 or minute 60 makes the
                // constructor throw, and that gives an empty result.
                DateTime time = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, hours, minutes, 0);
            } catch {
                return string.Empty;
            }
            return dtmString;
        }
        /// <summary>
        /// Zwraca różnicę (jako TimeSpan) wypadkową pomiędzy dwoma okresami.
        /// </summary>
        /// <param name="pPeriodStart">Data początkowa okresu bazowego.</param>
        /// <param name="pPeriodEnd">Data końcowa okresu bazowego.</param>
        /// <param name="pStart">Data początkowa okresu oddziałującego.</param>
        /// <param name="pEnd">Data końcowa okresu oddziałującego.</param>
        /// <returns>Zakłócenie.</returns>
        public static TimeSpan GetInterference(DateTime pPeriodStart, DateTime pPeriodEnd, DateTime pStart, DateTime pEnd) {
            TimeSpan interference = TimeSpan.Zero; //Zakłócenie.
            // Full overlap counts only the shared part; periods that do not touch give
            // TimeSpan.Zero. Example: a base period 8:00–16:00 and a span 15:00–18:00 give 1 hour.
            if (pStart >= pPeriodStart && pStart <= pPeriodEnd && pEnd >= pPeriodStart && pEnd <= pPeriodEnd) interference = (pEnd - pStart); //c.
            else if (pPeriodStart >= pStart && pPeriodStart <= pEnd && pPeriodEnd >= pStart && pPeriodEnd <= pEnd) interference = (pPeriodEnd - pPeriodStart); //c.
            else if (pStart >= pPeriodStart && pStart <= pPeriodEnd) interference = (pPeriodEnd - pStart); //a.
            else if (pEnd >= pPeriodStart && pEnd <= pPeriodEnd) interference = (pEnd - pPeriodStart); //b.
            //
            return interference;
        }
        /// <summary>
        /// Zwraca polską nazwę dnia tygodnia.
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <returns>Polska nazwa dnia tygodnia.</returns>
        public static string GetPolishDayOfWeek(DateTime pDate) {
            // Any defined DayOfWeek returns a name; the default branch is reached only by a value
            // cast outside the enum.
            switch (pDate.DayOfWeek) {
                case DayOfWeek.Monday: return "Poniedziałek"; //ok.
                case DayOfWeek.Tuesday: return "Wtorek"; //ok.
                case DayOfWeek.Thursday: return "Czwartek"; //ok.
                case DayOfWeek.Wednesday: return "Środa"; //ok.
                case DayOfWeek.Friday: return "Piątek"; //ok.
                case DayOfWeek.Saturday: return "Sobota"; //ok.
                case DayOfWeek.Sunday: return "Niedziela"; //ok.
                default: return "Nieznany"; //ok.
            }
        }
        /// <summary>
        /// Sprawdza poprawność informacji o godzinie.
        /// </summary>
        /// <param name="pHoursString">Informacja o godzinie.</param>
        /// <returns>Informację o godzinie bez dwukropków (jako string) lub brak informacji (tj. wartość Empty) w przypadku błędnej informacji o czasie.</returns>
        public static string ValidateHoursString(string pHoursString) {
            //Kontrola warunków wstępnych.
            //==============
            if (String.IsNullOrEmpty(pHoursString)) return String.Empty;
            //
            //Usunięcie wszystkich znaków z pHoursString, które nie są liczbami.
            //==============
            string dtmString = String.Empty;
            // Unlike ValidateTimeString, this check accepts 24:00, so it suits durations or end
            // times.
            for (int i = 0; i < pHoursString.Length; i++) {
                if (Char.IsDigit(pHoursString, i)) dtmString += pHoursString.Substring(i, 1);
            }
            //
            //Sprawdzenie długości.
            //==============
            if (dtmString.Length > 4) return String.Empty;
            //
            //Uzupełnienie zerami.
            //==============
            if (dtmString.Length < 4) dtmString = dtmString.PadLeft(4, '0');
            //
            //Kontrola zawartości - godzina.
            //==============
            int hours, minutes;
            if (!Int32.TryParse(dtmString.Substring(0, 2), out hours)) return String.Empty;
            //
            //Kontrola zawartości - minuty.
            //==============
            if (!Int32.TryParse(dtmString.Substring(2, 2), out minutes)) return String.Empty;
            //
            //Sprawdzenie zakresu godzin i minut.
            //==============
            if (hours > 24 || minutes > 59) return String.Empty;
            // The hour 24 is allowed only with zero minutes: "2400" passes, "2405" returns empty.
            if (hours == 24 && minutes > 0) return String.Empty; //Nie może być godziny 24:05!
            return dtmString;
        }
        /// <summary>
        /// Konwersja daty do typu string z formatem JanusDateString.
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <returns>String, jeśli data nie jest równa Empty; brak informacji w przeciwnym przypadku.</returns>
        public static string ToJanusDateString(DateTime pDate) {
            // Example: 2024-03-05 gives "20240305" with no separator; a date equal to Empty gives
            // "".
            return DateTimeManipulator.GetDateString(pDate, DateTimeFormat.Date, DateTimeInterpretation.Vfp, new DateTimeOptions[] { DateTimeOptions.EmptyDateEmptyString }, String.Empty);
        }
        /// <summary>
        /// Konwersja daty do typu string z formatem JanusMonthString
        /// </summary>
        /// <param name="pDate">Data</param>
        /// <returns>String, jeśli data nie jest równa Empty; brak informacji w przeciwnym przypadku.</returns>
        public static string ToJanusMonthString(DateTime pDate) {
            return DateTimeManipulator.ToJanusMonthString(pDate, false);
        }
        /// <summary>
        /// Konwersja daty do typu string z formatem JanusMonthString
        /// </summary>
        /// <param name="pDate">Data</param>
        /// <param name="pWithDay">Data ma zawierać dzień ("1").</param>
        /// <returns>String, jeśli data nie jest równa Empty; brak informacji w przeciwnym przypadku.</returns>
        public static string ToJanusMonthString(DateTime pDate, bool pWithDay) {
            // The empty-date option makes s empty for the Empty date, and the Substring below runs
            // only on a non-empty string.
            string s = DateTimeManipulator.GetDateString(pDate, DateTimeFormat.Date, DateTimeInterpretation.Vfp, new DateTimeOptions[] { DateTimeOptions.EmptyDateEmptyString }, string.Empty);
            if (!String.IsNullOrEmpty(s)) {
                // The first six characters of "yyyyMMdd" are the year and month, so "20240305"
                // becomes "202403", or "20240301" with the day.
                if (!pWithDay) s = s.Substring(0, 6);
                else s = s.Substring(0, 6) + "01";
            }
            return s;
        }
        /// <summary>
        /// Konwersja daty do typu DateTime ze stringa z formatem JanusDateString.
        /// </summary>
        /// <param name="pDateJanusDateString">Data w formacie JanusDateString.</param>
        /// <returns>DateTime, jeśli data jest poprawna; wartość Empty w przeciwnym przypadku.</returns>
        public static DateTime FromJanusDateString(string pDateJanusDateString) {
            // Null or empty input maps to the configurable Empty date; any other invalid text also
            // ends up as Empty through Parse.
            if (String.IsNullOrEmpty(pDateJanusDateString)) return DateTimeManipulator.Empty;
            else return DateTimeManipulator.Parse(pDateJanusDateString);
        }
        /// <summary>
        /// Konwersja daty do typu DateTime ze stringa z formatem JanusMonthString.
        /// </summary>
        /// <param name="pDateJanusMonthString">String z formatem JanusMonthString.</param>
        /// <returns>DateTime, jeśli data jest poprawna; wartość Empty w przeciwnym przypadku.</returns>
        public static DateTime FromJanusMonthString(string pDateJanusMonthString) {
            if (String.IsNullOrEmpty(pDateJanusMonthString)) {
                DateTime dtmEmpty = DateTimeManipulator.Empty;
                // Empty input yields the first day of Empty's month, not Empty itself; with the
                // default Empty these are the same date.
                return new DateTime(dtmEmpty.Year, dtmEmpty.Month, 1);
            }
            else {
                pDateJanusMonthString = pDateJanusMonthString.Trim();
                // Eight characters are read as a full date and six as year and month; any other
                // length falls back to the Empty month.
                if (pDateJanusMonthString.Length == 8) {
                    // If the string cannot be parsed, Parse returns Empty, so the result becomes
                    // the first day of Empty's month.
                    DateTime dtm = DateTimeManipulator.Parse(pDateJanusMonthString);
                    return new DateTime(dtm.Year, dtm.Month, 1);
                }
                else if (pDateJanusMonthString.Length == 6) {
                    DateTime dtm = DateTimeManipulator.Parse(pDateJanusMonthString + "01");
                    return new DateTime(dtm.Year, dtm.Month, 1);
                }
                else {
                    DateTime dtmEmpty = DateTimeManipulator.Empty; 
                    return new DateTime(dtmEmpty.Year, dtmEmpty.Month, 1);
                }
            }
        }
        /// <summary>
        /// Pobiera stringową informację o dacie.
        /// </summary>
        /// <param name="pDateTime">DateTime.</param>
        /// <returns>String.</returns>
        public static string GetDateString(DateTime pDateTime) {
            // The default output is year-month-day joined by "-", for example "2024-03-05"; the
            // Empty date is not blanked here.
            return DateTimeManipulator.GetDateString(pDateTime, DateTimeFormat.Default, DateTimeInterpretation.Default, new DateTimeOptions[] { DateTimeOptions.None }, "-");
        }
        /// <summary>
        /// Pobiera stringową informację o dacie.
        /// </summary>
        /// <param name="pDateTime">DateTime.</param>
        /// <param name="pFormat">Format.</param>
        /// <returns>String.</returns>
        public static string GetDateString(DateTime pDateTime, DateTimeFormat pFormat) {
            return DateTimeManipulator.GetDateString(pDateTime, pFormat, DateTimeInterpretation.Default, new DateTimeOptions[] { DateTimeOptions.None }, "-");
        }
        /// <summary>
        /// Pobiera stringową informację o dacie.
        /// </summary>
        /// <param name="pDateTime">DateTime.</param>
        /// <param name="pFormat">Format.</param>
        /// <param name="pInterpretation">Interpretacja.</param>
        /// <returns>String.</returns>
        public static string GetDateString(DateTime pDateTime, DateTimeFormat pFormat, DateTimeInterpretation pInterpretation) {
            return DateTimeManipulator.GetDateString(pDateTime, pFormat, pInterpretation, new DateTimeOptions[] { DateTimeOptions.None }, "-");
        }
        /// <summary>
        /// Pobiera stringową informację o dacie.
        /// </summary>
        /// <param name="pDateTime">Data.</param>
        /// <param name="pFormat">Format.</param>
        /// <param name="pInterpretation">Interpretacja.</param>
        /// <param name="pOptions">Opcje.</param>
        /// <param name="pDateSeparator">Separator daty.</param>
        /// <returns>String.</returns>
        public static string GetDateString(DateTime pDateTime, DateTimeFormat pFormat, DateTimeInterpretation pInterpretation, DateTimeOptions[] pOptions, string pDateSeparator) {
            //Kontrola warunków wstępnych.
            //==============
            if (pOptions == null) throw new ArgumentNullException("pOptions");
            if (pDateSeparator == null) throw new ArgumentNullException("pDateSeparator");
            //
            // Sprawdzenie czy data nie jest pusta.
            //==============
            if (Array.IndexOf(pOptions, DateTimeOptions.EmptyDateEmptyString) >= 0 && DateTimeManipulator.IsEmpty(pDateTime, pFormat, pOptions)) return string.Empty;
            //
            //Algorytm procedury.
            //==============
            //
            //Utworzenie stringu dla interpretacji VFP.
            string fixedString = String.Empty;
            if (pInterpretation == DateTimeInterpretation.Vfp || pInterpretation == DateTimeInterpretation.Default) {
                if (pFormat == DateTimeFormat.Date || pFormat == DateTimeFormat.Default) {
                    // The year is not padded, so years below 1000 produce fewer than four digits.
                    fixedString = pDateTime.Year.ToString() + pDateSeparator + pDateTime.Month.ToString().PadLeft(2, '0') + pDateSeparator + pDateTime.Day.ToString().PadLeft(2, '0');
                }
                else if (pFormat == DateTimeFormat.DateAndTime) {
                    fixedString = pDateTime.Year.ToString() + pDateSeparator + pDateTime.Month.ToString().PadLeft(2, '0') + pDateSeparator + pDateTime.Day.ToString().PadLeft(2, '0');
                    fixedString += " ";
                    fixedString += pDateTime.Hour.ToString().PadLeft(2, '0') + ":" + pDateTime.Minute.ToString().PadLeft(2, '0') + ":" + pDateTime.Second.ToString().PadLeft(2, '0');
                    if (Array.IndexOf(pOptions, DateTimeOptions.WithMilisecounds) >= 0) {
                        // The milliseconds are padded only to two digits, so 5 ms becomes "05"
                        // while 123 ms stays "123".
                        fixedString += ":" + pDateTime.Millisecond.ToString().PadLeft(2, '0');
                    }
                }
                else if (pFormat == DateTimeFormat.Month) {
                    fixedString = pDateTime.Year.ToString() + pDateSeparator + pDateTime.Month.ToString().PadLeft(2, '0');
                }
                else {
                    throw new FormatException("pFormat");
                }
            }
            else if (pInterpretation == DateTimeInterpretation.SqlServer) {
                //Format daty akceptowany w klauzuli WHERE polecenia SQL.
                if (pFormat == DateTimeFormat.Date || pFormat == DateTimeFormat.Default) {
                    // This builds the unseparated form "yyyyMMdd", for example "20240305";
                    // pDateSeparator is ignored for SqlServer.
                    fixedString = pDateTime.Year.ToString() + pDateTime.Month.ToString().PadLeft(2, '0') + pDateTime.Day.ToString().PadLeft(2, '0');
                }
                else if (pFormat == DateTimeFormat.DateAndTime) {
                    fixedString = pDateTime.Year.ToString() + pDateTime.Month.ToString().PadLeft(2, '0') + pDateTime.Day.ToString().PadLeft(2, '0');
                    fixedString += " ";
                    fixedString += pDateTime.Hour.ToString().PadLeft(2, '0') + ":" + pDateTime.Minute.ToString().PadLeft(2, '0') + ":" + pDateTime.Second.ToString().PadLeft(2, '0');
                    if (Array.IndexOf(pOptions, DateTimeOptions.WithMilisecounds) >= 0) {
                        fixedString += ":" + pDateTime.Millisecond.ToString().PadLeft(2, '0');
                    }
                }
                else if (pFormat == DateTimeFormat.Month) {
                    // A month is widened to its first day, giving "20240301", while the Vfp branch
                    // gives "2024-03".
                    fixedString = pDateTime.Year.ToString() + pDateTime.Month.ToString().PadLeft(2, '0') + "01";
                }
                else {
                    throw new FormatException("pFormat");
                }
            }
            else {
                throw new FormatException("pInterpretation");
            }
            return fixedString;
        }
        /// <summary>
        /// Zwraca miesiąc (nominalnie) "styczeń" do "grudzień".
        /// </summary>
        /// <param name="pMonth">Miesiąc w postaci liczbowej (1-12).</param>
        /// <returns>Nazwa miesiąca.</returns>
        public static string GetMonthName(int pMonth) {
            // Only 1 to 12 have names; any other number returns an empty string.
            if (pMonth == 1) return "Styczeń"; //ok.
            else if (pMonth == 2) return "Luty"; //ok.
            else if (pMonth == 3) return "Marzec"; //ok.
            else if (pMonth == 4) return "Kwiecień"; //ok.
            else if (pMonth == 5) return "Maj"; //ok.
            else if (pMonth == 6) return "Czerwiec"; //ok.
            else if (pMonth == 7) return "Lipiec"; //ok.
            else if (pMonth == 8) return "Sierpień"; //ok.
            else if (pMonth == 9) return "Wrzesień"; //ok.
            else if (pMonth == 10) return "Pażdziernik"; //ok.
            else if (pMonth == 11) return "Listopad"; //ok.
            else if (pMonth == 12) return "Grudzień"; //ok.
            else return String.Empty; //ok.
        }
        /// <summary>
        /// Informuje czy data jest pusta (DateTime = DateTimeManipulator.Empty).
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <returns>Prawda tylko wtedy, gdy data jest pusta.</returns>
        public static bool IsEmpty(DateTime pDate) {
            return IsEmpty(pDate, DateTimeFormat.Default, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Informuje czy data jest pusta (DateTime = DateTimeManipulator.Empty).
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <param name="pFormat">Format.</param>
        /// <returns>Prawda tylko wtedy, gdy data jest pusta.</returns>
        public static bool IsEmpty(DateTime pDate, DateTimeFormat pFormat) {
            return IsEmpty(pDate, pFormat, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Informuje czy data jest pusta (DateTime = DateTimeManipulator.Empty).
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <param name="pFormat">Format.</param>
        /// <param name="pOptions">Opcje.</param>
        /// <returns>Prawda tylko wtedy, gdy data jest pusta.</returns>
        public static bool IsEmpty(DateTime pDate, DateTimeFormat pFormat, DateTimeOptions[] pOptions) { 
            // A quick exact match comes first; otherwise the dates are compared after trimming, so
            // with the Date format any time on Empty's day also counts as empty.
            if (pDate == DateTimeManipulator.empty) return true;
            else if (DateTimeManipulator.Compare(pDate, DateTimeManipulator.empty, pFormat, pOptions) == 0) return true;
            else return false;
        }
        /// <summary>
        /// Pobiera z daty jako argumentu datę oraz czas.
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <returns>Data.</returns>
        public static DateTime Parse(string pDate) {
            DateTime date = DateTimeManipulator.Empty;
            // Only an eight-character "yyyyMMdd" string, after trimming, is parsed; anything else
            // returns the current Empty value.
            if (string.IsNullOrEmpty(pDate) || !(pDate.Trim().Length == 8)) return date;
            pDate = pDate.Trim();
            // The string is rebuilt as "yyyy-MM-dd" before TryParse, so digits that do not form a
            // real date, such as "20240230", give Empty.
            if (!DateTime.TryParse(pDate.Substring(0, 4) + "-" + pDate.Substring(4, 2) + "-" + pDate.Substring(6, 2), out date)) date = DateTimeManipulator.empty;
            return date;
        }
        /// <summary>
        /// Konwersja daty do formatu powszechnie akceptowalnego, tj. rrrr-mm-dd.
        /// </summary>
        /// <param name="pDate">Data.</param>
        /// <returns>Data.</returns>
        public static string ToCommonInterpretation(DateTime pDate) {
            return DateTimeManipulator.GetDateString(pDate, DateTimeFormat.Date, DateTimeInterpretation.Vfp, new DateTimeOptions[] { DateTimeOptions.EmptyDateEmptyString }, "-");
        }
        /// <summary>
        /// Procedura dokonuje tzw. przycięcia daty, czyli fiksuje inne informacje DateTime, takie jak czas.
        /// </summary>
        /// <param name="pDateTime">Data.</param>
        /// <returns>Data przycięta.</returns>
        public static DateTime TrimDate(DateTime pDateTime) {
            return DateTimeManipulator.TrimDate(pDateTime, DateTimeFormat.Default, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Procedura dokonuje tzw. przycięcia daty, czyli fiksuje inne informacje DateTime, takie jak czas.
        /// </summary>
        /// <param name="pDateTime">Data.</param>
        /// <param name="pFormat">Format daty.</param>
        /// <returns>Data przycięta.</returns>
        public static DateTime TrimDate(DateTime pDateTime, DateTimeFormat pFormat) {
            return DateTimeManipulator.TrimDate(pDateTime, pFormat, new DateTimeOptions[] { DateTimeOptions.None });
        }
        /// <summary>
        /// Procedura dokonuje tzw. przycięcia daty, czyli fiksuje inne informacje DateTime, takie jak czas.
        /// </summary>
        /// <param name="pDateTime">Data.</param>
        /// <param name="pFormat">Format daty.</param>
        /// <param name="pOptions">Opcje.</param>
        /// <returns>Data przycięta.</returns>
        public static DateTime TrimDate(DateTime pDateTime, DateTimeFormat pFormat, DateTimeOptions[] pOptions) {
            // An unrecognised format leaves this Empty date unchanged, because the exception on
            // the branch below is created but never thrown.
            DateTime date = DateTimeManipulator.empty;
            if (pFormat == DateTimeFormat.Date || pFormat == DateTimeFormat.Default) {
                // Setting the time to noon makes every moment of one day compare as equal in the
                // Date format.
                date = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, 12, 00, 00, 000);
            }
            else if (pFormat == DateTimeFormat.DateAndTime) {
                if (Array.IndexOf(pOptions, DateTimeOptions.WithMilisecounds) >= 0) {
                    // Keeping the value whole keeps ticks finer than a millisecond as well, so
                    // comparisons with this option are exact.
                    date = pDateTime;
                }
                else {
                    date = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, pDateTime.Hour, pDateTime.Minute, pDateTime.Second, 000);
                }
            }
            else if (pFormat == DateTimeFormat.Month) {
                date = new DateTime(pDateTime.Year, pDateTime.Month, 1, 12, 00, 00, 000);
            }
            else {
                new FormatException("pFormat");
            }
            return date;
        }
        //============================================================
        // Procedury własności.
        //============================================================
        /// <summary>
        /// Wartość, którą DateTime przyjmuję w przypadku pustej daty.
        /// </summary>
        public static DateTime Empty {
            get { return DateTimeManipulator.empty; }
            // The setter changes the empty date for the whole process; every IsEmpty, Parse and
            // Janus conversion uses the new value from then on.
            set { DateTimeManipulator.empty = value; }
        }
    }
}
