/*
 * Writes invoice rows to one XML file each in the FA(3) structure, and gathers invoices from the
 * database to e-mail, either as reminders or as a plain send. Each sending method first shows the
 * WydrukFaktur dialog and loads invoices and contractors for the chosen issue-date range. It then
 * filters them by the dialog's options and turns each match that has an e-mail address into a row
 * of the tablica field through Pozycja. After a confirmation it hands the data set to
 * WyslijZestawMonit or WyslijZestaw. The export method reads a table with the same column names
 * and writes into the directory held in katalogKSEF.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Data.SqlClient;
using System.Windows.Forms;
using Bralerio.PelvaFen.Properties;
using Milanix.DataComponents.Sql;
using Milanix.CommonComponents.Forms;

namespace Bralerio.PelvaFen.Clients
{
	public partial class FClients : CForm
	{
		/// <summary>
		/// Writes one XML file per row of the data set's first table, then shows how many it wrote.
		/// For each source row it also rebuilds that table to hold only that row, so after the loop
		/// the table holds a copy of the last row. An empty table is left unchanged and produces no
		/// files. Element values come from the snapshot tmp, but the file name is read from the
		/// rebuilt single row.
		/// </summary>
		void WygenerujZestawKSEF(DataSet zestaw)
		{
			int licznik = 0;
			// The snapshot is taken before the loop clears the table; without it, the first Clear
			// would lose every remaining row.
			DataTable tmp = zestaw.Tables[0].Copy();
			int nr = 0;
			for (int i = 0; i < tmp.Rows.Count; i++)
			{
				zestaw.Tables[0].Rows.Clear();
				// Adding an empty array creates a row of default values. The values are then
				// copied by column index, which lines up because tmp is a Copy with the same
				// schema.
				zestaw.Tables[0].Rows.Add(new object[] { });
				for (int k = 0; k < zestaw.Tables[0].Columns.Count; k++)
				{
					zestaw.Tables[0].Rows[0][k] = tmp.Rows[i][k];
				}
				string katalog = katalogKSEF;
				// A trailing backslash is added only when it is missing, so a directory given as
				// C:\KSEF still yields C:\KSEF\FV_...xml.
				if (katalog.Substring(katalog.Length - 1, 1) != @"\") katalog = katalog + @"\";
				// Both kinds of slash in the invoice number become underscores so the number stays
				// a single file name: 12/AB gives FV_12_AB.xml. Numbers that differ only in the
				// kind of slash map to the same file, and File.CreateText overwrites an existing
				// file.
				string plik = katalog + "FV_" + zestaw.Tables[0].Rows[0]["NUMERFAKTURY"].ToString().Replace(@"\", "_").Replace("/", "_") + ".xml";
				// File.CreateText writes UTF-8, which matches the declaration on the first line.
				// The using block closes each file before the next row starts.
				using (StreamWriter outputFile = File.CreateText(plik))
				{
					outputFile.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
					outputFile.WriteLine(@"<Faktura xmlns:etd=""http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""");
					outputFile.WriteLine(@"xmlns=""http://crd.gov.pl/wzor/2025/02/14/02141/"">");
					outputFile.WriteLine(@"	<Naglowek>");
					outputFile.WriteLine(@"		<KodFormularza kodSystemowy=""FA(3)"" wersjaSchemy=""1 - 0E"">FA</KodFormularza>");
					outputFile.WriteLine(@"		<WariantFormularza>3</WariantFormularza>");
					outputFile.WriteLine(@"		<DataWytworzeniaFa>2022-01-01T00:00:00Z</DataWytworzeniaFa>");
					outputFile.WriteLine(@"		<SystemInfo>SamploFaktur</SystemInfo>");
					outputFile.WriteLine(@"	</Naglowek>");
					outputFile.WriteLine(@"	<Podmiot1>");
					outputFile.WriteLine(@"		<DaneIdentyfikacyjne>");
					outputFile.WriteLine(@"			<NIP>0000000000</NIP>");
					outputFile.WriteLine(@"			<Nazwa>FIRMA PRZYKŁADOWA sp. z o. o.</Nazwa>");
					outputFile.WriteLine(@"		</DaneIdentyfikacyjne>");
					outputFile.WriteLine(@"		<Adres>");
					outputFile.WriteLine(@"			<KodKraju>PL</KodKraju>");
					outputFile.WriteLine(@"			<AdresL1>ul. Przykładowa 1</AdresL1>");
					outputFile.WriteLine(@"			<AdresL2>00-001 Szczecin</AdresL2>");
					outputFile.WriteLine(@"		</Adres>");
					outputFile.WriteLine(@"		<DaneKontaktowe>");
					outputFile.WriteLine(@"			<Email>faktury@firma.example</Email>");
					outputFile.WriteLine(@"			<Telefon></Telefon>");
					outputFile.WriteLine(@"		</DaneKontaktowe>");
					outputFile.WriteLine(@"	</Podmiot1>");
					outputFile.WriteLine(@"	<Podmiot2>");
					outputFile.WriteLine(@"		<DaneIdentyfikacyjne>");
					// The buyer's NIP is the text of NABYWCA3 after its first five characters.
					// PadRight(10) keeps Substring(5) from throwing on short or empty values. For
					// example, "NIP: 1234567890" gives 1234567890, and an empty value gives an
					// empty element.
					outputFile.WriteLine(@"			<NIP>" + tmp.Rows[i]["NABYWCA3"].ToString().PadRight(10).Substring(5).Trim() + @"</NIP>");
					// Text values are escaped, so an ampersand or a less-than sign in them keeps the
					// file well-formed XML.
					outputFile.WriteLine(@"			<Nazwa>" + SecurityElement.Escape(tmp.Rows[i]["NABYWCA1"].ToString()) + @"</Nazwa>");
					outputFile.WriteLine(@"		</DaneIdentyfikacyjne>");
					outputFile.WriteLine(@"		<Adres>");
					outputFile.WriteLine(@"			<KodKraju>PL</KodKraju>");
					outputFile.WriteLine(@"			<AdresL1>" + SecurityElement.Escape(tmp.Rows[i]["NABYWCA2"].ToString()) + @"</AdresL1>");
					outputFile.WriteLine(@"			<AdresL2></AdresL2>");
					outputFile.WriteLine(@"		</Adres>");
					outputFile.WriteLine(@"		<DaneKontaktowe>");
					outputFile.WriteLine(@"			<Email></Email>");
					outputFile.WriteLine(@"			<Telefon></Telefon>");
					outputFile.WriteLine(@"		</DaneKontaktowe>");
					outputFile.WriteLine(@"		<NrKlienta></NrKlienta>");
					// JST is 2 when PLATNIK is empty or only spaces, and 1 otherwise. The same
					// test decides below whether a Podmiot3 section is written.
					if (tmp.Rows[i]["PLATNIK"].ToString().Trim().Length == 0)
						outputFile.WriteLine(@"		<JST>2</JST>");
					else
						outputFile.WriteLine(@"		<JST>1</JST>");
					outputFile.WriteLine(@"		<GV>2</GV>");
					outputFile.WriteLine(@"	</Podmiot2>");
					string numer = tmp.Rows[i]["NUMERFAKTURY"].ToString();
					if (tmp.Rows[i]["PLATNIK"].ToString().Trim().Length > 0)
					{
						outputFile.WriteLine(@"	<Podmiot3>");
						string nazwa = tmp.Rows[i]["PLATNIK"].ToString();
						string adres = "";
						// The Odbiorca: and Płatnik: labels are removed wherever they occur in the
						// text, before the name is split.
						if (nazwa.IndexOf("Odbiorca:") >= 0) nazwa = nazwa.Replace("Odbiorca:", "").Trim();
						if (nazwa.IndexOf("Płatnik:") >= 0) nazwa = nazwa.Replace("Płatnik:", "").Trim();
						// The text is split at its first comma: "Gmina X, ul. Y 1" gives the name
						// "Gmina X" and the address "ul. Y 1". With no comma, or with a comma at
						// index 0 or 1, the whole text stays the name and the address is empty.
						// Everything after the first comma, including any NIP text, goes into the
						// address.
						int poz = nazwa.IndexOf(",");
						if (poz > 1)
						{
							adres = nazwa.Substring(poz + 1).Trim();
							nazwa = nazwa.Substring(0, poz).Trim();
						}
						// The payer's NIP is the first ten digits after "NIP" in its text, e.g.
						// "..., NIP: 000-000-00-45" gives "0000000045"; a text without "NIP" gives
						// an empty NIP.
						string nip = tmp.Rows[i]["PLATNIK"].ToString();
						// The digits are taken from the full payer text, not from the shortened
						// name. Fewer than ten digits after NIP give a shorter value.
						nip = nip.IndexOf("NIP") < 0 ? "" : new string(nip.Substring(nip.IndexOf("NIP")).Where(Char.IsDigit).Take(10).ToArray());
						outputFile.WriteLine(@"		<DaneIdentyfikacyjne>");
						outputFile.WriteLine(@"			<NIP>" + nip + @"</NIP>");
						outputFile.WriteLine(@"			<Nazwa>" + SecurityElement.Escape(nazwa) + @"</Nazwa>");
						outputFile.WriteLine(@"		</DaneIdentyfikacyjne>");
						outputFile.WriteLine(@"		<Adres>");
						outputFile.WriteLine(@"			<KodKraju>PL</KodKraju>");
						outputFile.WriteLine(@"			<AdresL1>" + SecurityElement.Escape(adres) + @"</AdresL1>");
						outputFile.WriteLine(@"			<AdresL2></AdresL2>");
						outputFile.WriteLine(@"		</Adres>");
						outputFile.WriteLine(@"		<DaneKontaktowe>");
						outputFile.WriteLine(@"			<Email></Email>");
						outputFile.WriteLine(@"			<Telefon></Telefon>");
						outputFile.WriteLine(@"		</DaneKontaktowe>");
						outputFile.WriteLine(@"		<NrKlienta></NrKlienta>");
						outputFile.WriteLine(@"		<Rola>8</Rola>");
						outputFile.WriteLine(@"	</Podmiot3>");
					}
					
					outputFile.WriteLine(@"	<Fa>");
					outputFile.WriteLine(@"		<KodWaluty>PLN</KodWaluty>");
					// Dots in the issue date become dashes; any other format passes through
					// unchanged.
					outputFile.WriteLine(@"		<P_1>" + tmp.Rows[i]["DATA_WYST"].ToString().Replace(".", "-") + @"</P_1>");
					outputFile.WriteLine(@"		<P_1M>Szczecin</P_1M>");
					// The invoice number appears here with its slashes kept, unlike in the file
					// name.
					outputFile.WriteLine(@"		<P_2>" + tmp.Rows[i]["NUMERFAKTURY"]?.ToString() + @"</P_2>");
					// Amounts are written as text with spaces removed and the decimal comma turned
					// into a dot, so "1 234,50" becomes 1234.50. Nothing else is reformatted, and
					// the same treatment applies to the VAT, gross and line amounts.
					outputFile.WriteLine(@"		<P_13_1>" + tmp.Rows[i]["ANETTO"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_13_1>");
					outputFile.WriteLine(@"		<P_14_1>" + tmp.Rows[i]["AVAT"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_14_1>");
					outputFile.WriteLine(@"		<P_15>" + tmp.Rows[i]["ABRUTTO"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_15>");
					outputFile.WriteLine(@"		<Adnotacje>");
					outputFile.WriteLine(@"			<P_16>2</P_16>");
					outputFile.WriteLine(@"			<P_17>2</P_17>");
					outputFile.WriteLine(@"			<P_18>2</P_18>");
					outputFile.WriteLine(@"			<P_18A>2</P_18A>");
					outputFile.WriteLine(@"			<Zwolnienie>");
					outputFile.WriteLine(@"				<P_19N>1</P_19N>");
					outputFile.WriteLine(@"			</Zwolnienie>");
					outputFile.WriteLine(@"			<NoweSrodkiTransportu>");
					outputFile.WriteLine(@"				<P_22N>1</P_22N>");
					outputFile.WriteLine(@"			</NoweSrodkiTransportu>");
					outputFile.WriteLine(@"			<P_23>2</P_23>");
					outputFile.WriteLine(@"			<PMarzy>");
					outputFile.WriteLine(@"				<P_PMarzyN>1</P_PMarzyN>");
					outputFile.WriteLine(@"			</PMarzy>");
					outputFile.WriteLine(@"		</Adnotacje>");
					outputFile.WriteLine(@"		<RodzajFaktury>VAT</RodzajFaktury>");
					outputFile.WriteLine(@"		<FP></FP>");
					outputFile.WriteLine(@"		<DodatkowyOpis>");
					outputFile.WriteLine(@"			<Klucz></Klucz>");
					outputFile.WriteLine(@"			<Wartosc></Wartosc>");
					outputFile.WriteLine(@"		</DodatkowyOpis>");
					// The first line item is always written, from TRESC1 and NETTO1 with a
					// quantity of 1, so its P_9A and P_11 carry the same amount.
					outputFile.WriteLine(@"		<FaWiersz>");
					outputFile.WriteLine(@"			<NrWierszaFa>1</NrWierszaFa>");
					// Line identifiers are the invoice number with _1 or _2 appended, so they are
					// unique only as far as the invoice numbers are.
					outputFile.WriteLine(@"			<UU_ID>" + tmp.Rows[i]["NUMERFAKTURY"]?.ToString() + @"_1</UU_ID>");
					outputFile.WriteLine(@"			<P_7>" + SecurityElement.Escape(tmp.Rows[i]["TRESC1"]?.ToString()) + @"</P_7>");
					outputFile.WriteLine(@"			<P_8A>szt.</P_8A>");
					outputFile.WriteLine(@"			<P_8B>1</P_8B>");
					outputFile.WriteLine(@"			<P_9A>" + tmp.Rows[i]["NETTO1"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_9A>");
					outputFile.WriteLine(@"			<P_11>" + tmp.Rows[i]["NETTO1"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_11>");
					outputFile.WriteLine(@"			<P_12>23</P_12>");
					outputFile.WriteLine(@"		</FaWiersz>");
					// A second line item is added only when NETTO2 is not blank. This method never
					// reads TRESC3.
					if (tmp.Rows[i]["NETTO2"].ToString().Trim().Length > 0)
					{
						outputFile.WriteLine(@"		<FaWiersz>");
						outputFile.WriteLine(@"			<NrWierszaFa>2</NrWierszaFa>");
						outputFile.WriteLine(@"			<UU_ID>" + tmp.Rows[i]["NUMERFAKTURY"]?.ToString() + @"_2</UU_ID>");
						outputFile.WriteLine(@"			<P_7>" + SecurityElement.Escape(tmp.Rows[i]["TRESC2"]?.ToString()) + @"</P_7>");
						outputFile.WriteLine(@"			<P_8A>szt.</P_8A>");
						outputFile.WriteLine(@"			<P_8B>1</P_8B>");
						outputFile.WriteLine(@"			<P_9A>" + tmp.Rows[i]["NETTO2"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_9A>");
						outputFile.WriteLine(@"			<P_11>" + tmp.Rows[i]["NETTO2"].ToString().Replace(" ", "").Replace(",", ".") + @"</P_11>");
						outputFile.WriteLine(@"			<P_12>23</P_12>");
						outputFile.WriteLine(@"		</FaWiersz>");
					}
					outputFile.WriteLine(@"		<Platnosc>");
					outputFile.WriteLine(@"			<Zaplacono></Zaplacono>");
					outputFile.WriteLine(@"			<DataZaplaty></DataZaplaty>");
					outputFile.WriteLine(@"			<FormaPlatnosci></FormaPlatnosci>");
					outputFile.WriteLine(@"		</Platnosc>");
					outputFile.WriteLine(@"		<WarunkiTransakcji>");
					outputFile.WriteLine(@"			<Zamowienia>");
					outputFile.WriteLine(@"				<DataZamowienia></DataZamowienia>");
					outputFile.WriteLine(@"				<NrZamowienia>" + SecurityElement.Escape(tmp.Rows[i]["UMOWA"].ToString()) + @"</NrZamowienia>");
					outputFile.WriteLine(@"			</Zamowienia>");
					outputFile.WriteLine(@"		</WarunkiTransakcji>");
					outputFile.WriteLine(@"	</Fa>");
					outputFile.WriteLine(@"	<Stopka>");
					outputFile.WriteLine(@"		<Informacje>");
					outputFile.WriteLine(@"			<StopkaFaktury></StopkaFaktury>");
					outputFile.WriteLine(@"		</Informacje>");
					outputFile.WriteLine(@"		<Rejestry>");
					outputFile.WriteLine(@"			<KRS></KRS>");
					outputFile.WriteLine(@"			<REGON></REGON>");
					outputFile.WriteLine(@"			<BDO></BDO>");
					outputFile.WriteLine(@"		</Rejestry>");
					outputFile.WriteLine(@"	</Stopka>");
					outputFile.WriteLine(@"</Faktura>");
					// Counts the files written; the message after the loop reports the total.
					licznik++;
				}
			}
			MessageBox.Show("Wygenerowano KSEF. Ilość pozycji: " + licznik.ToString());
		}

		/// <summary>
		/// Collects reminder rows for invoices in the chosen range whose remaining amount is still
		/// positive, and asks for confirmation. It then sends them through WyslijZestawMonit and
		/// stores today's date in the regon column of the clients row with symbol BELIN; the next
		/// run shows that value as the last reminder date. Cancelling the dialog or answering No
		/// returns without sending or updating.
		/// </summary>
		void WyslijMonit()
		{
			WydrukFaktur wyslij = new WydrukFaktur();
			wyslij.pomijacEmail.Visible = false;
			// The dialog opens with a range from one year ago to one month ago, so by default
			// invoices from the last month are left out. The user can change both dates.
			DateTime data1 = DateTime.Now;
			DateTime data2 = DateTime.Now;
			data1 = data1.AddYears(-1);
			data2 = data2.AddMonths(-1);
			wyslij.dataOd.Value = data1;
			wyslij.dataDo.Value = data2;
			List<string> lista = new List<string>();
			string filtr = "";
			if (wyslij.ShowDialog() == DialogResult.OK)
			{
				filtr = wyslij.faktury.Text.Trim();
				// Stripping the dashes leaves yyyyMMdd text. The range is compared as text, which
				// orders correctly only if data_wyst holds the same eight-digit form, as the later
				// parsing of DATA_WYST also expects.
				string ot = wyslij.dataOd.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
				string do1 = wyslij.dataDo.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
				string sql = "select * from K_FAKTURY  where data_wyst>='" + ot + "'  and  data_wyst<='" + do1 + "' order by num_fakt";
				string sql2 = "select * from K_KONTR";

				DMDataSet.K_FAKTURYDataTable fakturyPrime = new DMDataSet.K_FAKTURYDataTable();
				// Invoices and contractors come from the Bralerio connection; the clients adapter
				// is given no connection string.
				DataTableAdapter fakturyAdapter = new DataTableAdapter(fakturyPrime, sql, Properties.Settings.Default.BralerioConnectionString);

				DMDataSet.K_KONTRDataTable kontrPrime = new DMDataSet.K_KONTRDataTable();
				DataTableAdapter kontrAdapter = new DataTableAdapter(kontrPrime, sql2, Properties.Settings.Default.BralerioConnectionString);

				DMDataSet.clientsDataTable clientsPrime = new DMDataSet.clientsDataTable();
				DataTableAdapter clientsAdapter = new DataTableAdapter(clientsPrime, "select * from clients");
				// If loading clients throws, the table stays empty. Then no e-mail override
				// applies and the last reminder date shows as empty.
				try {
					clientsAdapter.Fill();
				} catch (Exception ex)
				{
				}
				string dataOstatnia = "";
				fakturyAdapter.Fill();
				kontrAdapter.Fill();


				DataSet zestaw = new DataSet("zestaw");
				// tablica is a field of the form, so this new table replaces the previous one for
				// every member that reads the field. These column names are the ones
				// WygenerujZestawKSEF reads.
				tablica = new System.Data.DataTable("tablica");
				zestaw.Tables.Add(tablica);
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA1", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA2", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA3", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA4", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA5", typeof(string)));

				tablica.Columns.Add(new DataColumn("NABYWCA1", typeof(string)));
				tablica.Columns.Add(new DataColumn("NABYWCA2", typeof(string)));
				tablica.Columns.Add(new DataColumn("NABYWCA3", typeof(string)));

				tablica.Columns.Add(new DataColumn("UMOWA", typeof(string)));
				tablica.Columns.Add(new DataColumn("TERMIN", typeof(string)));

				tablica.Columns.Add(new DataColumn("DATA_WYST", typeof(string)));
				tablica.Columns.Add(new DataColumn("DATA_WYDR", typeof(string)));
				tablica.Columns.Add(new DataColumn("RAZEM", typeof(string)));
				tablica.Columns.Add(new DataColumn("RAZEMSLOWNIE", typeof(string)));

				tablica.Columns.Add(new DataColumn("TRESC1", typeof(string)));
				tablica.Columns.Add(new DataColumn("TRESC2", typeof(string)));
				tablica.Columns.Add(new DataColumn("TRESC3", typeof(string)));
				tablica.Columns.Add(new DataColumn("NETTO1", typeof(string)));
				tablica.Columns.Add(new DataColumn("NETTO2", typeof(string)));
				tablica.Columns.Add(new DataColumn("VAT1", typeof(string)));
				tablica.Columns.Add(new DataColumn("VAT2", typeof(string)));
				tablica.Columns.Add(new DataColumn("VATPROC1", typeof(string)));
				tablica.Columns.Add(new DataColumn("VATPROC2", typeof(string)));
				tablica.Columns.Add(new DataColumn("BRUTTO1", typeof(string)));
				tablica.Columns.Add(new DataColumn("BRUTTO2", typeof(string)));
				tablica.Columns.Add(new DataColumn("NUMERFAKTURY", typeof(string)));
				tablica.Columns.Add(new DataColumn("EMAIL", typeof(string)));

				tablica.Columns.Add(new DataColumn("ABRUTTO", typeof(string)));
				tablica.Columns.Add(new DataColumn("AVAT", typeof(string)));
				tablica.Columns.Add(new DataColumn("ANETTO", typeof(string)));

				tablica.Columns.Add(new DataColumn("PLATNIK", typeof(string)));
				

				tablica.Columns.Add(new DataColumn("INNE1", typeof(string)));
				tablica.Columns.Add(new DataColumn("INNE2", typeof(string)));
				if (filtr.Length > 0)
				{
					// The filter is wrapped in commas and slashes become underscores, so
					// "12/AB,13/CD" becomes ",12_AB,13_CD," and each invoice is looked up as
					// ",12_AB,", so 12/A does not match 12/AB. Entries must sit between commas; a
					// space beside a comma stops a match.
					filtr = ("," + filtr + ",").Replace("/", "_").Replace("\\", "_");
				}
				// Each invoice passes the filters in order, and continue drops it before anything
				// is recorded for it.
				foreach (DMDataSet.K_FAKTURYRow row in fakturyPrime.Rows)
				{

					if (filtr.Length > 0)
					{
						if (filtr.IndexOf("," + ((int)row.NUM_FAKT).ToString().Trim() + "_" + row.OZNACZENIE.Trim() + ",") < 0) continue;
					}

					// With pomijacOpieki checked, invoices whose trimmed OZNACZENIE has two
					// characters are skipped. With pomijacUslugi checked, three-character ones
					// without an L are skipped, so ABC goes but ALK stays.
					if (wyslij.pomijacOpieki.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 2) continue;
					}
					if (wyslij.pomijacUslugi.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") < 0) continue;
					}

					// Invoices whose BRUTTO minus ZKWOTA1 and ZKWOTA2 is zero or less are skipped:
					// 100 − 60 − 40 = 0 drops the invoice, while 100 − 60 − 0 = 40 keeps it.
					if ((row.BRUTTO - row.ZKWOTA1 - row.ZKWOTA2) <= 0) continue;
					// For these four contractor codes, an invoice waits 45 days after issue.
					// DATA_WYST is read as yyyyMMdd, and the invoice stays only if its issue date
					// plus 45 days is today or earlier. An invoice issued 45 days ago is kept; one
					// issued 44 days ago is skipped.
					if (row.KONTRAHENT.Trim() == "HS" || row.KONTRAHENT.Trim() == "UMC" || row.KONTRAHENT.Trim() == "SELDARIO" || row.KONTRAHENT.Trim() == "BRARAREN" )
					{
						int rok = 0;
						int miesiac = 0;
						int dzien = 0;
						int.TryParse(row.DATA_WYST.Substring(0, 4), out rok);
						int.TryParse(row.DATA_WYST.Substring(4, 2), out miesiac);
						int.TryParse(row.DATA_WYST.Substring(6, 2), out dzien);
						var data = new DateTime(rok, miesiac, dzien);
						data = data.AddDays(45.0d);
						if (data > DateTime.Today) continue;
					}

					// Every invoice that passed the filters goes into lista as number/OZNACZENIE,
					// whether or not a contractor with an e-mail address is found below.
					lista.Add(row.NUM_FAKT.ToString() + "/" + row.OZNACZENIE.Trim());
					// Contractors are matched on an exact, untrimmed KOD, and each matching
					// K_KONTR row adds its own reminder row.
					foreach (DMDataSet.K_KONTRRow row_k in kontrPrime.Rows)
					{
						
						if (row.KONTRAHENT == row_k.KOD)
						{  
							{
								// The stored address is saved here. A clients row whose symbol
								// equals KOD, ignoring case and surrounding spaces, and whose
								// regon is not blank replaces it; if several match, the last one
								// wins.
								string oldEmail = row_k.EMAIL.Trim();
								foreach (DMDataSet.clientsRow client in clientsPrime.Rows)
								{
									// The BELIN row's regon is read here as the last reminder
									// date. It is read only when some invoice reaches this loop,
									// so with no matched invoice the message shows it as empty.
									if (client.symbol.ToUpper() == "BELIN") dataOstatnia = client.regon.Trim();
									if (client.symbol.ToUpper().Trim() == row_k.KOD.ToUpper().Trim())
									{
										if (client.regon.Trim().Length > 0) row_k.EMAIL = client.regon.Trim();
										
									}
								}
								// Only contractors with a non-blank address, original or replaced,
								// get a reminder row.
								if (row_k.EMAIL.Trim().Length > 0)
								{
									bool monit = false;
									tablica.Rows.Add(Pozycja(row, row_k, true, false, wyslij.termin.Text, monit));
								}
								// Restoring the saved address limits the override to the row just
								// built, so kontrPrime keeps the stored value.
								row_k.EMAIL = oldEmail;
							}
						}
					}

				}

				ListaFaktur(false, Guid.Empty, lista, fakturyPrime);

				// The count shown is the number of rows in tablica, which can differ from the
				// number of entries in lista. Answering No returns before sending and before the
				// date update.
				if (MessageBox.Show("Ilość znalezionych pozycji: " + tablica.Rows.Count.ToString() + ". \nOstatnie monity wysyłano w dniu: " + dataOstatnia + "\nWysłać monit?", "Uwaga!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

				WyslijZestawMonit(zestaw);

				// After sending, the BELIN clients row gets today's date as yyyy-MM-dd in regon,
				// the value the next run reads into dataOstatnia. An exception from the update
				// reaches the caller after the reminders have already gone out.
				string updateSQL = "UPDATE clients SET regon='" + DateTime.Today.ToString("yyyy-MM-dd").Substring(0,10) + "' WHERE UPPER(TRIM(symbol))='BELIN'";
				try {
					DataMainpulator DataMainpulator = new DataMainpulator();
					DataMainpulator.ExecuteNonQuery(updateSQL);
					DataMainpulator.Dispose();
				} catch
				{
					throw;
				}
				

				return;
			}
			return;

		}

		/// <summary>
		/// Builds invoice e-mail rows from two databases, the zaklad2007 connection and the
		/// Bralerio connection, using the same issue-date query for both. Each source's invoices
		/// are matched only against contractors from the same source. Pozycja gets false as its
		/// third argument for the first source and true for the second. Unlike WyslijMonit, there
		/// is no remaining-amount check, no 45-day wait and no address override from clients. After
		/// a Yes, the data set goes to WyslijZestaw.
		/// </summary>
		void WyslijFaktury()
		{
			WydrukFaktur wyslij = new WydrukFaktur();
			wyslij.pomijacEmail.Visible = false;
			string filtr = "";
			// The date range is not preset here, so the dialog starts with its own defaults.
			if (wyslij.ShowDialog() == DialogResult.OK)
			{
				filtr = wyslij.faktury.Text.Trim();
				string ot = wyslij.dataOd.Value.ToString("yyyy-MM-dd").Replace("-","").Substring(0, 8);
				string do1 = wyslij.dataDo.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
				string sql = "select * from K_FAKTURY  where data_wyst>='" + ot + "'  and  data_wyst<='" + do1 + "' order by num_fakt";

				string sql2 = "select * from K_KONTR";

				DMDataSet.K_FAKTURYDataTable fakturyPrime = new DMDataSet.K_FAKTURYDataTable();
				DataTableAdapter fakturyAdapter = new DataTableAdapter(fakturyPrime, sql, Properties.Settings.Default.zaklad2007ConnectionString);

				DMDataSet.K_FAKTURYDataTable fakturyPrime2 = new DMDataSet.K_FAKTURYDataTable();
				DataTableAdapter fakturyAdapter2 = new DataTableAdapter(fakturyPrime2, sql, Properties.Settings.Default.BralerioConnectionString);

				DMDataSet.K_KONTRDataTable kontrPrime = new DMDataSet.K_KONTRDataTable();
				DataTableAdapter kontrAdapter = new DataTableAdapter(kontrPrime, sql2, Properties.Settings.Default.zaklad2007ConnectionString);

				DMDataSet.K_KONTRDataTable kontrPrime2 = new DMDataSet.K_KONTRDataTable();
				DataTableAdapter kontrAdapter2 = new DataTableAdapter(kontrPrime2, sql2, Properties.Settings.Default.BralerioConnectionString);
				
				DMDataSet.clientsDataTable clientsPrime = new DMDataSet.clientsDataTable();
				DataTableAdapter clientsAdapter = new DataTableAdapter(clientsPrime, "select * from clients");
				try {
					clientsAdapter.Fill();
				}
				catch (Exception ex)
				{
				}
				fakturyAdapter.Fill();
				fakturyAdapter2.Fill();
				kontrAdapter.Fill();
				kontrAdapter2.Fill();


				DataSet zestaw = new DataSet("zestaw");
				tablica = new System.Data.DataTable("tablica");
				zestaw.Tables.Add(tablica);
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA1", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA2", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA3", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA4", typeof(string)));
				tablica.Columns.Add(new DataColumn("SPRZEDAWCA5", typeof(string)));

				tablica.Columns.Add(new DataColumn("NABYWCA1", typeof(string)));
				tablica.Columns.Add(new DataColumn("NABYWCA2", typeof(string)));
				tablica.Columns.Add(new DataColumn("NABYWCA3", typeof(string)));

				tablica.Columns.Add(new DataColumn("UMOWA", typeof(string)));
				tablica.Columns.Add(new DataColumn("TERMIN", typeof(string)));

				tablica.Columns.Add(new DataColumn("DATA_WYST", typeof(string)));
				tablica.Columns.Add(new DataColumn("DATA_WYDR", typeof(string)));
				tablica.Columns.Add(new DataColumn("RAZEM", typeof(string)));
				tablica.Columns.Add(new DataColumn("RAZEMSLOWNIE", typeof(string)));

				tablica.Columns.Add(new DataColumn("TRESC1", typeof(string)));
				tablica.Columns.Add(new DataColumn("TRESC2", typeof(string)));
				tablica.Columns.Add(new DataColumn("TRESC3", typeof(string)));
				tablica.Columns.Add(new DataColumn("NETTO1", typeof(string)));
				tablica.Columns.Add(new DataColumn("NETTO2", typeof(string)));
				tablica.Columns.Add(new DataColumn("VAT1", typeof(string)));
				tablica.Columns.Add(new DataColumn("VAT2", typeof(string)));
				tablica.Columns.Add(new DataColumn("VATPROC1", typeof(string)));
				tablica.Columns.Add(new DataColumn("VATPROC2", typeof(string)));
				tablica.Columns.Add(new DataColumn("BRUTTO1", typeof(string)));
				tablica.Columns.Add(new DataColumn("BRUTTO2", typeof(string)));
				tablica.Columns.Add(new DataColumn("NUMERFAKTURY", typeof(string)));
				tablica.Columns.Add(new DataColumn("EMAIL", typeof(string)));

				tablica.Columns.Add(new DataColumn("ABRUTTO", typeof(string)));
				tablica.Columns.Add(new DataColumn("AVAT", typeof(string)));
				tablica.Columns.Add(new DataColumn("ANETTO", typeof(string)));

				tablica.Columns.Add(new DataColumn("PLATNIK", typeof(string)));

				tablica.Columns.Add(new DataColumn("INNE1", typeof(string)));
				tablica.Columns.Add(new DataColumn("INNE2", typeof(string)));
				if (filtr.Length > 0)
				{
					// The invoice filter is built as in WyslijMonit and applied to both sources.
					filtr = ("," + filtr + ",").Replace("/", "_").Replace("\\", "_");
				}
				foreach (DMDataSet.K_FAKTURYRow row in fakturyPrime.Rows)
				{

					if (filtr.Length > 0)
					{
						if (filtr.IndexOf("," + ((int)row.NUM_FAKT).ToString().Trim() + "_" + row.OZNACZENIE.Trim() + ",") < 0) continue;
					}

					if (wyslij.pomijacOpieki.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 2) continue;
					}
					if (wyslij.pomijacUslugi.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") < 0) continue;
					}
					foreach (DMDataSet.K_KONTRRow row_k in kontrPrime.Rows)
					{
						if (row.KONTRAHENT == row_k.KOD)
						{                         
							// A row is added for each matching contractor with a non-blank
							// address; contractors without one are left out without notice.
							if (row_k.EMAIL.Trim().Length > 0) tablica.Rows.Add(Pozycja(row, row_k, false, false, wyslij.termin.Text,false));
						}
					}

				}

				// The second pass repeats the filters over the Bralerio invoices against the
				// Bralerio contractors. An invoice number present in both databases can therefore
				// yield two rows.
				foreach (DMDataSet.K_FAKTURYRow row in fakturyPrime2.Rows)
				{
					if (filtr.Length > 0)
					{
						if (filtr.IndexOf("," + ((int)row.NUM_FAKT).ToString().Trim() + "_" + row.OZNACZENIE.Trim() + ",") < 0) continue;
					}

					if (wyslij.pomijacOpieki.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 2) continue;
					}
					if (wyslij.pomijacUslugi.Checked)
					{
						if (row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") < 0) continue;
					}
					foreach (DMDataSet.K_KONTRRow row_k in kontrPrime2.Rows)
					{
						if (row.KONTRAHENT == row_k.KOD)
						{
							if (row_k.EMAIL.Trim().Length > 0)
							{
								bool monit = false;
								tablica.Rows.Add(Pozycja(row, row_k, true, false, wyslij.termin.Text, monit));
							}
						}
					}
				}

				// The count covers rows from both sources, and answering No returns without
				// sending.
				if (MessageBox.Show("Ilość znalezionych pozycji: " + tablica.Rows.Count.ToString() + ". Wysłać?", "Uwaga!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

				WyslijZestaw(zestaw);

				return;
			}
			return;

		}
	}
}
