/*
 * Tests the RCP time-recording module: adding a month through the application tree or directly,
 * editing one day's activity and reading it back from K_ERCP, and how Activity parses and checks
 * its time fields. Each test gets its own temporary storage folder for the application list.
 * Dispose closes any month windows left open and deletes that folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.RCP;
using Bralerio.RCP.Monthly;
using Milanix.Camelot;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql;
using Xunit;

namespace Camelot.Tests
{
	public class RCPTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "camelot-" + Guid.NewGuid().ToString("N")) + "/";

		public RCPTests()
		{
			Directory.CreateDirectory(this.folder);
			// StorageFolder is set before Load, so the application list is read from the empty
			// test folder.
			CamelotApplications.StorageFolder = this.folder;
			CamelotApplications.Load();
			Stand.Use("camelot");
		}

		public void Dispose()
		{
			// Month windows stay open after a test; they are closed here because each test looks
			// for a single MonthActivities.
			foreach (Form form in Application.OpenForms.OfType<MonthActivities>().ToList())
				form.Dispose();
			Directory.Delete(this.folder, true);
		}

		/// <summary>
		/// First day of the month after the latest K_ERCP day, a month with no rows yet. A last day
		/// of "20300415" gives 1 May 2030; an empty table, whose max is not a string, gives 1
		/// February 2030.
		/// </summary>
		private static DateTime FreeMonth()
		{
			using (DataMainpulator dm = new DataMainpulator())
			{
				object last = dm.ExecuteScalar("select max(DZIEN) from K_ERCP");
				DateTime month = last is string ? DateTimeManipulator.Parse((string)last) : new DateTime(2030, 1, 1);
				return new DateTime(month.Year, month.Month, 1).AddMonths(1);
			}
		}

		private static int Count(string pWhere)
		{
			using (DataMainpulator dm = new DataMainpulator())
				return Convert.ToInt32(dm.ExecuteScalar("select count(*) from K_ERCP where " + pWhere));
		}

		[Fact]
		public void RcpApplicationShowsNodeWhoseMenuAddsAMonth()
		{
			CamelotApplication app = ApplicationsTests.Register("Kadry", CamelotApplications.RCPApplicationBase);
			Assert.True(Stand.Setting("camelot").ToXml(app.DSConnectionConfigStorageFile));
			DateTime month = FreeMonth();

			using (FMain main = new FMain())
			{
				main.Show();
				main.OpenApplication(app);
				TreeView tree = main.Controls.OfType<TreeView>().Single();
				CamelotModuleTreeNode node = tree.Nodes[0].Nodes.OfType<CamelotModuleTreeNode>().Single();
				Assert.True(node.ImageIndex >= 0 && node.ImageIndex < tree.ImageList.Images.Count);
				ToolStripItem add = node.GetManuItems().Single();
				Assert.Equal("Dodaj nowy miesiąc", add.Text);

				// Registered before the click, since FMonth opens modally from it.
				UI.When<FMonth>(f => { f.Month = month; UI.Find<CButton>(f, "save").PerformClick(); });
				add.PerformClick();
			}

			// One K_ERCP row and one list row per day of the chosen month, e.g. 28 for February
			// 2030.
			Assert.Equal(DateTime.DaysInMonth(month.Year, month.Month), Count("DZIEN like '" + month.ToString("yyyyMM") + "%'"));
			MonthActivities shown = Application.OpenForms.OfType<MonthActivities>().Single();
			Assert.Equal(DateTime.DaysInMonth(month.Year, month.Month), UI.Find<CListView>(shown, "list0").Items.Count);
		}

		[Fact]
		public void EditedActivityIsSavedInKERCP()
		{
			DateTime month = FreeMonth();
			UI.When<FMonth>(f => { f.Month = month; UI.Find<CButton>(f, "save").PerformClick(); });
			MonthActivities.Add();
			MonthActivities shown = Application.OpenForms.OfType<MonthActivities>().Single();
			CListView list = UI.Find<CListView>(shown, "list0");

			UI.When<CPropertysBrowser>(f =>
			{
				Activity activity = (Activity)f.Controls.OfType<PropertyGrid>().Single().SelectedObject;
				activity.God = "22:00";
				activity.Gdo = "0630";
				activity.Gnocne = "08:00";
				activity.Holiday = true;
				activity.Locked = true;
				f.Close();
			});
			list.Items[1].Selected = true;
			// OnItemActivate is protected, so it is invoked by reflection on item 1, the month's
			// second day. The property-browser handler registered above then edits that day.
			list.GetType().GetMethod("OnItemActivate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });

			string day = month.AddDays(1).ToString("yyyyMMdd");
			// 22:00 to 06:30 gives 8 h 30 min, stored as GOD 2200 and SUMA 08:30, with hours and
			// minutes split. Crossing midnight puts DZIENDO on the following day, two days after
			// the month's start.
			Assert.Equal(1, Count("DZIEN = '" + day + "' and GOD = '2200' and GDO = '0630' and SUMA = '08:30' and SUMA_G = 8 and SUMA_M = 30 and GNOCNE_G = 8 and HOLIDAY = 1 and LOCKED = 1 and DZIENDO = '" + month.AddDays(2).ToString("yyyyMMdd") + "'"));
			Assert.Equal("08:30", list.Items[1].SubItems[4].Text);
		}

		[Fact]
		public void ActivityTimesAndHours()
		{
			Activity a = new Activity();
			a.Dzien = a.DzienOd = new DateTime(2024, 3, 5);

			// Hours and minutes need two digits each, with or without a colon, so "7:5" is
			// cleared; stored values drop the colon.
			a.God = "7:5";
			Assert.Equal(string.Empty, a.God);
			a.God = "07:45";
			a.Gdo = "1600";
			Assert.Equal("0745", a.God);
			Assert.Equal("08:15", a.Suma);
			// 07:45 to 16:00 gives 08:15, ending the same day.
			Assert.Equal(new DateTime(2024, 3, 5, 16, 0, 0), a.DzienDo);

			// An hour above 23 clears both the time and the sum.
			a.Gdo = "25:00";
			Assert.Equal(string.Empty, a.Gdo);
			Assert.Equal(string.Empty, a.Suma);

			// Equal start and end give no sum.
			a.Gdo = "0745";
			Assert.Equal(string.Empty, a.Suma);

			a.God = "2200";
			a.Gdo = "06:00";
			Assert.Equal("08:00", a.Suma);
			// An end before the start falls on the next day: 22:00 to 06:00 is 8 h, ending 6
			// March.
			Assert.Equal(new DateTime(2024, 3, 6, 6, 0, 0), a.DzienDo);

			a.Gdo = "00:00";
			Assert.Equal(string.Empty, a.Gdo);

			// Activity(true) starts with zero times; _God gives the colon form of God.
			Activity zeros = new Activity(true);
			Assert.Equal("0000", zeros.God);
			Assert.Equal("00:00", zeros._God);
			RCPDataSet.K_ERCPRow row = new RCPDataSet.K_ERCPDataTable().NewK_ERCPRow();
			row.ID = row.IDKAR = Guid.NewGuid().ToString();
			Assert.Equal("00:00", new Activity(row, true)._God);
		}
	}
}
