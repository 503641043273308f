/*
 * Tests how each application gets its connection. Each instance points
 * `CamelotApplications.StorageFolder` at a fresh temp folder and loads, so registered applications
 * and their connection files stay there until `Dispose` deletes it. `SetDataSource` and `Fill`
 * work `FConnectionSetting` as a user does, and other test classes reuse them. Further tests cover
 * opening an application, retrying after a failed connection, and showing data in `FBrowse`.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Milanix.Camelot;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql;
using Milanix.DataComponents.Sql.Connections;
using Xunit;

namespace Camelot.Tests
{
	public class DataSourceTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "camelot-" + Guid.NewGuid().ToString("N")) + "/";

		public DataSourceTests()
		{
			Directory.CreateDirectory(this.folder);
			CamelotApplications.StorageFolder = this.folder;
			CamelotApplications.Load();
		}

		public void Dispose()
		{
			Directory.Delete(this.folder, true);
		}

		/// <summary>Sets an application's data source through FConnectionSetting, as a user does.</summary>
		public static void SetDataSource(CamelotApplication pApplication, string pDatabase)
		{
			// Applications on the PelvaFen base ask one question before the connection dialog,
			// answered No.
			if (pApplication.ApplicationBase == CamelotApplications.PelvaFenApplicationBase)
				UI.Answer(DialogResult.No);
			// `Fill` must be registered before the edit call, which opens the dialog and returns
			// true after saving.
			UI.When<FConnectionSetting>(f => Fill(f, pDatabase));
			Assert.True(CamelotApplications.EditApplicationDataSource(pApplication.Id));
		}

		/// <summary>Fills the connection dialog for a stand-in database, tests it and saves it.</summary>
		public static void Fill(FConnectionSetting f, string pDatabase)
		{
			UI.Type(f, "friendlyName", "Stand-in");
			UI.Type(f, "dataSource", Stand.Setting(pDatabase).DataSource);
			UI.Type(f, "userID", "camelot");
			UI.Type(f, "password", "tajne");
			UI.Type(f, "confirm", "tajne");
			CComboBox databases = UI.Find<CComboBox>(f, "initialCatalog");
			// Dropping the list down and back fills it with the server's databases, which must
			// include the requested one.
			databases.DroppedDown = true;
			databases.DroppedDown = false;
			Assert.Contains(pDatabase, databases.Items.Cast<string>());
			UI.Type(f, "initialCatalog", pDatabase);
			// The connection string shown in the dialog must not contain the password.
			Assert.DoesNotContain("tajne", UI.Find<CTextBox>(f, "connectionString").Text);
			// Save is enabled only after a successful test.
			UI.Find<CButton>(f, "test").PerformClick();
			Assert.True(UI.Find<CButton>(f, "save").Enabled);
			UI.Find<CButton>(f, "save").PerformClick();
		}

		[Fact]
		public void DataSourceEditTestsAndWritesDSConnection()
		{
			CamelotApplication app = ApplicationsTests.Register("Biuro", CamelotApplications.PelvaFenApplicationBase);

			SetDataSource(app, "camelot");

			Assert.True(ConnectionSetting.FromXml(out ConnectionSetting saved, app.DSConnectionConfigStorageFile));
			Assert.Equal("camelot", saved.InitialCatalog);
			// The password is read back from the stored file as typed; setting `Encrypt` adds
			// "Encrypt=True" to the built string.
			Assert.Equal("tajne", saved.Password);
			saved.Encrypt = true;
			Assert.Contains("Encrypt=True", saved.ConnectionString);
		}

		[Fact]
		public void OpeningApplicationMakesItsConnectionTheDefault()
		{
			CamelotApplication app = ApplicationsTests.Register("Kadry", CamelotApplications.RCPApplicationBase);
			ConnectionSetting setting = Stand.Setting("camelot");
			setting.UserID = "kadry";
			// Written directly rather than through the dialog, with user "kadry" so the opened
			// application's connection string is recognisable afterwards.
			Assert.True(setting.ToXml(app.DSConnectionConfigStorageFile));

			using (FMain main = new FMain())
			{
				main.Show();
				main.OpenApplication(app);
				Assert.Equal("Camelot - Kadry", main.Text);
			}

			// After opening, the default connection string is the application's, and a new
			// `DataMainpulator` runs a query on it.
			Assert.Equal(setting.ConnectionString, DataComponentsSettings.DefaultConnectionString);
			using (DataMainpulator dm = new DataMainpulator())
				Assert.Equal(1, Convert.ToInt32(dm.ExecuteScalar("select 1")));
		}

		[Fact]
		public void FailedConnectionAsksAndRetriesUntilNo()
		{
			// The private static handler is bound through reflection and attached to the pool
			// event only inside the try, so other tests never see it.
			ConnectionFailedEventHandler prompt = (ConnectionFailedEventHandler)Delegate.CreateDelegate(typeof(ConnectionFailedEventHandler),
				typeof(CamelotEnvironment).GetMethod("OnConnectionsPoolSqlConnectionFailed", BindingFlags.NonPublic | BindingFlags.Static));
			ConnectionSetting nowhere = Stand.Setting("camelot");
			// Port 1 on the loopback address with a 2-second timeout makes the connection fail
			// quickly.
			nowhere.DataSource = "127.0.0.1,1";
			nowhere.ConnectTimeout = 2;
			int asked = 0;
			ConnectionsPool.ConnectionFailed += prompt;
			try
			{
				// Worked: the first failure prompt is answered Yes, which retries, and it
				// registers No for the second prompt; `asked` ends at 2 and the `SqlException`
				// then reaches the caller.
				UI.Answer(DialogResult.Yes, text => { asked++; Assert.StartsWith("Uwaga:", text); UI.Answer(DialogResult.No, _ => asked++); });
				Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => ConnectionsPool.Open(nowhere.ConnectionString));
			}
			finally
			{
				ConnectionsPool.ConnectionFailed -= prompt;
			}
			Assert.Equal(2, asked);
		}

		[Fact]
		public void BrowseShowsTableInGrid()
		{
			Stand.Use("camelot");
			string name = Stand.Table("ID INT NOT NULL PRIMARY KEY");
			using (DataMainpulator dm = new DataMainpulator())
				dm.ExecuteNonQuery("INSERT INTO " + name + " VALUES (1),(2),(3)");
			System.Data.DataTable table = new System.Data.DataTable();
			using (DataTableAdapter adapter = new DataTableAdapter(table, "select * from " + name))
				adapter.Fill();
			// Starts at -1, so the assertion fails if the browse window never appeared.
			int shownRows = -1;
			UI.When<FBrowse>(f =>
			{
				DataGridView grid = f.Controls.OfType<DataGridView>().Single();
				shownRows = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
				f.Close();
			});
			FBrowse.Browse(table.DefaultView);
			Assert.Equal(3, shownRows);

			// A collection that is not a list, such as a hashtable, is shown row by row as well.
			UI.When<FBrowse>(f =>
			{
				shownRows = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
				f.Close();
			});
			// A two-entry hashtable must show two rows.
			FBrowse.Browse(new System.Collections.Hashtable { { "a", 1 }, { "b", 2 } });
			Assert.Equal(2, shownRows);
		}
	}
}
