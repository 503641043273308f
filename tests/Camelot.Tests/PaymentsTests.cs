/*
 * Drives the clients window through its payment, invoice-register, bank-statement and NEXO menu
 * items the way a user would, then checks what reached the zaklad2007 and Bralerio databases. The
 * constructor resets both databases to a few invoices for contractor ALFA and opens a fresh
 * clients window, which Dispose closes. Each test registers UI.When handlers for the modal windows
 * it expects before clicking the menu item. The click blocks in those windows' modal loops until
 * the handlers, run by a timer, fill and close them.
 */
using System;
using Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql;
using Xunit;

namespace Camelot.Tests
{
	/// <summary>Unpaid invoices 10/A (zaklad2007) and 5/B (Bralerio) of this year, and one of last year.</summary>
	public class PaymentsTests : IDisposable
	{
		private readonly FClients form;
		/// <summary>
		/// Current year as four digits, prefixed to month and day to make yyyyMMdd dates: 2026 with
		/// "0105" gives "20260105".
		/// </summary>
		private readonly string year = DateTime.Today.Year.ToString();

		public PaymentsTests()
		{
			// Both databases get the same ALFA contractor, so invoices in either one belong to the
			// same client.
			foreach (string db in new[] { "zaklad2007", "Bralerio" })
			{
				Stand.Use(db);
				Stand.Exec("delete from K_FAKTURY");
				Stand.Exec("delete from K_KONTR");
				Stand.Exec("insert into K_KONTR (ID, KOD, NAZWA, EMAIL) values (1, 'ALFA', 'Alfa', 'alfa@example.test')");
			}
			Stand.Use("zaklad2007");
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NETTO, BRUTTO, KWOTA) values (1, 10, 'A', 'ALFA', @p0, @p0, 100, 123, 123)", this.year + "0105");
			Stand.Use("Bralerio");
			// The second Bralerio invoice is dated 2000-01-01, so a range of the current year
			// leaves it out, while lookups by number still find it.
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NETTO, BRUTTO, KWOTA) values (1, 5, 'B', 'ALFA', @p0, @p0, 200, 246, 246), (2, 4, 'B', 'ALFA', '20000101', '20000101', 1, 1, 1)", this.year + "0210");
			Stand.Use("camelot");
			Stand.Exec("delete from clients");
			this.form = Stand.OpenClients();
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		/// <summary>
		/// Reads through the named database's own connection string, so the check does not depend
		/// on which database Stand.Use made the default.
		/// </summary>
		private static object Scalar(string pDatabase, string pSql)
		{
			using (DataMainpulator dm = new DataMainpulator(Stand.Setting(pDatabase).ConnectionString))
				return dm.ExecuteScalar(pSql);
		}

		/// <summary>
		/// Sets the print dialog to 1 January through 31 December of this year and clicks print.
		/// pThen runs inside this handler, so the next window's handler is registered only after
		/// the dialog has been played.
		/// </summary>
		private void ThisYear(Action pThen)
		{
			UI.When<WydrukFaktur>(d =>
			{
				d.dataOd.Value = new DateTime(DateTime.Today.Year, 1, 1);
				d.dataDo.Value = new DateTime(DateTime.Today.Year, 12, 31);
				UI.Find<Button>(d, "drukujPrzycisk").PerformClick();
				pThen();
			});
		}

