/*
 * Builds invoice rows for a report template, then turns them into one PDF per invoice and emails
 * each one, shows previews, or marks invoices as paid in the database. Pozycja fills one DataRow
 * of the form's tablica table with seller, buyer, payer, date and amount fields. Along the way it
 * reads the payer line from the clients table and writes it back there. WyslijZestaw and
 * WyslijZestawMonit walk a DataSet of such rows one at a time, narrowing its first table to a
 * single row so the FastReport template renders one invoice, exporting it to PDF and mailing it
 * through MailBee. RejestrujZestawZaplat lets the user tick invoices in a dialog and writes
 * payment fields for each, while DrukujZestaw2 and DrukujZestaw3 preview the whole DataSet with
 * two other templates.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Milanix.DataComponents.Sql;
using Milanix.DataComponents;
using System.IO;
using Milanix.CommonComponents.Forms;
using FastReport;
using MailBee.SmtpMail;
using System.Threading.Tasks;
using FastReport.Export.Pdf;
using System.Globalization;

namespace Bralerio.PelvaFen.Clients {
    public partial class FClients : CForm {

        /// <summary>
        /// Builds one invoice row from an invoice record and its contractor record. The row comes
        /// from tablica.NewRow and is returned without being added to any table. Besides filling
        /// fields, the method queries the clients table and, when a payer line is found or set,
        /// updates it, so one call can touch the database twice.
        /// </summary>
        private DataRow Pozycja(DMDataSet.K_FAKTURYRow FakturyRow, DMDataSet.K_KONTRRow KontrRow, bool spzoo, bool czyDuplikat, string termin, bool czyInformacjaOInflacji = false) {
            DataRow row = tablica.NewRow();
            // Only when czyInformacjaOInflacji is true does TRESC3 get the fixed indexation note;
            // otherwise the column keeps its default.
            if (czyInformacjaOInflacji) {
                row["TRESC3"] = "Uwaga! Zindeksowano inflacją za rok 2024 w wysokości 3.6%";
            }
            row["SPRZEDAWCA1"] = "PRZYKŁADOWA FIRMA Sp.z o.o.";
            row["SPRZEDAWCA2"] = "Ul. Przykładowa 1/1 00-000 Miasto";
            row["SPRZEDAWCA3"] = "NIP: 000-00-00-000";
            row["SPRZEDAWCA4"] = "BANK:  ING";
            row["SPRZEDAWCA5"] = "KONTO: 00 0000 0000 0000 0000 0000 0000       ";
            // The payment term starts at "14 dni". A few contractor codes replace it with a fixed
            // term, and a non-empty termin argument then replaces both.
            row["TERMIN"] = "14 dni";
            if (KontrRow.KOD.Trim() == "BIOTON") row["TERMIN"] = "30 dni";
            if (KontrRow.KOD.Trim() == "BWR") row["TERMIN"] = "30 dni";
            if (KontrRow.KOD.Trim() == "FARE") row["TERMIN"] = "21 dni";
            if (KontrRow.KOD.Trim() == "PIASECZ") row["TERMIN"] = "21 dni";
            if (KontrRow.KOD.Trim() == "ZDUNSKA") row["TERMIN"] = "21 dni";
            if (KontrRow.KOD.Trim() == "LISKOW") row["TERMIN"] = "7 dni";
            if (KontrRow.KOD.Trim() == "UMC") row["TERMIN"] = "30 dni ";
            if (termin.Length > 0) {
                row["TERMIN"] = termin.Trim();
                // The check upper-cases termin, so "30 DNI" and "30 dni" are kept as given, while
                // "10" becomes "10 dni".
                if (termin.ToUpper().IndexOf("DNI") < 0) row["TERMIN"] = row["TERMIN"] + " dni";
            }

            // The send methods reuse this number for the PDF file name and the mail subject.
            row["NUMERFAKTURY"] = FakturyRow.NUM_FAKT.ToString().Trim() + "/" + FakturyRow.OZNACZENIE.Trim();
            row["UMOWA"] = FakturyRow.NR_UMOWY;
            row["EMAIL"] = KontrRow.EMAIL.Trim();
            row["NABYWCA1"] = KontrRow.NAZWA.Trim() + " " + KontrRow.NAZWA1.Trim();
            row["NABYWCA2"] = KontrRow.ADRES.Trim() + " " + KontrRow.ADRES1.Trim();

            // platnik is the payer or recipient line printed as PLATNIK. It starts empty, may be
            // taken from clients.email2, and may then be replaced by a fixed text for known codes.
            string platnik = "";
            DMDataSet.clientsDataTable tablicaClients = new DMDataSet.clientsDataTable();
            // The query compares the stored symbol trimmed and upper-cased with the trimmed KOD,
            // with single quotes in KOD doubled so they stay inside the SQL literal.
            DataTableAdapter clientsAdapter = new DataTableAdapter(tablicaClients, "select * from clients  where UPPER(Trim(symbol))='" + KontrRow.KOD.Trim().Replace("'", "''") + "'");
            // A lookup error is passed on, so no invoice is built without its payer.
            clientsAdapter.Fill();
            foreach (DMDataSet.clientsRow client in tablicaClients.Rows) {
                // The query compares upper-cased symbols, but this check compares against KOD
                // as stored, so a match needs KOD in upper case.
                if (client.symbol.ToUpper().Trim() == KontrRow.KOD.Trim()) {
                    // Only a non-empty email2 sets platnik; if several rows match, the last one
                    // with a value wins.
                    if (client.email2.Length > 0) platnik = client.email2;
                }
            }
            tablicaClients.Dispose();
            clientsAdapter.Dispose();
            // Fixed payer lines for specific codes override whatever came from the clients table.
            // The checks run in order and each can assign, so for a code listed twice, such as
            // GARWOLIN, the later text is the one kept.
            if (KontrRow.KOD.Trim() == "DOBRA1") platnik = "Płatnik: Podmiot Przykładowy 1 ul. Testowa 1, 00-001 Przykładowo";
            if (KontrRow.KOD.Trim() == "DOBRA2") platnik = "Płatnik: Podmiot Przykładowy 2 ul. Testowa 2 00-002 Przykładowo";
            if (KontrRow.KOD.Trim() == "WALCE") platnik = "Odbiorca: Podmiot Przykładowy 3, ul. Testowa 3, 00-003 Przykładowo";
            if (KontrRow.KOD.Trim() == "LISKOW") platnik = "Odbiorca: Podmiot Przykładowy \"Testowy\", Testowa 4, 00-004 Przykładowo";
            if (KontrRow.KOD.Trim() == "BOLESLAW") platnik = "Odbiorca: Podmiot Przykładowy 5, ul. Testowa 5 00-005 Przykładowo";
            if (KontrRow.KOD.Trim() == "NOWYSACZ") platnik = "Odbiorca: Podmiot Przykładowy 6, ul. Testowa 6, 00-006 Przykładowo";
            if (KontrRow.KOD.Trim() == "GARWOLIN") platnik = "Odbiorca: Podmiot Przykładowy 7, ul. Testowa 7, 00-007 Przykładowo";
            if (KontrRow.KOD.Trim() == "CUK") platnik = "Płatnik: Podmiot Przykładowy 8, ul. Testowa 8 00-008 Przykładowo ";
            if (KontrRow.KOD.Trim() == "DOMPOLON") platnik = "Płatnik: Podmiot Przykładowy 9, ul. Testowa 9 00-009 Przykładowo";
            if (KontrRow.KOD.Trim() == "OPS_BEM") platnik = "Płatnik: Podmiot Przykładowy 10, ul. Testowa 10 lok. 1, 00-010 Przykładowo";
            if (KontrRow.KOD.Trim() == "STRAZ") platnik = "Płatnik: Podmiot Przykładowy 11 ul. Testowa 11, 00-011 Przykładowo";
            if (KontrRow.KOD.Trim() == "DOBRA") platnik = "Płatnik:  Podmiot Przykładowy 12, ul. Testowa 12, 00-012 Przykładowo";
            if (KontrRow.KOD.Trim() == "DPSZ") platnik = "Płatnik:  Podmiot Przykładowy 13, ul. Testowa 13, 00-013 Przykładowo";
            if (KontrRow.KOD.Trim() == "ZKM") platnik = "Płatnik:  Podmiot Przykładowy 14, ul. Testowa 14, 00-014 Przykładowo";
            if (KontrRow.KOD.Trim() == "MOPR") platnik = "Odbiorca: Podmiot Przykładowy 15, ul. Testowa 15  00-015 Przykładowo";
            if (KontrRow.KOD.Trim() == "GARWOLIN") platnik = "Odbiorca: Podmiot Przykładowy 7, ul. Testowa 7 00-007 Przykładowo";
            if (KontrRow.KOD.Trim() == "CPS") platnik = "Odbiorca: Podmiot Przykładowy 16,  ul. Testowa 16 00-016 Przykładowo, NIP: 0000000016";
            if (KontrRow.KOD.Trim() == "ZLOBEK") platnik = "Odbiorca: Podmiot Przykładowy 17, ul. Testowa 17 00-017 Przykładowo, NIP: 0000000017";
            if (KontrRow.KOD.Trim() == "ADOPCJE1") platnik = "Odbiorca: Podmiot Przykładowy 18, ul. Testowa 18 00-018 Przykładowo NIP: 0000000018";
            if (KontrRow.KOD.Trim() == "OPOLE") platnik = "Odbiorca: Podmiot Przykładowy 19, ul. Testowa 19, 00-019 Przykładowo";
            if (KontrRow.KOD.Trim() == "PUCK") platnik = "Odbiorca: Podmiot Przykładowy 20, ul. Testowa 20, 00-020 Przykładowo";
            if (KontrRow.KOD.Trim() == "OSIR") platnik = "Odbiorca: Podmiot Przykładowy 21, ul. Testowa 21, 00-021 Przykładowo";
            if (KontrRow.KOD.Trim() == "ADOPCJE") platnik = "Płatnik: Podmiot Przykładowy 22, ul. Testowa 22 00-022 Przykładowo";
            if (KontrRow.KOD.Trim() == "MOSRIR") platnik = "Płatnik:  Podmiot Przykładowy 23,  ul. Testowa 23  00-023 Przykładowo";
            if (KontrRow.KOD.Trim() == "WOLBROM") platnik = "Odbiorca: PODMIOT PRZYKŁADOWY 24, UL. TESTOWA 24   00-024 PRZYKŁADOWO";
            if (KontrRow.KOD.Trim() == "UJAZD") platnik = "Odbiorca: Podmiot Przykładowy 25, ul. Testowa 25  00-025 Przykładowo";
            if (KontrRow.KOD.Trim() == "ZIM") platnik = "Odbiorca: Podmiot Przykładowy 26, ul. Testowa 26, 00-026 Przykładowo";
            if (KontrRow.KOD.Trim() == "LAZY") platnik = "Odbiorca: Podmiot Przykładowy 27, ul. Testowa 27, 00-027 Przykładowo";
            if (KontrRow.KOD.Trim() == "ZUK") platnik = "Płatnik: Podmiot Przykładowy 28, ul. Testowa 28  00-028 Przykładowo";
            if (KontrRow.KOD.Trim() == "SMIECI") platnik = "Odbiorca: Podmiot Przykładowy 29,  Testowa 29, 00-029 Przykładowo";
            if (KontrRow.KOD.Trim() == "OPS") platnik = "Odbiorca:  Podmiot Przykładowy 30, ul. Testowa 30, 00-030 Przykładowo";
            if (KontrRow.KOD.Trim() == "MCP") platnik = "Odbiorca: Podmiot Przykładowy 31 ul. Testowa 31, 00-031 Przykładowo NIP: 000-000-00-31";
            if (KontrRow.KOD.Trim() == "SP_MYSLE") platnik = "Odbiorca: Podmiot Przykładowy 32, ul. Testowa 32  00-032 Przykładowo                     NIP 000-00-00-032";
            if (KontrRow.KOD.Trim() == "ZAWIERCI") platnik = "Odbiorca: Podmiot Przykładowy 33, ul. Testowa 33, 00-033 Przykładowo";
            if (KontrRow.KOD.Trim() == "ZGORZEL") platnik = "Odbiorca: Podmiot Przykładowy 34, ul. Testowa 34, 00-034 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA1") platnik = "Odbiorca: Podmiot Przykładowy 35, ul Testowa 35, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA2") platnik = "Odbiorca: Podmiot Przykładowy 36, ul. Testowa 36, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA3") platnik = "Odbiorca: Podmiot Przykładowy 37,  ul. Testowa 37, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA4") platnik = "Odbiorca: Podmiot Przykładowy 38, ul. Testowa 38, Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA5") platnik = "Odbiorca: Podmiot Przykładowy 39, ul. Testowa 37, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA6") platnik = "Odbiorca: Podmiot Przykładowy 40, ul. Testowa 40, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "KLODAWA7") platnik = "Odbiorca: Podmiot Przykładowy 41, ul. Testowa 41, 00-035 Przykładowo";
            if (KontrRow.KOD.Trim() == "GOPS") platnik = "Odbiorca: Podmiot Przykładowy 42, Ul. Testowa 42, 00-042 Przykładowo";
            if (KontrRow.KOD.Trim() == "OPS_T") platnik = "Odbiorca: Podmiot Przykładowy 43, ul. Testowa 43, 00-043 Przykładowo";
            if (KontrRow.KOD.Trim() == "ZEO") platnik = "Odbiorca: Podmiot Przykładowy 44, ul. Testowa 44 00-044 Przykładowo";
            // For ZDP the buyer name line is replaced as well, not only the payer line.
            if (KontrRow.KOD.Trim() == "ZDP") {
                platnik = "Odbiorca: Podmiot Przykładowy 45, 00-045 Przykładowo, Ul. Testowa 45, NIP:000-000-00-45";
                row["NABYWCA1"] = "Powiat Przykładowy";
            }
            if (KontrRow.KOD.Trim() == "TOLKMIC") platnik = "Odbiorca: Podmiot Przykładowy 46 ul. Testowa 46 00-043 Przykładowo";

            // A non-empty payer line is stored in clients.email2 under the contractor's symbol, so
            // a later call for a code without a fixed text still finds it in the lookup above. An
            // empty line writes nothing and leaves any stored value in place.
            if (platnik.Length > 0) {
                DataMainpulator manipulator = new DataMainpulator();
                string sql = "UPDATE clients SET email2='" + platnik.Trim().Replace("'", "''") + "' WHERE TRIM(symbol)='" + KontrRow.KOD.ToUpper().Trim().Replace("'", "''") + "'";
                try {
                    // An exception from the update is rethrown, so no row is returned for this
                    // invoice.
                    manipulator.ExecuteNonQuery(sql);
                } catch { throw; }
                manipulator.Dispose();
            }

            row["PLATNIK"] = platnik;
            row["INNE1"] = "Data wydruku:";

            // When the address carries the upper-case marker "ODBIORCA:", NABYWCA2 is rebuilt with
            // the marker rewritten, so "ODBIORCA:X" prints as "Odbiorca: X".
            if (KontrRow.ADRES.Trim().IndexOf("ODBIORCA:") >= 0) row["NABYWCA2"] = (KontrRow.ADRES.Trim() + " " + KontrRow.ADRES1.Trim()).Replace("ODBIORCA:", "Odbiorca: ");
            // NABYWCA3 is cleared below when the NIP is blank after trimming, so no lone "NIP: "
            // label is printed.
            row["NABYWCA3"] = "NIP: " + KontrRow.NIP;
            // For MIELEC2 a null NIP becomes an empty string before the Trim on the next line.
            if (KontrRow.KOD.Trim() == "MIELEC2") KontrRow.NIP = KontrRow.NIP ?? "";
            if (KontrRow.NIP.Trim().Length == 0) row["NABYWCA3"] = "";

            // Stored dates are compact yyyyMMdd strings and are cut into yyyy.MM.dd form. Each
            // needs at least eight characters, or Substring throws.
            row["DATA_WYDR"] = FakturyRow.DATA_WYDR.Substring(0, 4) + "." + FakturyRow.DATA_WYDR.Substring(4, 2) + "." + FakturyRow.DATA_WYDR.Substring(6, 2);
            row["DATA_WYST"] = FakturyRow.DATA_WYST.Substring(0, 4) + "." + FakturyRow.DATA_WYST.Substring(4, 2) + "." + FakturyRow.DATA_WYST.Substring(6, 2);
            // ciag is the numeric format for every amount below: two decimals with group
            // separators.
            string ciag = "N2";
            // A duplicate prints today's date instead of the stored print date. The format already
            // yields ten characters with dots, so Replace and Substring leave it unchanged.
            if (czyDuplikat) row["DATA_WYDR"] = DateTime.Now.ToString("yyyy.MM.dd").Replace("-", "").Substring(0, 10);
            // Runs after the duplicate override, so for BOLESLAW the field always holds the
            // service end date: day 1 of the issue month minus one day. An issue date in January
            // gives 31 December of the year before. If year or month fail to parse they stay 0,
            // and the DateTime constructor throws.
            if (KontrRow.KOD.Trim() == "BOLESLAW") {
                row["INNE1"] = "Data zakończenia usługi:";
                int rok = 0;
                int miesiac = 0;
                int.TryParse(FakturyRow.DATA_WYST.Substring(0, 4), out rok);
                int.TryParse(FakturyRow.DATA_WYST.Substring(4, 2), out miesiac);
                DateTime dataDo = new DateTime(rok, miesiac, 1);
                dataDo = dataDo.AddDays(-1);
                row["DATA_WYDR"] = dataDo.ToString("yyyy-MM-dd").Replace("-", ".");
            }

            // Amounts use sv-SE formatting, with a space-like group separator and a comma for
            // decimals, so 1234.5 prints as "1 234,50". A net amount of zero or less leaves NETTO1
            // blank, while gross and VAT still print.
            if (FakturyRow.NETTO > 0) row["NETTO1"] = FakturyRow.NETTO.ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
            else row["NETTO1"] = "";
            row["BRUTTO1"] = FakturyRow.BRUTTO.ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
            // The rate is fixed text; VAT1 is not derived from it but taken as gross minus net, so
            // 123 and 100 give "23,00".
            row["VATPROC1"] = "23 %";
            row["VAT1"] = (FakturyRow.BRUTTO - FakturyRow.NETTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
            // TRESC1 joins the two name parts of the invoice with a space.
            row["TRESC1"] = FakturyRow.NAZWA.Trim() + " " + FakturyRow.NAZWA1.Trim();

            // The second line item is filled only when ANETTO is positive; otherwise its columns
            // keep their defaults.
            if (FakturyRow.ANETTO > 0) {
                row["NETTO2"] = FakturyRow.ANETTO.ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
                row["VATPROC2"] = "23 %";
                row["BRUTTO2"] = FakturyRow.ABRUTTO.ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
                row["VAT2"] = (FakturyRow.ABRUTTO - FakturyRow.ANETTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
                row["TRESC2"] = FakturyRow.ANAZWA.Trim() + " " + FakturyRow.ANAZWA1.Trim();
            }

            // The totals add both items whether or not the second was printed: ABRUTTO, AVAT and
            // ANETTO hold the summed gross, VAT and net. With BRUTTO 123 and ABRUTTO 0, ABRUTTO
            // reads "123,00".
            row["ABRUTTO"] = (FakturyRow.BRUTTO + FakturyRow.ABRUTTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
            row["AVAT"] = (FakturyRow.ABRUTTO - FakturyRow.ANETTO + FakturyRow.BRUTTO - FakturyRow.NETTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));
            row["ANETTO"] = (FakturyRow.ANETTO + FakturyRow.NETTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE"));

            // RAZEM is the same gross total with a currency suffix, and the same sum is passed to
            // Slownie for RAZEMSLOWNIE.
            row["RAZEM"] = (FakturyRow.BRUTTO + FakturyRow.ABRUTTO).ToString(ciag, CultureInfo.CreateSpecificCulture("sv-SE")) + " zł";
            row["RAZEMSLOWNIE"] = Slownie(FakturyRow.BRUTTO + FakturyRow.ABRUTTO);

            return row;
        }

        /// <summary>
        /// Mails each row of the first table as its own PDF, with high priority, a reminder subject
        /// and the reminder body from resources; the other steps match WyslijZestaw. ile counts
        /// only sends that Send reports as successful, and the final box shows it.
        /// </summary>
        private void WyslijZestawMonit(DataSet zestaw) {
            int ile = 0;
            // The rows are copied first because the loop empties and refills zestaw.Tables[0] for
            // each invoice. Afterwards the caller's table holds only the last row processed.
            DataTable tabela = zestaw.Tables[0].Copy();
            // part counts failed attempts and is reset only after a pass that reaches the end of
            // the try block. Once it reaches 10, a later failing row is reported at once without
            // waiting.
            int part = 0;
            for (int rr = 0; rr < tabela.Rows.Count; rr++) {
                // Leaving a single row in the registered table makes the template render exactly
                // one invoice. Columns are copied by index, which lines up because Copy keeps the
                // column order.
                zestaw.Tables[0].Rows.Clear();
                zestaw.Tables[0].Rows.Add();
                for (int cc = 0; cc < zestaw.Tables[0].Columns.Count; cc++) {
                    zestaw.Tables[0].Rows[0][cc] = tabela.Rows[rr][cc];
                }
                using (Report report = new Report()) {
                    report.ReportInfo.Author = "Bralerio";
                    // On every pass the template is written from resources to the same temp file
                    // and loaded from there; WyslijZestaw uses this path too.
                    string nazwaraportu = Path.GetTempPath() + "faktury.frx";
                    byte[] raport = Properties.Resources.faktury;
                    File.WriteAllBytes(nazwaraportu, raport);
                    if (File.Exists(nazwaraportu))
                        report.Load(nazwaraportu);
                    report.FileName = nazwaraportu;
                    report.RegisterData(zestaw, "faktury");
                    string sciezka = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    // A trailing backslash is added to the Personal folder path when it has none,
                    // before the file name is appended.
                    if (sciezka.Substring(sciezka.Length - 1, 1) != @"\")
                        sciezka += @"\";
                    // The PDF goes to the Personal folder and is named after the invoice number
                    // with slashes replaced, so "15/A" gives FakturaBralerio_15_A.pdf.
                    sciezka += "FakturaBralerio_" + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString().Replace(@"\", "_").Replace("/", "_") + ".pdf";
                    // Prepare and Export run before the try block, so a report or PDF error ends
                    // the method instead of starting a retry.
                    report.Prepare();
                    PDFExport export = new PDFExport();
                    report.Export(export, sciezka);
                    report.Dispose();
                    // A new Smtp object and server entry are built for each invoice, using SSL
                    // from connect with TLS 1.2 on port 465.
                    Smtp smtp = new Smtp();
                    SmtpServer serwer = new SmtpServer("smtp.sprzedawca.example", "faktury@sprzedawca.example", "<SMTP_PASSWORD>");
                    serwer.AuthMethods = (MailBee.AuthenticationMethods)4095;
                    serwer.SslMode = MailBee.Security.SslStartupMode.OnConnect;
                    serwer.SslProtocol = MailBee.Security.SecurityProtocol.Tls12;
                    serwer.Port = 465;

                    smtp.SmtpServers.Add(serwer);
                    try {
                        smtp.From.Email = "faktury@sprzedawca.example";
                        // Adding the recipient and sending happen inside the try, so a rejected
                        // address or a connection error goes to the retry branch. A Send that
                        // returns false only shows a box and is not retried.
                        smtp.To.Add(zestaw.Tables[0].Rows[0]["EMAIL"].ToString());
                        smtp.Subject = "Nieopłacona faktura  " + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString().Replace(@"\", "_").Replace("/", "_") + "    ";
                        smtp.Message.Priority = MailBee.Mime.MailPriority.High;
                        smtp.AddAttachment(sciezka);
                        smtp.BodyHtmlText = Properties.Resources.wprowadzenieEmailMonit;
                        if (!smtp.Send()) MessageBox.Show("Niepowidzenie wysłania do: " + zestaw.Tables[0].Rows[0]["EMAIL"].ToString());
                        else ile++;
                        // Both files are deleted after a send attempt, with delete errors ignored;
                        // on the exception path they stay and the next pass overwrites the
                        // template.
                        try { File.Delete(nazwaraportu); File.Delete(sciezka); } catch (Exception) { }

                        // Waits ten seconds between invoices, blocking the calling thread, which
                        // spaces out successive sends.
                        var task = Task.Run(async () => {
                            await Task.Delay(TimeSpan.FromSeconds(10));
                            return 42;
                        });
                        task.Wait();
                        part = 0;
                    } catch (Exception ex) {
                        // On an exception the same row is tried again after 20 seconds: rr--
                        // cancels the loop increment, and continue still disposes the report
                        // through using. After ten retries, the eleventh failure shows the
                        // address, invoice number and error text, and the loop moves on.
                        if (part < 10) {
                            part++;
                            var task = Task.Run(async () => {
                                await Task.Delay(TimeSpan.FromSeconds(20));
                                return 42;
                            });
                            task.Wait();
                            rr--;
                            continue;
                        }
                        MessageBox.Show(part.ToString() + " Prawdopodobnie błędny email: " + zestaw.Tables[0].Rows[0]["EMAIL"].ToString() + " FV: " + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString() + "\n" + ex.Message);
                    }
                }
            }
            MessageBox.Show("Wysłano monity. Ilość pozycji: " + ile.ToString());
        }

        /// <summary>
        /// Mails each row of the first table as its own invoice PDF, with the standard subject and
        /// body from resources. It uses the same pauses and retry rule as WyslijZestawMonit and
        /// likewise leaves only the last row in zestaw.Tables[0].
        /// </summary>
        private void WyslijZestaw(DataSet zestaw) {
            int ile = 0;
            DataTable tabela = zestaw.Tables[0].Copy();
            int part = 0;
            for (int rr = 0; rr < tabela.Rows.Count; rr++) {
                zestaw.Tables[0].Rows.Clear();
                zestaw.Tables[0].Rows.Add();
                for (int cc = 0; cc < zestaw.Tables[0].Columns.Count; cc++) {
                    zestaw.Tables[0].Rows[0][cc] = tabela.Rows[rr][cc];
                }
                using (Report report = new Report()) {
                    report.ReportInfo.Author = "Bralerio";
                    string nazwaraportu = Path.GetTempPath() + "faktury.frx";
                    byte[] raport = Properties.Resources.faktury;
                    File.WriteAllBytes(nazwaraportu, raport);
                    if (File.Exists(nazwaraportu))
                        report.Load(nazwaraportu);
                    report.FileName = nazwaraportu;
                    report.RegisterData(zestaw, "faktury");
                    string sciezka = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (sciezka.Substring(sciezka.Length - 1, 1) != @"\")
                        sciezka += @"\";
                    // The PDF name comes only from the invoice number, so two rows with the same
                    // number write the same file.
                    sciezka += "FakturaBralerio_" + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString().Replace(@"\", "_").Replace("/", "_") + ".pdf";
                    report.Prepare();
                    PDFExport export = new PDFExport();
                    report.Export(export, sciezka);
                    report.Dispose();
                    Smtp smtp = new Smtp();
                    SmtpServer serwer = new SmtpServer("smtp.sprzedawca.example", "faktury@sprzedawca.example", "<SMTP_PASSWORD>");
                    serwer.AuthMethods = (MailBee.AuthenticationMethods)4095;
                    serwer.SslMode = MailBee.Security.SslStartupMode.OnConnect;
                    serwer.SslProtocol = MailBee.Security.SecurityProtocol.Tls12;
                    serwer.Port = 465;

                    smtp.SmtpServers.Add(serwer);
                    try {
                        smtp.From.Email = "faktury@sprzedawca.example";
                        smtp.To.Add(zestaw.Tables[0].Rows[0]["EMAIL"].ToString());
                        // Unlike the reminder, this message keeps the default priority.
                        smtp.Subject = "Faktura od BRALERIO " + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString().Replace(@"\", "_").Replace("/", "_") + "    ";
                        smtp.AddAttachment(sciezka);
                        smtp.BodyHtmlText = Properties.Resources.wprowadzenieEmail;
                        if (!smtp.Send()) MessageBox.Show("Niepowidzenie wysłania do: " + zestaw.Tables[0].Rows[0]["EMAIL"].ToString());
                        else ile++;
                        try { File.Delete(nazwaraportu); File.Delete(sciezka); } catch (Exception) { }

                        // Pauses ten seconds before the next invoice, blocking the calling thread.
                        var task = Task.Run(async () => {
                            await Task.Delay(TimeSpan.FromSeconds(10));
                            return 42;
                        });
                        task.Wait();
                        part = 0;
                    } catch (Exception ex) {
                        // Up to ten 20-second waits, each followed by another attempt at this row;
                        // after that a message box is shown and the next row follows.
                        if (part < 10) {
                            part++;
                            var task = Task.Run(async () => {
                                await Task.Delay(TimeSpan.FromSeconds(20));
                                return 42;
                            });
                            task.Wait();
                            rr--;
                            continue;
                        }
                        MessageBox.Show(part.ToString() + " Prawdopodobnie błędny email: " + zestaw.Tables[0].Rows[0]["EMAIL"].ToString() + " FV: " + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString() + "\n" + ex.Message);
                    }
                }
            }
            MessageBox.Show("Wysłano faktury. Ilość pozycji: " + ile.ToString());
        }

        /// <summary>
        /// Shows FZaplaty with the table and marks each ticked invoice as paid today. The ticks are
        /// read after the dialog closes, however it was closed. List item kk is taken to be row kk
        /// of zestaw, so the list must keep the table's order.
        /// </summary>
        private void RejestrujZestawZaplat(DataTable zestaw) {
            FZaplaty okno = new FZaplaty(zestaw);
            okno.ShowDialog();
            int ile = 0;
            for (int cc = 0; cc < okno.lista.Items.Count; cc++) if (okno.lista.GetItemCheckState(cc) == CheckState.Checked) ile++;
            if (ile > 0) {
                // Answering No leaves the database untouched; with nothing ticked, no question is
                // asked at all.
                if (MessageBox.Show("Zarejestrować zapłatę dla tych faktur: (" + ile.ToString() + ")?", "Uwaga!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                for (int kk = 0; kk < okno.lista.Items.Count; kk++) {
                    if (okno.lista.GetItemCheckState(kk) == CheckState.Checked) {
                        // Today as yyyyMMdd: the dashes are removed from yyyy-MM-dd, which leaves
                        // eight characters.
                        string data = DateTime.Now.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
                        // Rows whose invoice number contains "---" are skipped even when ticked.
                        if (zestaw.Rows[kk]["NUMERFAKTURY"].ToString().IndexOf("---") >= 0) continue;
                        DataMainpulator modyfikator;
                        // OO == "1" selects the Bralerio database. Any other value, including
                        // empty, selects the zaklad2007 one.
                        if (zestaw.Rows[kk]["OO"].ToString() == "1") modyfikator = new DataMainpulator(Properties.Settings.Default.BralerioConnectionString);
                        else modyfikator = new DataMainpulator(Properties.Settings.Default.zaklad2007ConnectionString);

                        // The invoice is matched by trimmed OZNACZENIE, with quotes doubled, and
                        // by NUM_FAKT equal to the NUMER column, inserted as it is.
                        string oznaczenie = zestaw.Rows[kk]["OZNACZENIE"].ToString().Trim().Replace("'", "''");
                        // zdata1 and data_real get today's date, and zkwota1 copies kwota, so the
                        // recorded payment equals the invoice amount.
                        string sql = "UPDATE K_FAKTURY SET zdata1='" + data + "' WHERE LTRIM(RTRIM(oznaczenie))='" + oznaczenie + "' AND NUM_FAKT=" + zestaw.Rows[kk]["NUMER"].ToString();
                        string sql1 = "UPDATE K_FAKTURY SET data_real='" + data + "' WHERE LTRIM(RTRIM(oznaczenie))='" + oznaczenie + "' AND NUM_FAKT=" + zestaw.Rows[kk]["NUMER"].ToString();
                        string sql2 = "UPDATE K_FAKTURY SET zkwota1=kwota WHERE LTRIM(RTRIM(oznaczenie))='" + oznaczenie + "' AND NUM_FAKT=" + zestaw.Rows[kk]["NUMER"].ToString();

                        // The three statements run one after another. If one throws, the
                        // manipulator is disposed and the error is rethrown. Earlier statements
                        // and earlier rows stay applied, and later ticked rows are not processed.
                        try {
                            modyfikator.ExecuteNonQuery(sql);
                            modyfikator.ExecuteNonQuery(sql1);
                            modyfikator.ExecuteNonQuery(sql2);
                        } catch { throw; }
                        finally { modyfikator.Dispose(); }
                    }
                }
            }
        }

        /// <summary>
        /// Previews the whole DataSet with the listaWydatkowMiesiacami template. Show(true) waits
        /// until the preview closes, and only then is the temp file deleted.
        /// </summary>
        private void DrukujZestaw3(DataSet zestaw) {
            using (Report report = new Report()) {
                report.ReportInfo.Author = "Bralerio";
                string nazwaraportu = Path.GetTempPath() + "listaWydatkowMiesiacami.frx";
                byte[] raport = Properties.Resources.listaWydatkowMiesiacami;
                // The template bytes come from resources and are written to a fixed temp path,
                // which Load then reads.
                File.WriteAllBytes(nazwaraportu, raport);
                if (File.Exists(nazwaraportu))
                    report.Load(nazwaraportu);
                report.FileName = nazwaraportu;
                report.RegisterData(zestaw, "faktury");
                report.Show(true);
                report.Dispose();
                File.Delete(nazwaraportu);
            }
        }

        /// <summary>
        /// Same steps as DrukujZestaw3 but with the listaWydatkow template; both register the
        /// DataSet under the name "faktury".
        /// </summary>
        private void DrukujZestaw2(DataSet zestaw) {
            using (Report report = new Report()) {
                report.ReportInfo.Author = "Bralerio";
                string nazwaraportu = Path.GetTempPath() + "listaWydatkow.frx";
                byte[] raport = Properties.Resources.listaWydatkow;
                File.WriteAllBytes(nazwaraportu, raport);
                if (File.Exists(nazwaraportu))
                    report.Load(nazwaraportu);
                report.FileName = nazwaraportu;
                report.RegisterData(zestaw, "faktury");
                report.Show(true);
                report.Dispose();
                File.Delete(nazwaraportu);
            }
        }
    }
}
