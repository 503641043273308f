/*
 * Checks shared components that need no database. Collections are written to a file and read back,
 * and an exception is handled without a window and found in the event log. Date strings are
 * formatted under each format and interpretation, and errors and tips on form controls show
 * through their `CForm`. The documents browser adds and removes documents. Tests that need a
 * window create and show it themselves and dispose it through `using`; files go to the temp folder
 * and are deleted at the end.
 */
using System;
using System.IO;
using System.Linq;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Collections;
using Milanix.CommonComponents.Forms;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Camelot.Tests
{
	public class CommonTests
	{
		[Fact]
		public void SerializersRoundTripAndRejectOtherRoot()
		{
			string file = Path.GetTempFileName();
			StringCollection written = new StringCollection { "Kraków", "Łódź" };

			Assert.True(Serializers.SerializeObject(written, file, true));
			Assert.True(Serializers.DeserializeObject(out StringCollection read, file, true));
			Assert.Equal(written, read);
			// Reading the `StringCollection` file as a `GuidCollection` fails and leaves the out
			// value null.
			Assert.False(Serializers.DeserializeObject(out GuidCollection other, file, true));
			Assert.Null(other);
			File.Delete(file);
		}

		[Fact]
		public void UnattendedExceptionIsLoggedNotShown()
		{
			// The variable holds "local:" followed by a folder, where the event log entries are
			// written as files; the prefix is cut off to get that folder.
			string log = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length);
			Exception ex;
			// Thrown and caught so the exception carries a stack trace; the GUID in the message
			// makes the log search match only this run's entry.
			try { throw new InvalidOperationException("test-" + Guid.NewGuid()); }
			catch (Exception thrown) { ex = thrown; }

			// `Handle` returns false here, and the message must then appear in some file under the
			// log folder.
			Assert.False(ExceptionHandler.Handle(ex, true));

			Assert.Contains(Directory.GetFiles(log, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains(ex.Message));
		}

		[Fact]
		public void DateStringsFollowFormatAndInterpretation()
		{
			DateTime d = new DateTime(2024, 3, 5, 7, 8, 9);

			// Worked for 2024-03-05 07:08:09: Month gives "2024-03", but with SqlServer it becomes
			// the first day, "20240301"; the empty date gives an empty string.
			Assert.Equal("2024-03-05", DateTimeManipulator.GetDateString(d, DateTimeFormat.Date));
			Assert.Equal("2024-03-05 07:08:09", DateTimeManipulator.GetDateString(d, DateTimeFormat.DateAndTime));
			Assert.Equal("2024-03", DateTimeManipulator.GetDateString(d, DateTimeFormat.Month));
			Assert.Equal("20240301", DateTimeManipulator.GetDateString(d, DateTimeFormat.Month, DateTimeInterpretation.SqlServer));
			Assert.Equal("20240305", DateTimeManipulator.GetDateString(d, DateTimeFormat.yyyyMMdd, DateTimeInterpretation.WithoutQuotes));
			Assert.Equal("20240305", DateTimeManipulator.ToJanusDateString(d));
			Assert.Equal(string.Empty, DateTimeManipulator.ToJanusDateString(DateTimeManipulator.Empty));
		}
	
		[Fact]
		public void ControlsShowErrorsAndTipsThroughTheirCForm()
		{
			using (CForm form = new CForm())
			{
				CTextBox box = new CTextBox();
				CTextBox other = new CTextBox();
				form.Controls.Add(box);
				form.Controls.Add(other);
				form.Show();

				box.SetError("<< Pole musi być określone.");
				box.SetTip("Informacja:", "Podpowiedź");
				// Focus moves off `box` and back, after its error and tip are set.
				form.ActiveControl = other;
				form.ActiveControl = box;

				Assert.Equal("<< Pole musi być określone.", form.ErrorProvider.GetError(box));
				Assert.Equal("Informacja:", form.ToolTip.ToolTipTitle);
				box.SetError(null);
				Assert.Equal("", form.ErrorProvider.GetError(box));
				// A tip with an empty title is rejected with `ArgumentNullException`.
				Assert.Throws<ArgumentNullException>(() => other.SetTip("", "x"));

				// A day set from code survives the validation that re-reads the text.
				CDateTextBox date = new CDateTextBox();
				form.Controls.Add(date);
				date.Day = new DateTime(2024, 3, 5);
				form.ValidateChildren();
				Assert.Equal(new DateTime(2024, 3, 5), date.Day);
			}
		}

		[Fact]
		public void DocumentsBrowserAddsAndRemovesDocuments()
		{
			// A unique name keeps runs apart; the list must show exactly this file name.
			string file = Path.Combine(Path.GetTempPath(), "umowa-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, "treść");
			using (Form form = new Form())
			{
				CDocumentsBrowser browser = new CDocumentsBrowser { Dock = DockStyle.Fill };
				form.Controls.Add(browser);
				Document added = null;
				browser.AddDocument += (sender, e) => added = e.Document;
				// Approves the removal of every id asked for.
				browser.RemoveDocuments += (object sender, Collection<Guid> ids, out Collection<Guid> removed) => removed = ids;
				form.Show();
				// The browser's tool strip items are private fields, reached through reflection by
				// field name.
				Func<string, ToolStripItem> item = name => (ToolStripItem)typeof(CDocumentsBrowser).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(browser);

				// The file is held open for writing by another program. The one question the user
				// answers is the delete's below: none comes from adding.
				string asked = null;
				// The stream shares only reading, so adding must work on a file another program is
				// writing to.
				using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
				{
					// Queues the path for the file dialog that the add item opens.
					UI.OpenFile(file);
					UI.Answer(DialogResult.Yes, text => asked = text);
					item("fromVolumeTSMI").PerformClick();
				}

				Assert.Equal("treść", System.Text.Encoding.UTF8.GetString(added.Body));
				Assert.Equal(Path.GetFileName(file), browser.documentsList.Items.Cast<ListViewItem>().Single().Text);

				// Read-only: activating the document only shows it, with no edit begun.
				int edits = 0;
				BeforeDocumentEditEventHandler counted = (sender, e) => edits++;
				// Any edit that is started is cancelled, and the static `BeforeDocumentEdit`
				// handler counts whether one began.
				browser.EditDocument += (sender, e) => e.Cancel = true;
				CDocumentsBrowser.BeforeDocumentEdit += counted;
				browser.ReadOnly = true;
				browser.documentsList.Items[0].Selected = true;
				// `OnItemActivate` is protected on `ListView`, so it is reached through reflection
				// as if the item were double-clicked.
				typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser.documentsList, new object[] { EventArgs.Empty });
				CDocumentsBrowser.BeforeDocumentEdit -= counted;
				Assert.Equal(0, edits);
				browser.ReadOnly = false;

				browser.documentsList.Items[0].Selected = true;
				item("deleteTSI").PerformClick();
				Assert.Empty(browser.documentsList.Items);
				// The captured question is the delete's, and it must not mention adding.
				Assert.DoesNotContain("dodanie", asked);
			}
			File.Delete(file);
		}
	}
}
