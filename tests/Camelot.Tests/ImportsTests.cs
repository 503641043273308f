/*
 * Tests imports and upkeep run from the client window's menus. The constructor empties the camelot
 * clients table and opens the window, and `Dispose` disposes it. `Column` reads the first column
 * of every row of a query as `T`. Each test prepares source data or files, clicks a menu item, and
 * checks the stored rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Milanix.Camelot;
using Milanix.DataComponents.Sql;
using Milanix.DataComponents.Sql.Connections;
using Xunit;

namespace Camelot.Tests
{
	public class ImportsTests : IDisposable
	{
		private readonly FClients form;

		public ImportsTests()
		{
			Stand.Use("camelot");
			Stand.Exec("delete from clients");
			this.form = Stand.OpenClients();
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		private static T[] Column<T>(string pSql)
		{
			using (DataMainpulator dm = new DataMainpulator())
			using (var reader = dm.ExecuteReader(pSql))
			{
				var values = new System.Collections.Generic.List<T>();
				while (reader.Read())
					values.Add((T)reader.GetValue(0));
				return values.ToArray();
			}
		}

		[Fact]
		public void PrometeusImportUntilAMalformedAmount()
		{
			Stand.Use("prometeus");
			Stand.Exec("delete from klienci");
			// Six source rows, of which four are expected in clients.
			Stand.Exec("insert into klienci (nazwa, skrot, oplata, kwota, nip, vat) values ('ex - Alfa', 'ALF', 'roczny', '120', '123-456-78-90', '1'), ('Exon', 'EXO', 'roczny', '3', '', '0'), ('tp - Beta', 'BET', 'do załatwienia', '50', '', '0'), ('Gamma', 'GAM', 'Niekatywny', '7', '', '0'), ('Delta', 'DEL', 'inna', 'sto', '', '0'), ('Epsilon', 'EPS', 'roczny', '5', '', '0')");
			Stand.Use("camelot");
			Stand.Exec("insert into clients (id, skrot) values (@p0, 'STARY')", Guid.NewGuid().ToString());
			// The saved Prometeus connection file is removed, so the import asks for a connection
			// through the dialog.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrometeusDS.xml"));

			// The dialog is filled for the prometeus database, then a message after it is answered
			// OK.
			UI.When<FConnectionSetting>(f => { DataSourceTests.Fill(f, "prometeus"); UI.Answer(DialogResult.OK); });
			UI.Menu(this.form, "importTS0I");

			// Worked: short names and names are lower-cased; "ex - " and "tp - " prefixes become
			// salesman Exact and Technoprogress, the rest Bralerio. The NIP loses its dashes, "do
			// załatwienia" becomes "do_załatwienia", "Niekatywny" becomes "brak", and vat '1'
			// gives True. Delta's amount "sto" stops the import, so Epsilon after it is missing.
			// The earlier client STARY is gone as well.
			Assert.Equal(new[] { "alf|alfa|Exact|roczny|1234567890|True", "bet|beta|Technoprogress|do_załatwienia||False", "exo|exon|Bralerio|roczny||False", "gam|gamma|Bralerio|brak||False" },
				Column<string>("select concat(skrot, '|', firma, '|', sealsman, '|', typ_oplaty, '|', nipfirmy, '|', if(vat, 'True', 'False')) from clients order by skrot"));
			Assert.Equal(new[] { "alf", "bet", "exo", "gam" }, UI.Find<Milanix.CommonComponents.Forms.CListView>(this.form, "list0").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray());
		}

		[Fact]
		public void ClientIdsRewritten()
		{
			Guid old = Guid.NewGuid();
			Stand.Exec("insert into clients (id, skrot) values (@p0, 'ALFA')", old.ToString());

			// Each client gets a new id, and the list item's `Tag` must carry the same new GUID.
			UI.Menu(this.form, "recreateIdsTS0I");

			string now = Column<string>("select id from clients").Single();
			Assert.NotEqual(old.ToString(), now);
			Assert.Equal(now, ((Guid)UI.Find<Milanix.CommonComponents.Forms.CListView>(this.form, "list0").Items[0].Tag).ToString());
		}

		[Fact]
		public void RcpFilesInTheirThreeLayouts()
		{
			// Three files, one per layout, each written as UTF-16 and opened through the queued
			// file dialog.
			Stand.Exec("delete from tpsa");
			string[] files =
			{
				"nr;x;karta;osoba;a;b;c;czas;d;e;kierunek\n"
				+ "1;x;111;JAN KOWAL;a;b;c;2026-03-05 08:00:00;d;e;Wejście\n2;x;111;JAN KOWAL;a;b;c;2026-03-05 12:00:00;d;e;Wyjście\n"
				+ "3;x;111;JAN KOWAL;a;b;c;2026-03-05 16:30:00;d;e;Wyjście\n4;x;111;JAN KOWAL;a;b;c;2026-03-06 07:50:00;d;e;Wejście\n5;x;111;JAN KOWAL;a;b;c;2026-03-06 16:05:00;d;e;Wyjście\n"
				+ "6;x;999;GOŚĆ_FANTOM;a;b;c;2026-03-06 17:00:00;d;e;Wyjście\n",
				"naglowek\nLegalCard;x0;x1;8101801;2026-04-01 09:10:00;x4;x5;Enter\nLegalCard;x0;x1;8101801;2026-04-01 17:00:00;x4;x5;Exit\n",
				"naglowek\nDostęp dozwolony - ważna karta;x0;x1;9220037;x3;2026-05-04 06:40:00;x5;x6;Enter\nDostęp dozwolony - ważna karta;x0;x1;9220037;x3;2026-05-04 14:45:00;x5;x6;Exit\n"
			};
			foreach (string content in files)
			{
				string file = Path.GetTempFileName();
				File.WriteAllText(file, content, Encoding.Unicode);
				UI.OpenFile(file);
				UI.Menu(this.form, "rcpImportTS0I");
				File.Delete(file);
			}

			// Worked: a day's first entry and last exit give the times, and their difference is
			// hours.minutes. 08:00 to 16:30 gives 8.30, 07:50 to 16:05 gives 8.15, and 09:10 to
			// 17:00 gives 7.50. The files carry only card numbers in the second and third layouts,
			// yet the rows hold names. Card 999's lone exit adds no row.
			Assert.Equal(new[] { "20260305|JAN KOWAL|08:00|16:30|8.30", "20260306|JAN KOWAL|07:50|16:05|8.15", "20260401|MAREK NOWAK|09:10|17:00|7.50", "20260504|EWA LIS|06:40|14:45|8.05" },
				Column<string>("select concat(date_format(data, '%Y%m%d'), '|', trim(client_id), '|', tel, '|', contact_id, '|', brutto) from tpsa order by data"));
		}

		[Fact]
		public void DelegationRulesFromTheMainMenu()
		{
			using (FMain main = new FMain())
			{
				main.Show();
				// `rulesMI` is looked for among the drop-down items of every top-level menu.
				ToolStripItem rulesMI = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == "rulesMI");
				rulesMI.PerformClick();
				Bralerio.PelvaFen.zasady rules = Application.OpenForms.OfType<Bralerio.PelvaFen.zasady>().Single();
				Assert.True(rules.Visible);
				Assert.StartsWith("ZASADY ROZLICZANIA DELEGACJI", rules.Controls.OfType<TextBox>().Single().Text);
				Assert.Contains("ekwiwalent za delegację", rules.Controls.OfType<TextBox>().Single().Text);

				// The button only hides the window; a second click shows the same instance again.
				UI.Find<Button>(rules, "button1").PerformClick();
				Assert.False(rules.Visible);
				Assert.True(main.Enabled && rulesMI.Enabled);
				rulesMI.PerformClick();
				Assert.True(rules.Visible);
				Assert.Same(rules, Application.OpenForms.OfType<Bralerio.PelvaFen.zasady>().Single());
			}
		}
	}
}
