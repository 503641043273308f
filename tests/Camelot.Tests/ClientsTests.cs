/*
 * Drives the client list window through the shared test helpers `Stand` and `UI`. Each test
 * instance clears the clients and users tables of the camelot database and seeds three clients.
 * Each test then opens the window for a user name and group and works it through menus, dialogs
 * and key presses. A dialog's answer is registered with `UI.When` or `UI.Answer` before the action
 * that opens it. `Dispose` disposes every client window still open, so the next test starts
 * without one.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Bralerio.PelvaFen.Design;
using Milanix.CommonComponents.Forms;
using Xunit;

namespace Camelot.Tests
{
	public class ClientsTests : IDisposable
	{
		public ClientsTests()
		{
			Stand.Use("camelot");
			Stand.Exec("delete from clients");
			Stand.Exec("delete from users");
			// GAMMA's name "Gamma i Alfa" and address "ul. Alfowa 3" both contain "Alf", which the
			// search test relies on to find it by name and by address.
			Client("ALFA", "Alfa Sp. z o.o.", "ul. Długa 1", "Warszawa");
			Client("BETA", "Beta Serwis", "ul. Krótka 2", "Kraków");
			Client("GAMMA", "Gamma i Alfa", "ul. Alfowa 3", "Gdańsk");
		}

		public void Dispose()
		{
			// `ToList` takes a snapshot first, so forms can be disposed without enumerating
			// `OpenForms` while it changes.
			foreach (Form form in Application.OpenForms.OfType<FClients>().ToList())
				form.Dispose();
		}

		private static void Client(string pSkrot, string pFirma, string pAdres, string pMiasto)
		{
			// `@p1` is used twice, so each seeded client gets `symbol` equal to its short name;
			// the id is a fresh GUID string.
			Stand.Exec("insert into clients (id, skrot, firma, adres, miejscow, symbol) values (@p0, @p1, @p2, @p3, @p4, @p1)", Guid.NewGuid().ToString(), pSkrot, pFirma, pAdres, pMiasto);
		}

		private static FClients Open(string pName, int pGroup)
		{
			return Stand.OpenClients(pName, pGroup);
		}

		private static CListView List(FClients pForm)
		{
			return UI.Find<CListView>(pForm, "list0");
		}

		private static string[] Names(FClients pForm)
		{
			// Names are sorted so assertions don't depend on the order the list displays.
			return List(pForm).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray();
		}

		private static void Menu(FClients pForm, string pItem)
		{
			UI.Menu(pForm, pItem);
		}

		private static void Select(FClients pForm, string pSkrot)
		{
			// Every item is assigned, so only items with that exact text stay selected and any
			// earlier selection is cleared.
			foreach (ListViewItem item in List(pForm).Items)
				item.Selected = item.Text == pSkrot;
		}

		/// <summary>
		/// Group 0 gets 13 columns and an enabled info panel, against 9 columns for the group 2
		/// user below; selecting BETA fills the info text with its firm name.
		/// </summary>
		[Fact]
		public void AdminSeesFinancialColumnsAndInfoPanel()
		{
			FClients form = Open("pnowak", 0);

			Assert.Equal(13, List(form).Columns.Count);
			Assert.Equal(new[] { "ALFA", "BETA", "GAMMA" }, Names(form));
			Assert.True(UI.Find<CPanel>(form, "infoPanel").Enabled);
			Select(form, "BETA");
			Assert.Contains("Beta Serwis", UI.Find<CTextBox>(form, "infoTextBox0").Text);
		}

		[Fact]
		public void PlainUserSeesNineColumnsWithoutImport()
		{
			FClients form = Open("jan", 2);

			Assert.Equal(9, List(form).Columns.Count);
			// `Find` with `true` searches nested controls, so this passes whether the panel is
			// missing or merely disabled.
			Assert.DoesNotContain(form.Controls.Find("infoPanel", true), c => c.Enabled);
		}

		[Fact]
		public void WithoutProgramUserTheWindowDoesNotOpen()
		{
			string said = null;
			// Captures the text of the message shown instead of the window, which must begin with
			// "Uwaga:".
			UI.Answer(DialogResult.OK, text => said = text);
			new ClientsTreeNode("").ModuleNode.Run();

			Assert.Empty(Application.OpenForms.OfType<FClients>());
			Assert.StartsWith("Uwaga:", said);
		}

		[Fact]
		public void AddModifyArchiveRestoreDelete()
		{
			FClients form = Open("pnowak", 0);

			// Registered before the menu click that opens `FClient`; it fills the short name and
			// firm and saves.
			UI.When<FClient>(f => { UI.Type(f, "skrot", "DELTA"); UI.Type(f, "firma", "Delta"); UI.Find<CButton>(f, "save").PerformClick(); });
			Menu(form, "addCMS0I");
			Assert.Contains("DELTA", Names(form));

			Select(form, "DELTA");
			string[] labels = null;
			UI.When<FClient>(f =>
			{
				TableLayoutPanel fields = UI.Find<TableLayoutPanel>(f, "fields");
				// For each field, reads the text in column 0 of the layout row holding that
				// field's control, which is its label.
				labels = new[] { "typ_oplaty", "sealsman" }.Select(n => fields.GetControlFromPosition(0, fields.GetRow(UI.Find<Control>(f, n))).Text).ToArray();
				UI.Type(f, "firma", "Delta Nowa");
				UI.Type(f, "typ_oplaty", "roczny");
				UI.Type(f, "sealsman", "Bralerio");
				UI.Find<CButton>(f, "save").PerformClick();
			});
			Menu(form, "modifyCMS0I");
			ListViewItem delta = List(form).Items.Cast<ListViewItem>().Single(i => i.Text == "DELTA");
			Assert.Equal("Delta Nowa", delta.SubItems[1].Text);
			// The dialog names each field as the list's column that shows it.
			Assert.Equal(new[] { "Opłata:", "Fakturowanie:" }, labels);
			// Columns are found by header text, so the subitem index follows the list's column
			// order rather than a fixed position.
			Assert.Equal(new[] { "roczny", "Bralerio" }, new[] { "Opłata", "Fakturowanie" }.Select(c => delta.SubItems[List(form).Columns.Cast<ColumnHeader>().Single(h => h.Text == c).Index].Text).ToArray());

			Select(form, "DELTA");
			// Archive, restore and delete each ask for confirmation, answered Yes in advance.
			UI.Answer(DialogResult.Yes);
			Menu(form, "archiveCMS0I");
			Assert.DoesNotContain("DELTA", Names(form));

			((ToolStripSplitButton)UI.Find<CToolStrip>(form, "toolStrip0").Items.Find("optionsTS0I", true).Single()).DropDownItems.Find("archivedTS0I", true).OfType<ToolStripMenuItem>().Single().Checked = true;
			Assert.Equal(1, List(form).Items.Cast<ListViewItem>().Single(i => i.Text == "DELTA").ImageIndex);

			Select(form, "DELTA");
			UI.Answer(DialogResult.Yes);
			Menu(form, "przywrocEMK");
			Assert.Equal(0, List(form).Items.Cast<ListViewItem>().Single(i => i.Text == "DELTA").ImageIndex);

			Select(form, "DELTA");
			UI.Answer(DialogResult.Yes);
			Menu(form, "deleteCMS0I");
			Assert.DoesNotContain("DELTA", Names(form));
		}

		[Fact]
		public void SearchByShortNameNameAndAddressThenF5()
		{
			FClients form = Open("pnowak", 0);
			// `target` is a `CeleSzukania` member name and `mode` the name of a match radio
			// button; the F5 call afterwards must restore all three clients before the next
			// search.
			Func<string, string, string[]> search = (target, mode) =>
			{
				UI.When<SzukajKlienta>(f =>
				{
					CComboBox where = UI.Find<CComboBox>(f, "celSzukania");
					where.Focus();
					where.SelectedItem = Enum.Parse(typeof(CeleSzukania), target);
					f.ValidateChildren();
					UI.Find<CRadioButton>(f, mode).Checked = true;
					UI.Find<CButton>(f, "szukajPrzycisk").PerformClick();
				});
				// Searches for "a" by short name, otherwise "alf".
				form.Szukaj(target == "Skrot" ? "a" : "alf");
				string[] found = Names(form);
				// `ProcessCmdKey` is protected, so it is called through reflection with F5 and an
				// empty message.
				form.GetType().GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(form, new object[] { Message.Create(IntPtr.Zero, 0, IntPtr.Zero, IntPtr.Zero), Keys.F5 });
				Assert.Equal(3, Names(form).Length);
				return found;
			};

			// Worked: only ALFA starts with "a"; "alf" occurs in the names "Alfa Sp. z o.o." and
			// "Gamma i Alfa" regardless of case; among the addresses only "ul. Alfowa 3" contains
			// it; no name equals "alf" as a whole.
			Assert.Equal(new[] { "ALFA" }, search("Skrot", "naPoczatku"));
			Assert.Equal(new[] { "ALFA", "GAMMA" }, search("Nazwa", "zawieraSie"));
			Assert.Equal(new[] { "GAMMA" }, search("Adres", "zawieraSie"));
			Assert.Empty(search("Nazwa", "wCalosci"));
		}

		[Fact]
		public void LetterTypedOnListOpensSearchWithIt()
		{
			FClients form = Open("pnowak", 0);
			string phrase = null;
			UI.When<SzukajKlienta>(f => { phrase = UI.Find<CTextBox>(f, "fraza").Text; f.Close(); });

			// The protected `OnKeyPress` is invoked through reflection with 'b', and the search
			// dialog must open with the upper-case letter already typed.
			List(form).GetType().GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(List(form), new object[] { new KeyPressEventArgs('b') });

			Assert.Equal("B", phrase);
		}
	}
}
