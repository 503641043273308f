/*
 * Tests mail, reminders and KSeF and JPK files built from the invoice databases zaklad2007 and
 * Bralerio. The constructor empties both, seeds contractors and invoices dated relative to today,
 * and puts one client, BELIN, in camelot. It then opens the client window writing KSeF files to a
 * temp folder. `Period` answers the date range dialog, and `Sent` collects the messages written to
 * the mail folder during an action by comparing its file list before and after.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Milanix.CommonComponents.Forms;
using MimeKit;
using Xunit;

namespace Camelot.Tests
{
	/// <summary>One unpaid invoice of ALFA in Bralerio, two months old; messages go to the SMTP sink.</summary>
	public class MailAndFilesTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "ksef-" + Guid.NewGuid().ToString("N"));
		private readonly string mail = Environment.GetEnvironmentVariable("CAMELOT_MAIL_DIR") ?? "/tmp/camelot-mail";
		/// <summary>
		/// Two months before today; ALFA's invoice 5/B is issued on this day.
		/// </summary>
		private readonly DateTime issued = DateTime.Today.AddMonths(-2);
		private readonly FClients form;

		public MailAndFilesTests()
		{
			Directory.CreateDirectory(this.folder);
			foreach (string db in new[] { "zaklad2007", "Bralerio" })
			{
				Stand.Use(db);
				Stand.Exec("delete from K_FAKTURY");
				Stand.Exec("delete from K_KONTR");
			}
			// The loop ends on Bralerio, so these contractors and the invoices below go there.
			Stand.Exec("insert into K_KONTR (ID, KOD, NAZWA, ADRES, NIP, EMAIL) values (1, 'ALFA', 'Alfa Sp. z o.o.', 'ul. Długa 1', '1112223344', 'alfa@example.test'), (2, 'DOBRA1', 'Dobra', 'ul. Dobra 1', '', 'dobra@example.test'), (3, 'HS', 'Hs', '', '', 'hs@example.test')");
			// Paid, issued 20 days earlier: only in the KSeF and JPK period. HS: within the reminders' period, but not yet 45 days old.
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NAZWA, NETTO, BRUTTO, KWOTA, ZKWOTA1) values (2, 7, 'C', 'DOBRA1', @p0, @p0, 'Opieka', 10, 12.3, 12.3, 12.3), (3, 8, 'H', 'HS', @p1, @p1, 'Usługa', 10, 12.3, 12.3, 0)",
				this.issued.AddDays(-20).ToString("yyyyMMdd"), DateTime.Today.AddDays(-40).ToString("yyyyMMdd"));
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NAZWA, NETTO, BRUTTO, KWOTA, ANAZWA, ANETTO, ABRUTTO) values (1, 5, 'B', 'ALFA', @p0, @p0, 'Usługa', 100, 123, 123, 'Dopłata', 10, 12.3)", this.issued.ToString("yyyyMMdd"));
			Stand.Use("camelot");
			Stand.Exec("delete from clients");
			// `regon` holds a date here, which the reminders test expects to be overwritten with
			// today.
			Stand.Exec("insert into clients (id, skrot, symbol, regon) values (@p0, 'BELIN', 'BELIN', '2020-01-01')", Guid.NewGuid().ToString());
			this.form = Stand.OpenClients(pKsefFolder: this.folder);
		}

		public void Dispose()
		{
			this.form.Dispose();
			Directory.Delete(this.folder, true);
		}

		/// <summary>Answers the period dialog with the year of the invoice (or leaves the dates).</summary>
		private void Period(bool pKeepDates, Action pThen, int pDaysBefore = 1)
		{
			UI.When<WydrukFaktur>(d =>
			{
				if (!pKeepDates)
				{
					// Worked: with the default of 1 the range is `issued` minus 1 day to plus 1
					// day, which holds only ALFA's invoice; with 30 it also takes CPS's (10 days
					// earlier) and DOBRA1's (20 days earlier).
					d.dataOd.Value = this.issued.AddDays(-pDaysBefore);
					d.dataDo.Value = this.issued.AddDays(1);
				}
				// Answers for the prompts after printing are registered by `pThen` only once the
				// dialog has been accepted.
				UI.Find<Button>(d, "drukujPrzycisk").PerformClick();
				pThen();
			});
		}

		private MimeMessage[] Sent(Action pRun)
		{
			Directory.CreateDirectory(this.mail);
			string[] before = Directory.GetFiles(this.mail);
			pRun();
			// Only files that did not exist before the action are loaded as messages.
			return Directory.GetFiles(this.mail).Except(before).Select(f => MimeMessage.Load(f)).ToArray();
		}

		[Fact]
		public void InvoicesSentByMailWithPdf()
		{
			MimeMessage[] sent = Sent(() =>
			{
				// After the period, a Yes question is answered and then an OK message.
				Period(false, () => UI.Answer(DialogResult.Yes, _ => UI.Answer(DialogResult.OK)));
				UI.Menu(this.form, "wysljFakturyCMS");
			});

			// Only ALFA's invoice is in the range, so exactly one message goes to its address,
			// with the PDF attached.
			MimeMessage message = sent.Single();
			Assert.Equal("alfa@example.test", message.To.Mailboxes.Single().Address);
			Assert.StartsWith("Faktura od BRALERIO 5_B", message.Subject);
			MimePart pdf = message.Attachments.OfType<MimePart>().Single();
			Assert.Equal("FakturaBralerio_5_B.pdf", pdf.FileName);
			Assert.Contains("w załączeniu", message.HtmlBody);
		}

		[Fact]
		public void RemindersSentAndDateWrittenBack()
		{
			// The same number in zaklad2007 and in Bralerio two years earlier: not in the reminders.
			Stand.Use("zaklad2007");
			// Number 5/B also exists in zaklad2007 on the same day and in Bralerio two years
			// earlier; neither may appear in the reminders.
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NETTO, BRUTTO, KWOTA) values (1, 5, 'B', 'ALFA', @p0, @p0, 100, 123, 123)", this.issued.ToString("yyyyMMdd"));
			Stand.Use("Bralerio");
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NETTO, BRUTTO, KWOTA) values (9, 5, 'B', 'ALFA', @p0, @p0, 100, 123, 123)", this.issued.AddYears(-2).ToString("yyyyMMdd"));
			Stand.Use("camelot");
			string[][] listed = null;
			MimeMessage[] sent = Sent(() =>
			{
				// The default dates are kept, and the report's rows are captured before its
				// questions are answered.
				Period(true, () => UI.Report((title, rows) => { listed = rows; UI.Answer(DialogResult.Yes, _ => UI.Answer(DialogResult.OK)); }));
				UI.Menu(this.form, "wyslijMonitEMK");
			});

			// The report lists 5/B with its issue date, followed by a row whose first two cells
			// are empty.
			Assert.Equal(new[] { "5/B|" + this.issued.ToString("yyyy-MM-dd"), "|" }, listed.Select(r => r[0] + "|" + r[1]).ToArray());
			MimeMessage message = sent.Single();
			Assert.StartsWith("Nieopłacona faktura  5_B", message.Subject);
			Assert.Equal(MessagePriority.Urgent, message.Priority);
			using (var dm = new Milanix.DataComponents.Sql.DataMainpulator())
				Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), dm.ExecuteScalar("select regon from clients where symbol = 'BELIN'"));
		}

		[Fact]
		public void KsefFilePerInvoiceAndJpkFile()
		{
			// Text with XML's own characters; the payer of CPS names its own NIP.
			Stand.Use("Bralerio");
			Stand.Exec("insert into K_KONTR (ID, KOD, NAZWA, ADRES, NIP, EMAIL) values (4, 'CPS', 'Kowalski & Syn', 'ul. Krótka <1>', '5556667788', 'cps@example.test')");
			Stand.Exec("insert into K_FAKTURY (ID, NUM_FAKT, OZNACZENIE, KONTRAHENT, DATA_WYST, DATA_WYDR, NAZWA, NETTO, BRUTTO, KWOTA) values (4, 6, 'D', 'CPS', @p0, @p0, 'Usługa R&D', 100, 123, 123)", this.issued.AddDays(-10).ToString("yyyyMMdd"));
			Stand.Use("camelot");

			// A 30-day range gives one file per invoice: FV_5_B, FV_6_D and FV_7_C.
			Period(false, () => UI.Answer(DialogResult.OK), 30);
			UI.Menu(this.form, "wygenerujKSEF");
			string ksef = File.ReadAllText(Path.Combine(this.folder, "FV_5_B.xml"));
			Assert.Contains("1112223344", ksef);
			// ALFA's invoice has a second line (ANAZWA), so its file numbers a row 2; DOBRA1's has
			// only one line and carries `Podmiot3`.
			Assert.Contains("<NrWierszaFa>2</NrWierszaFa>", ksef);
			Assert.DoesNotContain("<Podmiot3>", ksef);
			string payer = File.ReadAllText(Path.Combine(this.folder, "FV_7_C.xml"));
			Assert.Contains("<Podmiot3>", payer);
			Assert.DoesNotContain("<NrWierszaFa>2</NrWierszaFa>", payer);
			System.Xml.XmlDocument cps = new System.Xml.XmlDocument();
			cps.Load(Path.Combine(this.folder, "FV_6_D.xml"));
			// Loading with `XmlDocument` fails if '&' or '<' in the text were not escaped; three
			// NIP elements are expected, the middle one CPS's own.
			Assert.Equal(new[] { "0000000000", "5556667788", "0000000016" }, cps.GetElementsByTagName("NIP").Cast<System.Xml.XmlNode>().Select(n => n.InnerText).ToArray());

			// The default one-day range again holds only ALFA's invoice, so the JPK counts one
			// invoice.
			Period(false, () => UI.Answer(DialogResult.OK));
			UI.Menu(this.form, "stworzJPK");
			string jpk = File.ReadAllText(Directory.GetFiles(this.folder, "JPK_FA_*.xml").Single());
			Assert.Contains("<P_2A>5/B</P_2A>", jpk);
			// Bralerio's amount is KWOTA, as in the invoice list.
			Assert.Contains("<P_15>123.00</P_15>", jpk);
			Assert.Contains("<LiczbaFaktur>1</LiczbaFaktur>", jpk);
		}
	}
}
