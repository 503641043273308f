/*
 * Checks the report menu items of the clients window against fixed data in zaklad2007 and
 * Bralerio. Covered are invoice lists, printed invoices and duplicates, the contractor list,
 * monthly expenses, raise verification and amounts in words. Run registers handlers for an
 * optional dialog and for the report preview, clicks the menu item, and returns the preview rows
 * as text columns. The constructor resets both databases and the camelot clients table, so every
 * test starts from the same invoices and expenses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Milanix.CommonComponents.Forms;
using Xunit;

namespace Camelot.Tests
{
	/// <summary>Invoices in zaklad2007 (ALFA paid, BIOTON unpaid) and Bralerio (ALFA unpaid), as the report menus read them.</summary>
	public class ReportsTests : IDisposable
	{
		private readonly FClients form;

		public ReportsTests()
		{
			foreach (string db in new[] { "zaklad2007", "Bralerio" })
			{
				Stand.Use(db);
				Stand.Exec("delete from K_FAKTURY");
				Stand.Exec("delete from K_KONTR");
				Stand.Exec("delete from K_PKO");
				// Both databases get the same three contractors; DOBRA1 has no NIP or e-mail.
				Stand.Exec("insert into K_KONTR (ID, KOD, NAZWA, ADRES, NIP, EMAIL) values (1, 'ALFA', 'Alfa Sp. z o.o.', 'ul. Długa 1', '111', 'alfa@example.test'), (2, 'BIOTON', 'Bioton', 'ul. Leków 2', '222', 'bioton@example.test'), (3, 'DOBRA1', 'Dobra', 'ul. Dobra 3', '', '')");
			}
			Stand.Use("zaklad2007");
			Invoice(1, 10, "A", "ALFA", "20260105", 100, 123, 123);
			Invoice(2, 11, "A", "BIOTON", "20260210", 200, 246, 0);
			Invoice(3, 12, "A", "DOBRA1", "20260211", 50, 61.5m, 0);
			// BIURO has 10 and 5.5 in January and 20 in February; AUTO's 300 is under another
			// code.
			Stand.Exec("insert into K_PKO (ID, DATA_WPR, KOD, OPIS, KWOTA) values (1, '20260103', 'BIURO', 'Papier', 10), (2, '20260120', 'BIURO', 'Toner', 5.5), (3, '20260201', 'BIURO', 'Kawa', 20), (4, '20260201', 'AUTO', 'Paliwo', 300)");
			Stand.Use("Bralerio");
			Invoice(1, 5, "B", "ALFA", "20260301", 1000, 1230, 0);

			Stand.Use("camelot");
			Stand.Exec("delete from clients");
			// ALFA, with amount 900, is the only client, so row 0 of list0 is this client.
			Stand.Exec("insert into clients (id, skrot, firma, symbol, kwota, typ_oplaty, sealsman, privinfo) values (@p0, 'ALFA', 'Alfa Sp. z o.o.', 'ALFA', 900, 'roczny', 'Bralerio', 'Indeksacja: GUS')", Guid.NewGuid().ToString());
			this.form = Stand.OpenClients();
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		/// <summary>
		/// Issue and print dates share pDate, and BRUTTO and KWOTA share pGross. pPaid goes to
		/// ZKWOTA1, so pPaid equal to pGross marks an invoice paid.
		/// </summary>
		private static void Invoice(int pId, int pNumber, string pMark, string pContractor, string pDate, decimal pNet, decimal pGross, decimal pPaid)
		{
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NAZWA, NETTO, BRUTTO, KWOTA, ZKWOTA1) values (@p0, @p1, @p2, @p3, @p4, @p4, 'Usługa', @p5, @p6, @p6, @p7)",
				pId, pNumber, pMark, pContractor, pDate, pNet, pGross, pPaid);
		}

		/// <summary>Clicks a menu item of the clients window and returns the report it shows.</summary>
		private string[][] Run(string pItem, Action<Form> pDialog = null)
		{
			string[][] rows = null;
			if (pDialog != null)
				UI.When<Form>(pDialog, pItem == "wyrukujListeWydatkowMiesiacamiCMS" || pItem == "wyrukujListeWydatkowCMS" ? "WydrukWydatkow" : "WydrukFaktur");
			UI.Report((title, r) => rows = r);
			UI.Menu(this.form, pItem);
			return rows;
		}

		private static void Year2026(Form pDialog)
		{
			((CDateTimePicker)pDialog.Controls.Find("dataOd", true)[0]).Value = new DateTime(2026, 1, 1);
			((CDateTimePicker)pDialog.Controls.Find("dataDo", true)[0]).Value = new DateTime(2026, 12, 31);
			((Button)pDialog.Controls.Find("drukujPrzycisk", true)[0]).PerformClick();
		}

		[Fact]
		public void InvoiceListsAllOverdueAndOneClient()
		{
			string[][] all = Run("listaFakturCMS");
			// The last row, with an empty number, holds the totals: 123 + 246 + 61.5 + 1230 = 1
			// 660,50, grouped with a non-breaking space.
			Assert.Equal(new[] { "10/A", "11/A", "12/A", "5/B", "" }, all.Select(r => r[0]).ToArray());
			Assert.Equal("1\u00a0660,50", all.Last()[5]);

			// 10/A is left out because its ZKWOTA1 equals its gross.
			Assert.Equal(new[] { "11/A", "12/A", "5/B", "" }, Run("listaZaleglosciCMS").Select(r => r[0]).ToArray());

			UI.Find<CListView>(this.form, "list0").Items[0].Selected = true;
			// ALFA's invoices come from both databases.
			Assert.Equal(new[] { "10/A", "5/B", "" }, Run("listaFakturTejFirmyCMS").Select(r => r[0]).ToArray());
		}

		[Fact]
		public void PrintedInvoicesAndDuplicates()
		{
			string[][] invoices = Run("wyrukujFakturyCMS", Year2026);
			string[] bioton = invoices.Single(r => r[0] == "11/A");
			// Column 16 spells the gross 246 in words, column 17 is the payment term, 30 days when
			// none is typed, and column 2 the issue date with dots.
			Assert.Equal("dwieście czterdzieści sześć złotych zero groszy", bioton[16]);
			Assert.Equal("30 dni", bioton[17]);
			Assert.Equal("2026.02.10", bioton[2]);
			Assert.StartsWith("Płatnik: Podmiot Przykładowy 1", invoices.Single(r => r[0] == "12/A")[6]);

			// The term typed in the dialog is printed for every invoice.
			string[][] filtered = Run("wyrukujFakturyCMS", d => { ((TextBox)d.Controls.Find("faktury", true)[0]).Text = "10/A,12/A"; ((TextBox)d.Controls.Find("termin", true)[0]).Text = "21"; Year2026(d); });
			// The typed list limits printing to 10/A and 12/A, and both get the typed 21 days.
			Assert.Equal(new[] { "10/A|21 dni", "12/A|21 dni" }, filtered.Select(r => r[0] + "|" + r[17]).OrderBy(n => n).ToArray());

			string[][] duplicates = Run("wyrukujDuplikatFakturyCMS", Year2026);
			// A duplicate carries today's date in column 2, not the issue date.
			Assert.Equal(DateTime.Now.ToString("yyyy.MM.dd"), duplicates.Single(r => r[0] == "11/A")[2]);
		}

		[Fact]
		public void ContractorsExpensesBillingAndRaises()
		{
			string[] contractor = null;
			UI.When<Form>(f =>
			{
				ListView list = UI.Find<ListView>(f, "rows");
				contractor = list.Columns.Cast<ColumnHeader>().Select(h => h.Text + "=" + list.Items[0].SubItems[h.Index].Text).ToArray();
				f.Close();
			}, "Form");
			UI.Menu(this.form, "listaKontrahentówToolStripMenuItem");
			Assert.Contains("Kontrahent=ALFA", contractor);
			Assert.Contains("Opłata=roczny", contractor);
			Assert.Contains("Nazwa kontrahenta=Alfa Sp. z o.o.", contractor);
			Assert.Contains("Indeksacja=Indeksacja: GUS", contractor);

			// On a machine whose culture has a decimal comma, January's two expenses still add up.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The culture is put back in finally, so a failing report does not leave pl-PL for
			// later tests.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
			string[][] months;
			try
			{
				months = Run("wyrukujListeWydatkowMiesiacamiCMS", d =>
				{
					((CComboBox)d.Controls.Find("kod1", true)[0]).Text = "BIURO";
					Year2026(d);
				});
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.Equal("2026-01", months[0][0]);
			// January's BIURO expenses, 10 + 5.5, print as 15,50.
			Assert.Contains("15,50", months[0]);
			Assert.Equal("2026-02", months[1][0]);

			Assert.NotNull(Run("wyrukujListeWydatkowCMS", Year2026));

			string[][] raises = Run("weryfikacjaPodwyzekToolStripMenuItem");
			// ALFA's client amount of 900 is shown next to 1 000, the net of its 2026-03-01
			// invoice in Bralerio.
			Assert.Equal(new[] { "ALFA", "Indeksacja: GUS", "900,00", "1\u00a0000,00", "20260301", "RÓŻNICA" }, raises.Single());
		}

		[Fact]
		public void AmountsInWords()
		{
			Assert.Equal("jeden złoty jeden grosz", FClients.Slownie(1.01m));
			Assert.Equal("dwanaście złotych dwadzieścia dwa grosze", FClients.Slownie(12.22m));
			// The noun follows the number: 1 takes złoty; 22 and 24 take grosze and złote; 12, 15
			// and 1114 take złotych or groszy.
			Assert.Equal("jeden tysiąc sto czternaście złotych zero groszy", FClients.Slownie(1114m));
			Assert.Equal("dwa tysiące dwadzieścia cztery złote pięć groszy", FClients.Slownie(2024.05m));
			Assert.Equal("zero złotych piętnaście groszy", FClients.Slownie(0.15m));
		}
	}
}
