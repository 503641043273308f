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
			timer.Tick += (s, e) =>
			{
				TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible && (pTypeName == null || f.GetType().Name == pTypeName));
				if (form == null && ++ticks < 100)
					return;
				timer.Dispose();
				if (form != null)
					pUser(form);
			};
			timer.Start();
		}

		/// <summary>Answers the next message box, as a user clicks one of its buttons.</summary>
		public static void Answer(DialogResult pAnswer, Action<string> pText = null)
		{
			When<Form>(f =>
			{
				pText?.Invoke(f.Text + "|" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
				f.DialogResult = pAnswer;
			}, "MessageBoxForm");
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
