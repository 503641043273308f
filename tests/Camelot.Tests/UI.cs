using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Camelot.Tests
{
	/// <summary>
	/// Plays the user in front of a modal window: a timer on the test thread waits for the first
	/// shown form of the type, then fills it as a user would.
	/// </summary>
	public static class UI
	{
		public static void When<TForm>(Action<TForm> pUser, string pTypeName = null) where TForm : Form
		{
			Timer timer = new Timer { Interval = 100 };
			int ticks = 0;
			TForm seen = null;
			timer.Tick += (s, e) =>
			{
				TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible && (pTypeName == null || f.GetType().Name == pTypeName));
				// A form is played only on the tick after it was first seen, once its modal loop runs.
				if ((form == null || form != seen) && ++ticks < 100)
				{
					seen = form;
					return;
				}
				timer.Dispose();
				if (form != null)
					pUser(form);
			};
			timer.Start();
		}

		/// <summary>Answers the next message box, as a user clicks one of its buttons; pText reads "title|message".</summary>
		public static void Answer(DialogResult pAnswer, Action<string> pText = null)
		{
			When<Form>(f =>
			{
				pText?.Invoke(f.Text + "|" + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
				Button[] buttons = (Button[])f.GetType().GetField("buttons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
				Button button = buttons.FirstOrDefault(b => b != null && b.DialogResult == pAnswer);
				if (button != null)
					button.PerformClick();
				else
					f.DialogResult = pAnswer;
			}, "MessageBoxForm");
		}

		/// <summary>Reads the next report preview (the report stand-in's window): title and rows.</summary>
		public static void Report(Action<string, string[][]> pRead)
		{
			When<Form>(f =>
			{
				ListView rows = Find<ListView>(f, "rows");
				pRead(f.Text, rows.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray());
				f.Close();
			}, "Form");
		}

		/// <summary>Clicks a menu item of a window: in the context menu of its lists or in its tool strips.</summary>
		public static void Menu(Form pForm, string pItem)
		{
			Func<ToolStripItemCollection, System.Collections.Generic.IEnumerable<ToolStripItem>> all = null;
			all = items => items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? all(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
			pForm.Controls.Find("list0", true).Select(c => c.ContextMenuStrip.Items).Concat(pForm.Controls.Find("toolStrip0", true).Select(c => ((ToolStrip)c).Items))
				.SelectMany(all).First(i => i.Name == pItem).PerformClick();
		}

		/// <summary>Picks a file in the next open-file dialog, as a user types its path and clicks Open.</summary>
		public static void OpenFile(string pPath)
		{
			When<Form>(f =>
			{
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = pPath;
				f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			}, "DialogForm");
		}

		public static T Find<T>(Control pParent, string pName) where T : Control
		{
			return (T)pParent.Controls.Find(pName, true).Single();
		}

		/// <summary>Types text into a box and leaves it, so its binding and Validated run.</summary>
		public static void Type(Form pForm, string pName, string pText)
		{
			Control box = Find<Control>(pForm, pName);
			box.Focus();
			box.Text = pText;
			pForm.ValidateChildren();
		}
	}
}
