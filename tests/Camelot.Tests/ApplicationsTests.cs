/*
 * Tests the registry of applications against a fresh temporary folder per test: the constructor
 * points CamelotApplications at it and loads it, and the tests register, modify and delete
 * applications through the FCamelotApplication dialog, then reload and check the saved list, the
 * created or removed folders and configuration validation. The dialog's handler is set up with
 * UI.When before the Add or Modify call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milanix.Camelot;
using Milanix.CommonComponents.Forms;
using Xunit;

namespace Camelot.Tests
{
	public class ApplicationsTests : IDisposable
	{
		/// <summary>
		/// The trailing slash is needed because the tests form paths by plain string concatenation,
		/// as in this.folder + "a/".
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "camelot-" + Guid.NewGuid().ToString("N")) + "/";

		public ApplicationsTests()
		{
			Directory.CreateDirectory(this.folder);
			// Load comes after the folder is set, so the registry is read from this empty folder.
			CamelotApplications.StorageFolder = this.folder;
			CamelotApplications.Load();
		}

		public void Dispose()
		{
			Directory.Delete(this.folder, true);
		}

		/// <summary>Registers an application through its dialog, as a user fills it.</summary>
		public static CamelotApplication Register(string pName, Guid pType)
		{
			UI.When<FCamelotApplication>(f =>
			{
				CComboBox type = UI.Find<CComboBox>(f, "applicationBase");
				type.SelectedItem = CamelotApplications.AvaliableApplications.Single(a => a.Id == pType);
				UI.Type(f, "friendlyName", pName);
				UI.Find<CButton>(f, "save").PerformClick();
			});
			// Register takes the new application as the last one in RegisteredApplications after
			// Add.
			CamelotApplications.Add();
			return CamelotApplications.RegisteredApplications.Last();
		}

		[Fact]
		public void AddWritesListAndCreatesFolders()
		{
			CamelotApplication app = Register("Biuro", CamelotApplications.PelvaFenApplicationBase);

			Assert.Equal("Biuro", app.FriendlyName);
			Assert.True(Directory.Exists(app.RootFolder));
			Assert.True(Directory.Exists(app.UsersDataFolder));
			Assert.Contains("Biuro", File.ReadAllText(this.folder + "AapplicationsCollection.xml"));
		}

		[Fact]
		public void ModifyChangesNameAndLoadReadsItBack()
		{
			CamelotApplication app = Register("Biuro", CamelotApplications.RCPApplicationBase);
			UI.When<FCamelotApplication>(f =>
			{
				// Changing the base of an application that is already registered is expected to be
				// impossible: the combo box is disabled.
				Assert.False(UI.Find<CComboBox>(f, "applicationBase").Enabled);
				UI.Type(f, "friendlyName", "Kadry");
				UI.Find<CButton>(f, "save").PerformClick();
			});
			CamelotApplications.Modify(app.Id);

			CamelotApplications.Load();
			CamelotApplication loaded = CamelotApplications.FindRegisteredApplication(app.Id);
			Assert.Equal("Kadry", loaded.FriendlyName);
			Assert.Equal(CamelotApplications.RCPApplicationBase, loaded.ApplicationBase);
		}

		[Fact]
		public void DeleteRemovesApplicationAndFolders()
		{
			CamelotApplication app = Register("Biuro", CamelotApplications.PelvaFenApplicationBase);

			CamelotApplications.Delete(app.Id, true);

			Assert.False(Directory.Exists(app.RootFolder));
			CamelotApplications.Load();
			Assert.Null(CamelotApplications.FindRegisteredApplication(app.Id));
		}

		[Fact]
		public void UnknownTypeOrEmptyFoldersFailValidation()
		{
			CamelotApplication unknown = new CamelotApplication { ApplicationBase = Guid.NewGuid(), RootFolder = this.folder + "a/", UsersDataFolder = this.folder + "a/u/" };
			CamelotApplication noFolders = new CamelotApplication { ApplicationBase = CamelotApplications.RCPApplicationBase };
			CamelotApplications.RegisteredApplications.Add(unknown);
			CamelotApplications.RegisteredApplications.Add(noFolders);

			Assert.False(CamelotApplications.ValidateApplicationConfiguration(unknown.Id));
			// A failed validation must not have created the application's root folder.
			Assert.False(Directory.Exists(unknown.RootFolder));
			Assert.False(CamelotApplications.ValidateApplicationConfiguration(noFolders.Id));
			Assert.False(CamelotApplications.ValidateApplicationConfiguration(Guid.NewGuid()));
		}
	}
}
