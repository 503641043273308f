using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Bralerio.PelvaFen.IntegracjaNEXO;
using Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;
using FastReport;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Wydruki i pliki z faktur obu baz (zaklad2007 i Bralerio).
    /// </summary>
    public partial class FClients : CForm
    {
        /// <summary>
        /// Wiersz tablica1 dla faktury: pBaza (OO) 0 - zaklad2007, 1 - Bralerio (tam kwotą jest KWOTA);
        /// SALDO - nie zapłacono; NUMER - numer bez oznaczenia. Dodaje do sum wydruku.
        /// </summary>
        private DataRow Pozycja1(DMDataSet.K_FAKTURYRow pFaktura, int pBaza, string pKontrahent, string pEmail)
        {
            decimal netto = pFaktura.NETTO + pFaktura.ANETTO;
            decimal brutto = Brutto(pFaktura, pBaza);
            // Example: brutto 123.00 with payments 100.00 and 0.00 leaves saldo 23.00. A negative
            // value means overpaid.
            decimal saldo = brutto - pFaktura.ZKWOTA1 - pFaktura.ZKWOTA2;
            // The sums are fields added to on every call; the caller resets them before a list, as
            // ListaFaktur does.
            sumaNetto += netto;
            sumaBrutto += brutto;
            sumaSaldo += saldo;

            DataRow row = tablica1.NewRow();
            row["NABYWCA"] = pKontrahent.Trim();
            // Turns "rrrrMMdd" into "rrrr-MM-dd"; a shorter value is copied as it stands.
            row["DATA_WYST"] = pFaktura.DATA_WYST.Length >= 8 ? pFaktura.DATA_WYST.Substring(0, 4) + "-" + pFaktura.DATA_WYST.Substring(4, 2) + "-" + pFaktura.DATA_WYST.Substring(6, 2) : pFaktura.DATA_WYST;
            row["NETTO"] = netto.ToString("N2", sv);
            row["BRUTTO"] = brutto.ToString("N2", sv);
            row["TRESC"] = (pFaktura.NAZWA.Trim() + " " + pFaktura.NAZWA1.Trim()).Trim();
            // The "numer/oznaczenie" form is the one matched by pNumery and by the statement keys.
            row["NUMERFAKTURY"] = ((int)pFaktura.NUM_FAKT) + "/" + pFaktura.OZNACZENIE.Trim();
            row["SALDO"] = saldo.ToString("N2", sv);
            if (tablica1.Columns.Contains("EMAIL"))
                row["EMAIL"] = pEmail == null ? "" : pEmail.Trim();
            row["NUMER"] = ((int)pFaktura.NUM_FAKT).ToString();
            row["OZNACZENIE"] = pFaktura.OZNACZENIE.Trim();
            row["OO"] = pBaza.ToString();
            return row;
        }

        /// <summary>
        /// Kwota faktury: w bazie Bralerio (pBaza 1) kolumna KWOTA, w zaklad2007 BRUTTO obu pozycji.
        /// </summary>
        private static decimal Brutto(DMDataSet.K_FAKTURYRow pFaktura, int pBaza)
        {
            return pBaza == 1 ? pFaktura.KWOTA : pFaktura.BRUTTO + pFaktura.ABRUTTO;
        }

        /// <summary>
        /// Wiersze tablica1 wydatku z K_PKO o kodzie pKod (pusty - każdy), z datą rrrr-MM-dd; dodaje
        /// kwotę do sumaBrutto.
        /// </summary>
        private List<DataRow> Pozycja2(DMDataSet.K_PKORow pWydatek, string pKod)
        {
            List<DataRow> rows = new List<DataRow>();
            // Codes are compared trimmed and case-insensitively; an empty pKod accepts every
            // expense.
            if (pKod.Trim().Length > 0 && pWydatek.KOD.Trim().ToUpper() != pKod.Trim().ToUpper())
                return rows;
            // An expense with a date shorter than eight characters gives no row and adds nothing
            // to sumaBrutto.
            if (pWydatek.DATA_WPR.Trim().Length < 8)
                return rows;

            sumaBrutto += pWydatek.KWOTA;
            DataRow row = tablica1.NewRow();
            row["NABYWCA"] = pWydatek.KOD.Trim();
            row["DATA_WYST"] = pWydatek.DATA_WPR.Substring(0, 4) + "-" + pWydatek.DATA_WPR.Substring(4, 2) + "-" + pWydatek.DATA_WPR.Substring(6, 2);
            row["BRUTTO"] = pWydatek.KWOTA.ToString("N2", sv);
            row["TRESC"] = pWydatek.OPIS.Trim();
            rows.Add(row);
            return rows;
        }

        private static readonly string[] jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć",
            "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        private static readonly string[] dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        private static readonly string[] setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };

        /// <summary>
        /// Kwota słownie: złote i grosze, np. 1234.05 - "jeden tysiąc dwieście trzydzieści cztery złote pięć groszy".
        /// </summary>
        public static string Slownie(decimal pKwota)
        {
            // The sign is dropped, so a negative amount is spelled like its absolute value.
            pKwota = Math.Round(Math.Abs(pKwota), 2);
            long zlote = (long)Math.Floor(pKwota);
            // Rounding to two places first keeps grosze whole: 1234.05 gives zlote 1234 and grosze
            // 5.
            int grosze = (int)((pKwota - zlote) * 100);
            string[][] rzedy = { new[] { "złoty", "złote", "złotych" }, new[] { "tysiąc", "tysiące", "tysięcy" }, new[] { "milion", "miliony", "milionów" }, new[] { "miliard", "miliardy", "miliardów" } };

            List<string> slowa = new List<string>();
            for (int rzad = 3; rzad >= 1; rzad--)
            {
                // rzad 3, 2 and 1 are billions, millions and thousands. For 1234, rzad 1 gives
                // trojka 1, so "jeden tysiąc".
                int trojka = (int)(zlote / (long)Math.Pow(1000, rzad) % 1000);
                if (trojka > 0)
                    slowa.Add(Trojka(trojka) + " " + Odmiana(trojka, rzedy[rzad]));
            }
            int reszta = (int)(zlote % 1000);
            if (reszta > 0)
                slowa.Add(Trojka(reszta));
            // The form of "złoty" follows the last three digits: 1234 gives reszta 234, so
            // "złote"; 1000 gives reszta 0, so "złotych". Zero złoty is spelled out, because no
            // earlier word would be added.
            slowa.Add(zlote == 0 ? "zero złotych" : Odmiana(reszta == 0 ? 0 : reszta, rzedy[0]));
            // Zero grosze is written as "zero groszy", since Odmiana(0) picks the third form.
            slowa.Add((grosze == 0 ? "zero" : Trojka(grosze)) + " " + Odmiana(grosze, new[] { "grosz", "grosze", "groszy" }));
            return string.Join(" ", slowa.Where(s => s.Length > 0));
        }

        private static string Trojka(int pLiczba)
        {
            int n = pLiczba % 100;
            // Below 20 the word comes whole from jednosci. Above it, tens and units join: 215 is
            // "dwieście piętnaście", 40 is "czterdzieści" plus an empty unit.
            string s = setki[pLiczba / 100] + " " + (n < 20 ? jednosci[n] : dziesiatki[n / 10] + " " + jednosci[n % 10]);
            // Removes the extra spaces left by the empty entries at index 0 of the tables.
            return string.Join(" ", s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Forma: 1 - pierwsza, 2-4 (bez 12-14) - druga, pozostałe - trzecia.</summary>
        private static string Odmiana(int pLiczba, string[] pFormy)
        {
            if (pLiczba == 1)
                return pFormy[0];
            int j = pLiczba % 10, d = pLiczba % 100;
            // Example: 22 gives j 2 and d 22, so the second form; 12 gives d 12, so the third; 21
            // gives j 1, so the third. Only exactly 1 takes the first form.
            return j >= 2 && j <= 4 && (d < 12 || d > 14) ? pFormy[1] : pFormy[2];
        }

        /// <summary>
        /// Pokazuje raport z szablonu (zasobu) dla danych zestawu zarejestrowanych jako "faktury".
        /// </summary>
        private void Drukuj(DataSet pZestaw, string pSzablon, byte[] pRaport)
        {
            using (Report report = new Report())
            {
                report.ReportInfo.Author = "Bralerio";
                string nazwaraportu = Path.GetTempPath() + pSzablon + ".frx";
                // The report is loaded from a path, so the resource is written to a temp file
                // named after the template.
                File.WriteAllBytes(nazwaraportu, pRaport);
                report.Load(nazwaraportu);
                // The report finds the data under the name "faktury"; the table names in the set
                // must match what the template uses.
                report.RegisterData(pZestaw, "faktury");
                report.Show(true);
                // Show(true) is modal, so the file is removed only after the preview closes.
                File.Delete(nazwaraportu);
            }
        }

        private void DrukujZestawListaKontrahentow(DataSet pZestaw)
        {
            Drukuj(pZestaw, "listaKontrahentow", Properties.Resources.listaKontrahentow);
        }

        /// <summary>
        /// Zestaw z tablicą tablica1 (kolumny list faktur).
        /// </summary>
        private DataSet ZestawListy()
        {
            DataSet zestaw = new DataSet("zestaw");
            // Replaces the tablica1 field; Pozycja1, Pozycja2 and ListaPodwyzek add rows to
            // whatever table this last created. All columns are strings, so amounts are formatted
            // before they are stored.
            tablica1 = new DataTable("tablica1");
            zestaw.Tables.Add(tablica1);
            foreach (string kolumna in new[] { "NABYWCA", "DATA_WYST", "NETTO", "BRUTTO", "TRESC", "NUMERFAKTURY", "SALDO", "EMAIL", "NUMER", "OZNACZENIE", "OO" })
                tablica1.Columns.Add(new DataColumn(kolumna, typeof(string)));
            return zestaw;
        }

        /// <summary>
        /// Faktury i kontrahenci obu baz: [0] zaklad2007, [1] Bralerio; pWartosci - wartości
        /// parametrów @p0, @p1... zapytania pSql.
        /// </summary>
        private static void WczytajFaktury(string pSql, out DMDataSet.K_FAKTURYDataTable[] pFaktury, out DMDataSet.K_KONTRDataTable[] pKontrahenci, params string[] pWartosci)
        {
            // Index 0 is zaklad2007 and 1 is Bralerio; Brutto and every loop over baza rely on
            // this order.
            string[] bazy = { Properties.Settings.Default.zaklad2007ConnectionString, Properties.Settings.Default.BralerioConnectionString };
            pFaktury = new DMDataSet.K_FAKTURYDataTable[2];
            pKontrahenci = new DMDataSet.K_KONTRDataTable[2];
            for (int i = 0; i < 2; i++)
            {
                pFaktury[i] = new DMDataSet.K_FAKTURYDataTable();
                pKontrahenci[i] = new DMDataSet.K_KONTRDataTable();
                using (SqlDataAdapter adapter = new SqlDataAdapter(pSql, bazy[i]))
                {
                    for (int p = 0; p < pWartosci.Length; p++)
                        adapter.SelectCommand.Parameters.AddWithValue("@p" + p, pWartosci[p]);
                    adapter.Fill(pFaktury[i]);
                }
                // Contractors are read per base, because an invoice is matched only to contractors
                // of its own base.
                using (DataTableAdapter adapter = new DataTableAdapter(pKontrahenci[i], "select * from K_KONTR", bazy[i]))
                    adapter.Fill();
            }
        }

        /// <summary>
        /// Lista faktur obu baz (szablon listaFaktur): pZaleglosci - tylko niezapłacone; pKlient -
        /// tylko faktury tego klienta (jego symbol); pNumery - tylko te numery ("numer/oznaczenie");
        /// pBralerio - tylko te faktury bazy Bralerio (np. wczytane do monitów).
        /// </summary>
        public void ListaFaktur(bool pZaleglosci, Guid pKlient, List<string> pNumery, DMDataSet.K_FAKTURYDataTable pBralerio = null)
        {
            string symbol = null;
            if (pKlient != Guid.Empty)
            {
                DMDataSet.clientsDataTable clients = new DMDataSet.clientsDataTable();
                using (DataTableAdapter adapter = new DataTableAdapter(clients, "select * from clients"))
                    adapter.Fill();
                DMDataSet.clientsRow client = (DMDataSet.clientsRow)clients.Rows.Find(pKlient.ToString());
                // An unknown client prints nothing.
                if (client == null)
                    return;
                symbol = client.symbol.Trim().ToUpper();
            }

            DMDataSet.K_FAKTURYDataTable[] faktury;
            DMDataSet.K_KONTRDataTable[] kontrahenci;
            WczytajFaktury("select * from K_FAKTURY order by data_wyst", out faktury, out kontrahenci);
            // With pBralerio given, base 0 becomes an empty table, so only the passed Bralerio
            // invoices are listed. The database read above still supplies the contractors of both
            // bases.
            if (pBralerio != null)
                faktury = new[] { new DMDataSet.K_FAKTURYDataTable(), pBralerio };
            DataSet zestaw = ZestawListy();
            // Must come before the loop, because Pozycja1 adds to these sums.
            sumaNetto = sumaBrutto = sumaSaldo = 0;
            for (int baza = 0; baza < 2; baza++)
            {
                foreach (DMDataSet.K_FAKTURYRow row in faktury[baza])
                {
                    if (symbol != null && row.KONTRAHENT.Trim().ToUpper() != symbol)
                        continue;
                    if (pNumery != null && !pNumery.Contains(row.NUM_FAKT.ToString() + "/" + row.OZNACZENIE.Trim()))
                        continue;
                    decimal brutto = Brutto(row, baza);
                    // Paid and overpaid invoices (saldo 0 or less) are left out of the arrears
                    // list.
                    if (pZaleglosci && brutto - row.ZKWOTA1 - row.ZKWOTA2 <= 0)
                        continue;
                    DMDataSet.K_KONTRRow kontrahent = kontrahenci[baza].FirstOrDefault(k => k.KOD == row.KONTRAHENT);
                    tablica1.Rows.Add(Pozycja1(row, baza, row.KONTRAHENT.Trim() + (kontrahent == null ? "" : " - " + kontrahent.NAZWA.Trim()), kontrahent == null ? "" : kontrahent.EMAIL));
                }
            }
            // The total row goes last, after every invoice row.
            DataRow suma = tablica1.NewRow();
            suma["NABYWCA"] = "SUMA";
            suma["NETTO"] = sumaNetto.ToString("N2", sv);
            suma["BRUTTO"] = sumaBrutto.ToString("N2", sv);
            suma["SALDO"] = sumaSaldo.ToString("N2", sv);
            tablica1.Rows.Add(suma);
            Drukuj(zestaw, "listaFaktur", Properties.Resources.listaFaktur);
        }

        /// <summary>
        /// Faktury okresu i filtra z okna WydrukFaktur, w wierszach Pozycja jak przy wysyłce
        /// (pTylkoZEmail - tylko kontrahenci z adresem e-mail, pTermin null - termin wpisany w oknie);
        /// null, gdy okno anulowano.
        /// </summary>
        private DataSet ZestawFaktur(WydrukFaktur pOkno, string pFiltr, bool pDuplikat, string pTermin, bool pTylkoZEmail)
        {
            if (pOkno.ShowDialog() != DialogResult.OK)
                return null;
            // A non-empty pFiltr wins over the window's field.
            string filtr = (pFiltr.Length > 0 ? pFiltr : pOkno.faktury.Text).Trim();
            if (filtr.Length > 0)
                filtr = ("," + filtr + ",").Replace("/", "_").Replace("\\", "_");
            // Dates become "yyyyMMdd" strings, compared as text with data_wyst; both ends are
            // included.
            string od = pOkno.dataOd.Value.ToString("yyyyMMdd"), @do = pOkno.dataDo.Value.ToString("yyyyMMdd");

            DMDataSet.K_FAKTURYDataTable[] faktury;
            DMDataSet.K_KONTRDataTable[] kontrahenci;
            WczytajFaktury("select * from K_FAKTURY where data_wyst>=@p0 and data_wyst<=@p1 order by num_fakt", out faktury, out kontrahenci, od, @do);

            DataSet zestaw = new DataSet("zestaw");
            tablica = new DataTable("tablica");
            zestaw.Tables.Add(tablica);
            foreach (string kolumna in new[] { "SPRZEDAWCA1", "SPRZEDAWCA2", "SPRZEDAWCA3", "SPRZEDAWCA4", "SPRZEDAWCA5", "NABYWCA1", "NABYWCA2", "NABYWCA3", "UMOWA", "TERMIN",
                "DATA_WYST", "DATA_WYDR", "RAZEM", "RAZEMSLOWNIE", "TRESC1", "TRESC2", "TRESC3", "NETTO1", "NETTO2", "VAT1", "VAT2", "VATPROC1", "VATPROC2", "BRUTTO1", "BRUTTO2",
                "NUMERFAKTURY", "EMAIL", "ABRUTTO", "AVAT", "ANETTO", "PLATNIK", "INNE1", "INNE2" })
                tablica.Columns.Add(new DataColumn(kolumna, typeof(string)));

            for (int baza = 0; baza < 2; baza++)
            {
                foreach (DMDataSet.K_FAKTURYRow row in faktury[baza])
                {
                    if (filtr.Length > 0 && filtr.IndexOf("," + ((int)row.NUM_FAKT).ToString().Trim() + "_" + row.OZNACZENIE.Trim() + ",") < 0)
                        continue;
                    // Designations of two characters are skipped when pomijacOpieki is checked.
                    if (pOkno.pomijacOpieki.Checked && row.OZNACZENIE.Trim().Length == 2)
                        continue;
                    // Designations of three characters without "L" are skipped when pomijacUslugi
                    // is checked.
                    if (pOkno.pomijacUslugi.Checked && row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") < 0)
                        continue;
                    // One row is added per contractor whose KOD equals the invoice's KONTRAHENT.
                    // An invoice with no such contractor is left out, and one whose code appears
                    // twice is printed twice.
                    foreach (DMDataSet.K_KONTRRow row_k in kontrahenci[baza])
                    {
                        if (row.KONTRAHENT == row_k.KOD && (!pTylkoZEmail || row_k.EMAIL.Trim().Length > 0))
                            tablica.Rows.Add(Pozycja(row, row_k, baza == 1, pDuplikat, pTermin ?? pOkno.termin.Text, false));
                    }
                }
            }
            return zestaw;
        }

        /// <summary>
        /// Wydruk faktur (szablon faktury) lub ich duplikatów (duplikatfaktury); pFiltr - numery jak
        /// w polu faktur okna (pusty - z okna), pTermin - termin płatności w dniach (0 - z okna).
        /// </summary>
        public void WydrukujFaktury(string pFiltr, int pTermin, bool pDuplikat)
        {
            WydrukFaktur okno = new WydrukFaktur();
            okno.pomijacEmail.Visible = false;
            // 14 gives "14 dni"; 0 or less leaves the term from the window.
            DataSet zestaw = ZestawFaktur(okno, pFiltr, pDuplikat, pTermin > 0 ? pTermin + " dni" : null, false);
            if (zestaw == null)
                return;
            if (pDuplikat)
                Drukuj(zestaw, "duplikatfaktury", Properties.Resources.duplikatfaktury);
            else
                Drukuj(zestaw, "faktury", Properties.Resources.faktury);
        }

        /// <summary>
        /// Pliki KSeF: faktury okresu i filtra w wierszach jak przy wysyłce, po jednym FV_*.xml w
        /// katalogu KSeF/JPK aplikacji.
        /// </summary>
        public void WygenerujKSEF()
        {
            WydrukFaktur okno = new WydrukFaktur();
            okno.pomijacEmail.Visible = false;
            // Only contractors with a non-blank e-mail address give rows here.
            DataSet zestaw = ZestawFaktur(okno, "", false, null, true);
            if (zestaw == null)
                return;
            WygenerujZestawKSEF(zestaw);
        }

        /// <summary>
        /// Plik JPK_FA faktur okresu wybranego w oknie WydrukFaktur, w katalogu pKatalog.
        /// </summary>
        public void StworzJPK(string pKatalog)
        {
            WydrukFaktur okno = new WydrukFaktur();
            // The number and term fields are hidden, so every invoice of the period goes into the
            // file.
            okno.pomijacEmail.Visible = okno.faktury.Visible = okno.label2.Visible = okno.termin.Visible = false;
            if (okno.ShowDialog() != DialogResult.OK)
                return;
            string od = okno.dataOd.Value.ToString("yyyyMMdd"), @do = okno.dataDo.Value.ToString("yyyyMMdd");
            DMDataSet.K_FAKTURYDataTable[] faktury;
            DMDataSet.K_KONTRDataTable[] kontrahenci;
            WczytajFaktury("select * from K_FAKTURY where data_wyst>=@p0 and data_wyst<=@p1 order by num_fakt", out faktury, out kontrahenci, od, @do);

            Func<string, string> data = d => d.Length >= 8 ? d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) : d;
            // Invariant culture keeps a dot as separator whatever the Windows settings: 1234.5
            // gives "1234.50".
            Func<decimal, string> kwota = k => k.ToString("0.00", CultureInfo.InvariantCulture);
            StringBuilder xml = new StringBuilder();
            xml.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            xml.AppendLine(@"<JPK xmlns=""http://jpk.mf.gov.pl/wzor/2022/02/17/02171/"">");
            xml.AppendLine("  <Naglowek><KodFormularza kodSystemowy=\"JPK_FA (4)\" wersjaSchemy=\"1-0\">JPK_FA</KodFormularza><WariantFormularza>4</WariantFormularza><CelZlozenia>1</CelZlozenia>"
                + "<DataWytworzeniaJPK>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</DataWytworzeniaJPK><DataOd>" + data(od) + "</DataOd><DataDo>" + data(@do) + "</DataDo></Naglowek>");
            xml.AppendLine("  <Podmiot1><IdentyfikatorPodmiotu><NIP>0000000000</NIP><PelnaNazwa>PRZYKŁADOWA FIRMA Sp.z o.o.</PelnaNazwa></IdentyfikatorPodmiotu></Podmiot1>");
            int ile = 0;
            decimal razem = 0;
            for (int baza = 0; baza < 2; baza++)
            {
                foreach (DMDataSet.K_FAKTURYRow row in faktury[baza])
                {
                    DMDataSet.K_KONTRRow k = kontrahenci[baza].FirstOrDefault(r => r.KOD == row.KONTRAHENT);
                    // VAT is taken as brutto minus netto: netto 100.00 and brutto 123.00 give
                    // 23.00. In the Bralerio base, brutto is KWOTA.
                    decimal netto = row.NETTO + row.ANETTO, brutto = Brutto(row, baza);
                    ile++;
                    razem += brutto;
                    // Text fields pass through SecurityElement.Escape, so characters such as & and
                    // < do not break the XML.
                    xml.AppendLine("  <Faktura><KodWaluty>PLN</KodWaluty><P_1>" + data(row.DATA_WYST) + "</P_1><P_2A>" + SecurityElement.Escape(((int)row.NUM_FAKT) + "/" + row.OZNACZENIE.Trim()) + "</P_2A>"
                        + "<P_3A>" + SecurityElement.Escape(k == null ? row.KONTRAHENT.Trim() : (k.NAZWA.Trim() + " " + k.NAZWA1.Trim()).Trim()) + "</P_3A>"
                        + "<P_3B>" + SecurityElement.Escape(k == null ? "" : (k.ADRES.Trim() + " " + k.ADRES1.Trim()).Trim()) + "</P_3B>"
                        + "<P_5B>" + SecurityElement.Escape(k == null ? "" : k.NIP.Replace("-", "").Trim()) + "</P_5B>"
                        + "<P_6>" + data(row.DATA_WYDR) + "</P_6><P_13_1>" + kwota(netto) + "</P_13_1><P_14_1>" + kwota(brutto - netto) + "</P_14_1><P_15>" + kwota(brutto) + "</P_15><RodzajFaktury>VAT</RodzajFaktury></Faktura>");
                }
            }
            // ile and razem cover both bases and must agree with the invoices written above.
            xml.AppendLine("  <FakturaCtrl><LiczbaFaktur>" + ile + "</LiczbaFaktur><WartoscFaktur>" + kwota(razem) + "</WartoscFaktur></FakturaCtrl>");
            xml.AppendLine("</JPK>");
            string plik = Milanix.CommonComponents.IOCommon.AddBs(pKatalog) + "JPK_FA_" + od + "_" + @do + ".xml";
            // UTF-8 without a byte order mark; WriteAllText overwrites an earlier file for the
            // same period.
            File.WriteAllText(plik, xml.ToString(), new UTF8Encoding(false));
            MessageBox.Show("Utworzono plik JPK (faktur: " + ile + "):\r\n" + plik);
        }

        /// <summary>
        /// Wyciąg bankowy: plik tekstowy, wiersz "data;kwota;kontrahent;tytuł", tytuł zawiera numer
        /// faktury "numer/oznaczenie". Zwraca wpłaty wyciągu według numeru faktury.
        /// </summary>
        private static Dictionary<string, decimal> WczytajWyciag()
        {
            using (OpenFileDialog okno = new OpenFileDialog { Title = "Wskaż plik wyciągu bankowego.", Filter = "Wyciąg (*.csv;*.txt)|*.csv;*.txt|Wszystkie pliki|*.*" })
            {
                if (okno.ShowDialog() != DialogResult.OK)
                    return null;
                Dictionary<string, decimal> wplaty = new Dictionary<string, decimal>();
                foreach (string linia in File.ReadAllLines(okno.FileName))
                {
                    string[] pola = linia.Split(';');
                    decimal kwota;
                    // A comma becomes a dot and the amount is parsed in invariant culture, so
                    // "1234,50" reads as 1234.50. Lines with fewer than four fields or an
                    // unreadable amount, such as a header, are skipped. A title that contains ';'
                    // is cut at the first one.
                    if (pola.Length < 4 || !decimal.TryParse(pola[1].Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                        continue;
                    // Every space- or comma-separated token of the title that contains "/" counts
                    // as an invoice number, and the whole line amount is credited to each one. A
                    // title "12/AB,13/CD" with 500.00 adds 500.00 to both "12/AB" and "13/CD".
                    foreach (string numer in pola[3].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Contains("/")))
                        wplaty[numer.Trim().ToUpper()] = (wplaty.ContainsKey(numer.Trim().ToUpper()) ? wplaty[numer.Trim().ToUpper()] : 0) + kwota;
                }
                return wplaty;
            }
        }

        /// <summary>
        /// Niezapłacone faktury obu baz, które wyciąg opłaca (w całości lub części), w oknie przeglądania.
        /// </summary>
        public void WeryfikujWyciag()
        {
            Dictionary<string, decimal> wplaty = WczytajWyciag();
            if (wplaty == null)
                return;
            DMDataSet.K_FAKTURYDataTable[] faktury;
            DMDataSet.K_KONTRDataTable[] kontrahenci;
            WczytajFaktury("select * from K_FAKTURY order by num_fakt", out faktury, out kontrahenci);
            DataTable wynik = new DataTable("Faktury opłacone wyciągiem");
            foreach (string kolumna in new[] { "Faktura", "Kontrahent", "Do zapłaty", "Wpłata", "Wynik" })
                wynik.Columns.Add(kolumna);
            for (int baza = 0; baza < 2; baza++)
            {
                foreach (DMDataSet.K_FAKTURYRow row in faktury[baza])
                {
                    string numer = (((int)row.NUM_FAKT) + "/" + row.OZNACZENIE.Trim()).ToUpper();
                    decimal saldo = Brutto(row, baza) - row.ZKWOTA1 - row.ZKWOTA2;
                    // Only unpaid invoices that have a payment in the statement are shown; a
                    // payment equal to or above saldo counts as full.
                    if (saldo <= 0 || !wplaty.ContainsKey(numer))
                        continue;
                    wynik.Rows.Add(numer, row.KONTRAHENT.Trim(), saldo.ToString("N2", sv), wplaty[numer].ToString("N2", sv), wplaty[numer] >= saldo ? "zapłacona" : "zapłacona częściowo");
                }
            }
            FBrowse.Browse(wynik.DefaultView);
        }

        /// <summary>
        /// Czy wyciąg opłaca fakturę obu baz o numerze wpisanym w polu faktur okna WydrukFaktur,
        /// według reguły WeryfikujWyciag.
        /// </summary>
        public void WeryfikujWyciag1()
        {
            WydrukFaktur okno = new WydrukFaktur();
            okno.pomijacEmail.Visible = okno.pomijacOpieki.Visible = okno.pomijacUslugi.Visible = okno.termin.Visible = false;
            if (okno.ShowDialog() != DialogResult.OK || okno.faktury.Text.Trim().Length == 0)
                return;
            Dictionary<string, decimal> wplaty = WczytajWyciag();
            if (wplaty == null)
                return;
            string numer = okno.faktury.Text.Trim().ToUpper();
            DMDataSet.K_FAKTURYDataTable[] faktury;
            DMDataSet.K_KONTRDataTable[] kontrahenci;
            WczytajFaktury("select * from K_FAKTURY order by num_fakt", out faktury, out kontrahenci);
            // This message stays when no invoice has the number. If both bases have it, the
            // Bralerio one decides the result.
            string wynik = "Nie ma faktury " + numer + ".";
            for (int baza = 0; baza < 2; baza++)
            {
                foreach (DMDataSet.K_FAKTURYRow row in faktury[baza].Where(r => (((int)r.NUM_FAKT) + "/" + r.OZNACZENIE.Trim()).ToUpper() == numer))
                {
                    decimal saldo = Brutto(row, baza) - row.ZKWOTA1 - row.ZKWOTA2;
                    wynik = !wplaty.ContainsKey(numer) ? "W wyciągu nie ma zapłaty faktury " + numer + "."
                        : wplaty[numer] >= saldo ? "Faktura " + numer + " jest zapłacona (wpłata " + wplaty[numer].ToString("N2", sv) + ")."
                        : "Faktura " + numer + " jest zapłacona częściowo: wpłata " + wplaty[numer].ToString("N2", sv) + ", do zapłaty " + saldo.ToString("N2", sv) + ".";
                }
            }
            MessageBox.Show(wynik, "Weryfikacja zapłaty faktury");
        }

        /// <summary>
        /// Faktury NEXO okresu (i NIP wpisanego w polu faktur okna WydrukFaktur) w oknie przeglądania.
        /// </summary>
        public void ListaFakturNEXO()
        {
            WydrukFaktur okno = new WydrukFaktur();
            // The number field is reused for the NIP.
            okno.label2.Text = "NIP:";
            okno.pomijacEmail.Visible = okno.pomijacOpieki.Visible = okno.pomijacUslugi.Visible = okno.termin.Visible = false;
            if (okno.ShowDialog() != DialogResult.OK)
                return;
            FakturyNEXO faktury = new InformatorNEXO().DajFaktury(new ParametryWyboruFakturNEXO
            {
                DataUtworzeniaOd = okno.dataOd.Value.Date,
                DataUtworzeniaDo = okno.dataDo.Value.Date.AddDays(1),
                Nip = okno.faktury.Text.Trim()
            });
            FBrowse.Browse(faktury);
        }

        /// <summary>
        /// Weryfikacja podwyżek (szablon listaPodwyze): opłata klienta z umową indeksowaną wobec
        /// wartości netto jego ostatniej faktury w bazie Bralerio.
        /// </summary>
        public void ListaPodwyzek()
        {
            DMDataSet.clientsDataTable clients = new DMDataSet.clientsDataTable();
            using (DataTableAdapter adapter = new DataTableAdapter(clients, "select * from clients where archiw = 0"))
                adapter.Fill();
            DMDataSet.K_FAKTURYDataTable faktury = new DMDataSet.K_FAKTURYDataTable();
            using (DataTableAdapter adapter = new DataTableAdapter(faktury, "select * from K_FAKTURY order by data_wyst", Properties.Settings.Default.BralerioConnectionString))
                adapter.Fill();

            DataSet zestaw = ZestawListy();
            foreach (DMDataSet.clientsRow client in clients.OrderBy(c => c.skrot))
            {
                // The first line of privinfo containing "INDEKS" in any case marks an indexed
                // contract. Clients without one, or with a fee of zero, are skipped.
                string indeksacja = client.privinfo.Split('\r', '\n').FirstOrDefault(l => l.ToUpper().IndexOf("INDEKS") >= 0);
                if (indeksacja == null || client.kwota == 0)
                    continue;
                // Invoices are ordered by data_wyst, so the last match is the client's latest
                // invoice.
                DMDataSet.K_FAKTURYRow ostatnia = faktury.LastOrDefault(f => f.KONTRAHENT.Trim().ToUpper() == client.symbol.Trim().ToUpper());
                decimal netto = ostatnia == null ? 0 : ostatnia.NETTO + ostatnia.ANETTO;
                DataRow row = tablica1.NewRow();
                row["NABYWCA"] = client.skrot.Trim();
                row["TRESC"] = indeksacja.Trim();
                // NETTO holds the client's fee and BRUTTO the net value of the last invoice; the
                // template labels them.
                row["NETTO"] = client.kwota.ToString("N2", sv);
                row["BRUTTO"] = netto.ToString("N2", sv);
                // The date is left as stored, without the dashes Pozycja1 adds.
                row["DATA_WYST"] = ostatnia == null ? "" : ostatnia.DATA_WYST;
                row["SALDO"] = netto == client.kwota ? "" : "RÓŻNICA";
                tablica1.Rows.Add(row);
            }
            Drukuj(zestaw, "listaPodwyze", Properties.Resources.listaPodwyze);
        }
    }
}