		[Fact]
		public void PaymentsMarkedInTheDatabaseEachRowCameFrom()
		{
			string[] listed = null;
			ThisYear(() => UI.When<FZaplaty>(f =>
			{
				// Keeps the text before the first space of each item, which is the invoice number,
				// or "---" for the item between the two databases.
				listed = f.lista.Items.Cast<object>().Select(i => i.ToString().Split(' ')[0]).ToArray();
				for (int i = 0; i < f.lista.Items.Count; i++)
					f.lista.SetItemChecked(i, true);
				// Registered before save, because the confirmation box opens modally from that
				// click.
				UI.Answer(DialogResult.Yes);
				UI.Find<CButton>(f, "save").PerformClick();
			}));
			UI.Menu(this.form, "rejestracjaZaplatCMS");

			Assert.Equal(new[] { "10/A", "---", "5/B" }, listed);
			// Checking every row writes the full gross into ZKWOTA1 in the row's own database: 123
			// in zaklad2007 and 246 in Bralerio.
			Assert.Equal(123m, Scalar("zaklad2007", "select ZKWOTA1 from K_FAKTURY where NUM_FAKT = 10"));
			Assert.Equal(246m, Scalar("Bralerio", "select ZKWOTA1 from K_FAKTURY where NUM_FAKT = 5"));
			Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), Scalar("Bralerio", "select DATA_REAL from K_FAKTURY where NUM_FAKT = 5"));
		}

		[Fact]
		public void InvoiceRegisterOfTheYearAddsAndChanges()
		{
			UI.When<FFaktury>(f =>
			{
				DataGridView grid = UI.Find<DataGridView>(f, "siatka");
				Assert.Equal(1, grid.RowCount);
				// The user types into the grid: a change of the year's invoice, then two new invoices, each after "Dodaj".
				foreach (string[] typed in new[] { new[] { "0", "NETTO", "210" }, new[] { "+", "NUM_FAKT", "6" }, new[] { "", "OZNACZENIE", "B" }, new[] { "+", "NUM_FAKT", "7" }, new[] { "", "OZNACZENIE", "B" } })
				{
					if (typed[0] == "+")
						UI.Find<CButton>(f, "dodaj").PerformClick();
					// A first field of "0" edits row 0. Any other value targets the last row,
					// which after "Dodaj" is the new invoice, so the "" entries finish the row
					// just added.
					grid.CurrentCell = grid.Rows[typed[0] == "0" ? 0 : grid.RowCount - 1].Cells[typed[1]];
					grid.BeginEdit(true);
					grid.EditingControl.Text = typed[2];
				}
				// Moving the current cell off the edited one ends the last edit, so the typed text
				// is in the grid before save.
				grid.CurrentCell = grid.Rows[0].Cells["NUM_FAKT"];
				UI.Find<CButton>(f, "save").PerformClick();
				f.Close();
			});
			UI.Menu(this.form, "rejestracjaFakturCMS");

			Assert.Equal(210m, Scalar("Bralerio", "select NETTO from K_FAKTURY where NUM_FAKT = 5"));
			Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), Scalar("Bralerio", "select DATA_WYST from K_FAKTURY where NUM_FAKT = 6"));
			// Ordered by NUM_FAKT, invoice 6 got ID 3 and invoice 7 got ID 4, after the existing
			// IDs 1 and 2, each with mark B.
			Assert.Equal("3|B|4|B", Scalar("Bralerio", "select group_concat(ID, '|', OZNACZENIE order by NUM_FAKT separator '|') from K_FAKTURY where NUM_FAKT in (6, 7)"));
		}

		[Fact]
		public void BankStatementPaysWholeAndOneInvoice()
		{
			string statement = Path.GetTempFileName();
			// 246,00, with a decimal comma, covers all of 5/B. 50.00, with a point, covers part of
			// 10/A. The last line has no fields.
			File.WriteAllText(statement, "data;kwota;kontrahent;tytul\n" + this.year + "-03-01;246,00;Alfa;Zaplata za 5/B\n" + this.year + "-03-02;50.00;Alfa;FV 10/A czesc\nzla linia\n");

			string[][] shown = null;
			UI.OpenFile(statement);
			UI.When<Milanix.DataComponents.FBrowse>(f =>
			{
				shown = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
				f.Close();
			});
			UI.Menu(this.form, "_weryfikujWyciagEMK");
			// Column 0 is the invoice number and column 4 its status; sorting makes the check
			// independent of row order.
			Assert.Equal(new[] { "10/A|zapłacona częściowo", "5/B|zapłacona" }, shown.Select(r => r[0] + "|" + r[4]).OrderBy(s => s).ToArray());

			// One invoice: paid, partly paid, not in the statement, and no such invoice.
			foreach (string[] check in new[] { new[] { "5/B", "Faktura 5/B jest zapłacona (wpłata 246,00)." }, new[] { "10/A", "Faktura 10/A jest zapłacona częściowo: wpłata 50,00, do zapłaty 123,00." },
				new[] { "4/B", "W wyciągu nie ma zapłaty faktury 4/B." }, new[] { "99/Z", "Nie ma faktury 99/Z." } })
			{
				string said = null;
				// For each number the dialog prints, then the same statement is picked and the
				// message box is read and closed with OK.
				UI.When<WydrukFaktur>(d =>
				{
					d.faktury.Text = check[0];
					UI.Find<Button>(d, "drukujPrzycisk").PerformClick();
					UI.OpenFile(statement);
					UI.Answer(DialogResult.OK, text => said = text);
				});
				UI.Menu(this.form, "_weryfikujZaplateZWyciaguEMK");
				// UI.Answer joins the box title and message with "|". For 10/A the amount due
				// shown is the full gross, 123,00.
				Assert.Equal("Weryfikacja zapłaty faktury|" + check[1], said);
			}
			File.Delete(statement);
		}

		[Fact]
		public void NexoInvoicesOfPeriodAndNip()
		{
			Stand.Use("nexo");
			Stand.Exec("delete from ModelDanychContainer.BazoweZapisyWEwidencjiVAT");
			// FS 1 has its NIP written as "PL 123-456-78-90", FS 2 another NIP, FZ 1 record type
			// 2, and FS 0 is dated 2001.
			Stand.Exec("insert into ModelDanychContainer.BazoweZapisyWEwidencjiVAT (TypEwidencji, DataWystawienia, NumerDokumentu, PreviewNip, PreviewPodmiotNazwa, PreviewNetto) values (1, @p0, 'FS 1', 'PL 123-456-78-90', 'Alfa', 100), (1, @p0, 'FS 2', '999-888-77-66', 'Beta', 50), (2, @p0, 'FZ 1', '1234567890', 'Alfa', 7), (1, '2001-01-01', 'FS 0', '1234567890', 'Alfa', 1)", DateTime.Today);
			Stand.Use("camelot");

			string[] numbers = null;
			FakturyNEXO faktury = null;
			UI.When<WydrukFaktur>(d =>
			{
				d.dataOd.Value = DateTime.Today.AddDays(-1);
				d.faktury.Text = "123-456";
				UI.Find<Button>(d, "drukujPrzycisk").PerformClick();
				UI.When<Milanix.DataComponents.FBrowse>(f =>
				{
					DataGridView grid = f.Controls.OfType<DataGridView>().Single();
					numbers = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["NumerDokumentu"].Value) + "|" + r.Cells["Nip"].Value).ToArray();
					faktury = (FakturyNEXO)grid.DataSource;
					f.Close();
				});
			});
			UI.Menu(this.form, "_wyswietlFakturyNEXOEMK");

			// Only FS 1 is listed, and its NIP comes back as the bare ten digits.
			Assert.Equal(new[] { "FS 1|1234567890" }, numbers);

			// The list behind the grid: a copy of its own, a sort that can be removed, a filter that
			// keeps what was added under it, and a search past items with no value.
			faktury.Klonuj().Clear();
			Assert.Single(faktury);
			System.ComponentModel.IBindingList lista = faktury;
			lista.ApplySort(System.ComponentModel.TypeDescriptor.GetProperties(typeof(FakturaNEXO))["Nr"], System.ComponentModel.ListSortDirection.Ascending);
			lista.RemoveSort();
			Assert.False(lista.IsSorted);
			// An item added while the filter is set stays after RemoveFilter: FS 1 plus the new
			// one make 2.
			faktury.Filter = "[Nip = 999]";
			faktury.Add(new FakturaNEXO { Nip = "999" });
			faktury.RemoveFilter();
			Assert.Equal(2, faktury.Count);
			WydatkiNEXO wydatki = new WydatkiNEXO { new WydatekNEXO() };
			wydatki.Klonuj().Clear();
			Assert.Single(wydatki);
			// Find from index 0, on a property that is null for every item, returns -1.
			Assert.Equal(-1, new Bralerio.PelvaFen.ListaWiazan<Exception> { new Exception() }.Find(0, "HelpLink", "x"));
		}
	}
}
