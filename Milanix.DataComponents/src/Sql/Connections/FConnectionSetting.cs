/*
 * A WinForms dialog that edits a ConnectionSetting object in place through data binding and lets
 * the user test it before saving. OnLoad binds each input to a property of the setting and wires
 * validation and change handlers. Those handlers call ValidateButtons and RefreshConnectionString,
 * which read the values the bindings have already written back. A successful Test click is the
 * only thing that enables Save, and every validation pass disables it again, so any later edit
 * needs a new test.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents.Sql.Connections;
using Milanix.DataComponents.Properties;

namespace Milanix.DataComponents.Sql.Connections
{
	/// <summary>
	/// Cancel and Save carry DialogResult Cancel and OK, so the caller reads the outcome from the
	/// dialog result and the edited values from the setting it passed in.
	/// </summary>
	public class FConnectionSetting : CForm
	{
		private CButton cancel;
		private CButton save;
		private CButton test;
		private CComboBox dataSource;
		private CCheckBox encrypt;
		private CComboBox initialCatalog;
		private CGroupBox connectionStringGB;
		private CMaskedTextBox connectTimeout;
		private CPanel authenticationPanel;
		private CPictureBox authenticationPicture;
		private CPictureBox serverPicture;
		private CTabControl tabControl0;
		private CTextBox confirm;
		private CTextBox connectionString;
		private CTextBox friendlyName;
		private CTextBox password;
		private CTextBox userID;
		private CGroupBox authenticationLine;
		private CGroupBox dataSourceSeparator;
		private CGroupBox initialCatalogLine;
		private CGroupBox optionsLine;
		private CLabel confirmLabel;
		private CLabel connectTimeoutLabel;
		private CLabel secondsLabel;
		private CLabel dataSourceHeader;
		private CLabel dataSourceLabel;
		private CLabel friendlyNameLabel;
		private CLabel initialCatalogHeader;
		private CLabel initialCatalogLabel;
		private CLabel optionsHeader;
		private CLabel passwordLabel;
		private CLabel authenticationHeader;
		private CLabel userIDLabel;
		private CRadioButton integratedSecurity;
		private CRadioButton sqlUserSecurity;
		private System.Windows.Forms.TabPage advancedTab;
		private System.Windows.Forms.TabPage generalTab;
		#region Private Members
		/// <summary>
		/// Stays null only with the parameterless constructor, in which case OnLoad closes the form
		/// at runtime.
		/// </summary>
		private ConnectionSetting connectionSetting = null;
		/// <summary>
		/// Only Edit changes behaviour: it fills the unbound confirm box with the stored password.
		/// </summary>
		private EditActions editAction = EditActions.None;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Constructors
		public FConnectionSetting()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The setting and the action are stored before InitializeComponent runs, and a null
		/// setting is rejected here rather than at load time.
		/// </summary>
		public FConnectionSetting(ref ConnectionSetting pConnectionSetting, EditActions pEditAction)
		{
			if (pConnectionSetting == null) throw new ArgumentNullException("pConnectionSetting", "Błędny parametr konstruktora.");
			this.connectionSetting = pConnectionSetting;
			this.editAction = pEditAction;
			this.InitializeComponent();
		}
		#endregion

		#region Event Handlers
		#region Control Events
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Returning in design mode keeps the bindings and handlers below from touching a
			// setting that the designer never supplies.
			if (this.DesignMode)
				return;
			if (this.connectionSetting == null)
			{
				this.Close();
				return;
			}

			this.serverPicture.Image = Resources.DB;
			this.authenticationPicture.Image = Resources.Users;

			this.friendlyName.SetTip("Informacja:", "Wpisz łatwą do zapamiętania nazwę, która ułatwi Tobie rozpoznanie tego\r\npołączenia spośród wielu innych dostęnych połączeń.", ToolTipIcon.Info);

			// With the mask of three digits, the timeout box accepts whole numbers from 0 to 999
			// seconds, parsed as int.
			this.connectTimeout.ValidatingType = typeof(int);
			// These bindings use the default update mode, so values reach the setting when the
			// control validates. That is why most handlers below hang on Validated: by then the
			// setting already holds the new value.
			this.connectTimeout.DataBindings.Add("Text", this.connectionSetting, "ConnectTimeout");
			this.dataSource.DataBindings.Add("Text", this.connectionSetting, "DataSource");
			this.encrypt.DataBindings.Add("Checked", this.connectionSetting, "Encrypt");
			this.friendlyName.DataBindings.Add("Text", this.connectionSetting, "FriendlyName");
			this.initialCatalog.DataBindings.Add("Text", this.connectionSetting, "InitialCatalog");
			this.integratedSecurity.DataBindings.Add("Checked", this.connectionSetting, "IntegratedSecurity");
			this.password.DataBindings.Add("Text", this.connectionSetting, "Password");
			this.userID.DataBindings.Add("Text", this.connectionSetting, "UserID");
			// The confirm box is not bound, so without this prefill an edited SQL login would fail
			// the password match until the user retyped it.
			if (this.editAction == EditActions.Edit)
				this.confirm.Text = this.connectionSetting.Password;
			this.connectTimeout.Validated += (sender, args) => this.RefreshConnectionString();
			this.dataSource.Validated += (sender, args) =>
			{
				this.ValidateButtons();
				this.RefreshConnectionString();
			};
			this.encrypt.CheckedChanged += (sender, args) =>
			{
				// CheckedChanged fires before validation would push the value, so it is written
				// now for the connection string refresh to see it.
				this.encrypt.DataBindings[0].WriteValue();
				this.RefreshConnectionString();
			};
			this.friendlyName.Validated += (sender, args) =>
			{
				this.ValidateButtons();
				this.RefreshConnectionString();
			};
			this.initialCatalog.Validated += (sender, args) =>
			{
				this.ValidateButtons();
				this.RefreshConnectionString();
			};
			// Only integratedSecurity is bound. Checking sqlUserSecurity unchecks it, so this
			// handler covers both choices. The value is written first because the calls below read
			// it from the setting.
			this.integratedSecurity.CheckedChanged += (sender, args) =>
			{
				this.integratedSecurity.DataBindings[0].WriteValue();
				this.ValidateButtons();
				this.ValidateUserPanel();
				this.RefreshConnectionString();
			};
			this.password.Validated += (sender, args) => this.RefreshConnectionString();
			this.userID.Validated += (sender, args) =>
			{
				this.ValidateButtons();
				this.RefreshConnectionString();
			};
			this.confirm.Validated += (sender, args) => this.ValidateButtons();

			// Servers are enumerated synchronously on the UI thread, so the form blocks under a
			// wait cursor. The trimmed ServerName of each returned row becomes an item.
			this.dataSource.DropDown += (sender, args) =>
			{
				this.ActiveControl = this.dataSource;
				this.Cursor = Cursors.WaitCursor;
				this.dataSource.BeginUpdate();
				this.dataSource.Items.Clear();
				DataTable dataSources = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
				if (dataSources != null)
				{
					foreach (DataRow dataSourcesRow in dataSources.Rows)
					{
						this.dataSource.Items.Add(dataSourcesRow["ServerName"].ToString().Trim());
					}
				}
				this.dataSource.EndUpdate();
				this.Cursor = Cursors.Default;
			};
			this.initialCatalog.DropDown += (sender, args) =>
			{
				this.ActiveControl = this.initialCatalog;
				this.Cursor = Cursors.WaitCursor;
				this.initialCatalog.BeginUpdate();
				this.initialCatalog.Items.Clear();
				// The database list is read with the setting's current connection string, so
				// server and credentials must already be committed. A null result leaves the list
				// empty.
				Collection<string> databases = Common.EnumerateServerDatabases(this.connectionSetting.ConnectionString);
				if (databases != null)
				{
					foreach (string databasesRow in databases)
					{
						this.initialCatalog.Items.Add(databasesRow);
					}
				}
				this.initialCatalog.EndUpdate();
				this.Cursor = Cursors.Default;
			};
			// Switching tabs rebuilds the read-only preview from the setting.
			this.tabControl0.Selecting += (sender, args) =>
			{
				this.connectionString.Text = this.connectionSetting.GetConnectionString(true);
			};
			this.test.Click += this.OnTestClick;

			this.ValidateButtons();
			this.ValidateUserPanel();
		}
		#endregion
		#region Custom Events
		/// <summary>
		/// Opens a real connection from the current setting, then closes and disposes it. On
		/// failure it records two messages on the exception, passes it to ExceptionHandler and
		/// warns the user. Either way the cursor is restored afterwards.
		/// </summary>
		private void OnTestClick(Object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				SqlConnection sqlConnection = ConnectionsPool.Open(this.connectionSetting.ConnectionString);
				sqlConnection.Close();
				sqlConnection.Dispose();
				this.save.Enabled = true;
			}
			catch (Exception ex)
			{
				this.save.Enabled = false;
				// Fresh Guid keys keep each entry unique, since Data.Add throws on a key that is
				// already present.
				ex.Data.Add(Guid.NewGuid(), "Test połączenia ze źródłem danych zakończony porażką.");
				ex.Data.Add(Guid.NewGuid(), this.connectionSetting.GetConnectionString(true));
				ExceptionHandler.Handle(ex, true);
				MessageBox.Show(this, "Test połączenia zakończony porażką.\r\nSprawdź podane parametry połaczenia.\r\nZajrzyj do dziennika zdarzeń aby dowiedzieć się więcej.",
					"Uwaga:", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The refresh also revalidates, which disables Save, so a changed connection string always
		/// needs a new test.
		/// </summary>
		private void RefreshConnectionString()
		{
			this.connectionString.Text = this.connectionSetting.GetConnectionString(true);
			this.ValidateButtons();
		}

		/// <summary>
		/// Checks the setting's values, not the control text, and sets or clears an error mark on
		/// each field. For example, with integrated security on and a name, server and database
		/// filled in, Test becomes enabled and the user and confirm errors are cleared.
		/// </summary>
		private void ValidateButtons()
		{
			Boolean enableSave = true;
			if (String.IsNullOrEmpty(this.connectionSetting.FriendlyName))
			{
				this.friendlyName.SetError("<< Przyjazna nazwa połączenia musi być określona.");
				enableSave = false;
			}
			else
				this.friendlyName.SetError(null);
			if (String.IsNullOrEmpty(this.connectionSetting.DataSource))
			{
				this.dataSource.SetError("<< Serwer musi być określony.");
				enableSave = false;
			}
			else
				this.dataSource.SetError(null);
			if (String.IsNullOrEmpty(this.connectionSetting.InitialCatalog))
			{
				this.initialCatalog.SetError("<< Baza danych musi zostać wskazana.");
				enableSave = false;
			}
			else
				this.initialCatalog.SetError(null);
			if (!this.connectionSetting.IntegratedSecurity)
			{
				if (String.IsNullOrEmpty(this.connectionSetting.UserID))
				{
					this.userID.SetError("<< Określ użytkownika serwera.");
					enableSave = false;
				}
				else
					this.userID.SetError(null);
				// The match is exact and case-sensitive. Only the confirm text is trimmed, and the
				// stored password is not.
				if (this.connectionSetting.Password != this.confirm.Text.Trim())
				{
					this.confirm.SetError("<< Potwierdzenie nie zgadza się z podanym hasłem.");
					enableSave = false;
				}
				else
					this.confirm.SetError(null);
			}
			else
			{
				this.userID.SetError(null);
				this.confirm.SetError(null);
			}
			// Save is switched off on every pass; OnTestClick is the only place that turns it back
			// on.
			this.save.Enabled = false;
			this.test.Enabled = enableSave;
		}

		/// <summary>
		/// With integrated security on, the user and password are blanked and written straight into
		/// the setting so the connection string drops them. Switching back to a SQL login leaves
		/// them empty for the user to fill in.
		/// </summary>
		private void ValidateUserPanel()
		{
			if (this.connectionSetting.IntegratedSecurity)
			{
				this.authenticationPanel.Enabled = false;
				this.userID.Text = String.Empty;
				this.userID.DataBindings[0].WriteValue();
				this.password.Text = String.Empty;
				this.password.DataBindings[0].WriteValue();
				this.confirm.Text = String.Empty;
			}
			else
				this.authenticationPanel.Enabled = true;
		}
		#endregion
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing)
		{
			// components holds designer-created components, and it is null when none were added.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancel = new CButton();
			this.save = new CButton();
			this.test = new CButton();
			this.tabControl0 = new CTabControl();
			this.generalTab = new System.Windows.Forms.TabPage();
			this.secondsLabel = new CLabel();
			this.initialCatalog = new CComboBox();
			this.dataSource = new CComboBox();
			this.serverPicture = new CPictureBox();
			this.authenticationPicture = new CPictureBox();
			this.connectTimeoutLabel = new CLabel();
			this.connectTimeout = new CMaskedTextBox();
			this.optionsLine = new CGroupBox();
			this.optionsHeader = new CLabel();
			this.initialCatalogLine = new CGroupBox();
			this.initialCatalogHeader = new CLabel();
			this.authenticationLine = new CGroupBox();
			this.authenticationHeader = new CLabel();
			this.dataSourceSeparator = new CGroupBox();
			this.dataSourceHeader = new CLabel();
			this.authenticationPanel = new CPanel();
			this.confirmLabel = new CLabel();
			this.confirm = new CTextBox();
			this.userID = new CTextBox();
			this.userIDLabel = new CLabel();
			this.passwordLabel = new CLabel();
			this.password = new CTextBox();
			this.sqlUserSecurity = new CRadioButton();
			this.integratedSecurity = new CRadioButton();
			this.initialCatalogLabel = new CLabel();
			this.friendlyNameLabel = new CLabel();
			this.friendlyName = new CTextBox();
			this.dataSourceLabel = new CLabel();
			this.advancedTab = new System.Windows.Forms.TabPage();
			this.encrypt = new CCheckBox();
			this.connectionStringGB = new CGroupBox();
			this.connectionString = new CTextBox();
			this.tabControl0.SuspendLayout();
			this.generalTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.serverPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authenticationPicture)).BeginInit();
			this.authenticationPanel.SuspendLayout();
			this.advancedTab.SuspendLayout();
			this.connectionStringGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(407, 420);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 3;
			this.cancel.Text = "Anuluj";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// save
			// 
			this.save.DialogResult = DialogResult.OK;
			this.save.Enabled = false;
			this.save.Location = new System.Drawing.Point(326, 420);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(75, 23);
			this.save.TabIndex = 2;
			this.save.Text = "Zapisz";
			this.save.UseVisualStyleBackColor = true;
			// 
			// test
			// 
			this.test.Enabled = false;
			this.test.Location = new System.Drawing.Point(12, 420);
			this.test.Name = "test";
			this.test.Size = new System.Drawing.Size(75, 23);
			this.test.TabIndex = 1;
			this.test.Text = "Testuj";
			this.test.UseVisualStyleBackColor = true;
			// 
			// tabControl0
			// 
			this.tabControl0.Controls.Add(this.generalTab);
			this.tabControl0.Controls.Add(this.advancedTab);
			this.tabControl0.Location = new System.Drawing.Point(12, 12);
			this.tabControl0.Name = "tabControl0";
			this.tabControl0.SelectedIndex = 0;
			this.tabControl0.Size = new System.Drawing.Size(470, 402);
			this.tabControl0.TabIndex = 0;
			// 
			// generalTab
			// 
			this.generalTab.Controls.Add(this.secondsLabel);
			this.generalTab.Controls.Add(this.initialCatalog);
			this.generalTab.Controls.Add(this.dataSource);
			this.generalTab.Controls.Add(this.serverPicture);
			this.generalTab.Controls.Add(this.authenticationPicture);
			this.generalTab.Controls.Add(this.connectTimeoutLabel);
			this.generalTab.Controls.Add(this.connectTimeout);
			this.generalTab.Controls.Add(this.optionsLine);
			this.generalTab.Controls.Add(this.optionsHeader);
			this.generalTab.Controls.Add(this.initialCatalogLine);
			this.generalTab.Controls.Add(this.initialCatalogHeader);
			this.generalTab.Controls.Add(this.authenticationLine);
			this.generalTab.Controls.Add(this.authenticationHeader);
			this.generalTab.Controls.Add(this.dataSourceSeparator);
			this.generalTab.Controls.Add(this.dataSourceHeader);
			this.generalTab.Controls.Add(this.authenticationPanel);
			this.generalTab.Controls.Add(this.sqlUserSecurity);
			this.generalTab.Controls.Add(this.integratedSecurity);
			this.generalTab.Controls.Add(this.initialCatalogLabel);
			this.generalTab.Controls.Add(this.friendlyNameLabel);
			this.generalTab.Controls.Add(this.friendlyName);
			this.generalTab.Controls.Add(this.dataSourceLabel);
			this.generalTab.Location = new System.Drawing.Point(4, 22);
			this.generalTab.Name = "generalTab";
			this.generalTab.Padding = new System.Windows.Forms.Padding(3);
			this.generalTab.Size = new System.Drawing.Size(462, 376);
			this.generalTab.TabIndex = 0;
			this.generalTab.Text = "Ogólne";
			this.generalTab.UseVisualStyleBackColor = true;
			// 
			// secondsLabel
			// 
			this.secondsLabel.Location = new System.Drawing.Point(227, 348);
			this.secondsLabel.Name = "secondsLabel";
			this.secondsLabel.Size = new System.Drawing.Size(42, 13);
			this.secondsLabel.TabIndex = 21;
			this.secondsLabel.Text = "sekund";
			// 
			// initialCatalog
			// 
			this.initialCatalog.DropDownStyle = ComboBoxStyle.DropDown;
			this.initialCatalog.FormattingEnabled = true;
			this.initialCatalog.Location = new System.Drawing.Point(178, 289);
			this.initialCatalog.Name = "initialCatalog";
			this.initialCatalog.Size = new System.Drawing.Size(153, 21);
			this.initialCatalog.TabIndex = 14;
			// 
			// dataSource
			// 
			this.dataSource.DropDownStyle = ComboBoxStyle.DropDown;
			this.dataSource.FormattingEnabled = true;
			this.dataSource.Location = new System.Drawing.Point(79, 63);
			this.dataSource.MaxDropDownItems = 25;
			this.dataSource.Name = "dataSource";
			this.dataSource.Size = new System.Drawing.Size(252, 21);
			this.dataSource.TabIndex = 5;
			// 
			// serverPicture
			// 
			this.serverPicture.Location = new System.Drawing.Point(405, 52);
			this.serverPicture.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.serverPicture.Name = "serverPicture";
			this.serverPicture.Size = new System.Drawing.Size(48, 48);
			this.serverPicture.TabIndex = 20;
			this.serverPicture.TabStop = false;
			// 
			// authenticationPicture
			// 
			this.authenticationPicture.Location = new System.Drawing.Point(405, 165);
			this.authenticationPicture.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.authenticationPicture.Name = "authenticationPicture";
			this.authenticationPicture.Size = new System.Drawing.Size(48, 48);
			this.authenticationPicture.TabIndex = 19;
			this.authenticationPicture.TabStop = false;
			// 
			// connectTimeoutLabel
			// 
			this.connectTimeoutLabel.Location = new System.Drawing.Point(6, 348);
			this.connectTimeoutLabel.Name = "connectTimeoutLabel";
			this.connectTimeoutLabel.Size = new System.Drawing.Size(133, 13);
			this.connectTimeoutLabel.TabIndex = 17;
			this.connectTimeoutLabel.Text = "Limit czasu na połączenie:";
			// 
			// connectTimeout
			// 
			this.connectTimeout.Location = new System.Drawing.Point(178, 345);
			this.connectTimeout.Mask = "000";
			this.connectTimeout.Name = "connectTimeout";
			this.connectTimeout.Size = new System.Drawing.Size(43, 20);
			this.connectTimeout.TabIndex = 18;
			// 
			// optionsLine
			// 
			this.optionsLine.Location = new System.Drawing.Point(37, 329);
			this.optionsLine.Margin = new System.Windows.Forms.Padding(0);
			this.optionsLine.Name = "optionsLine";
			this.optionsLine.Padding = new System.Windows.Forms.Padding(0);
			this.optionsLine.Size = new System.Drawing.Size(422, 2);
			this.optionsLine.TabIndex = 16;
			this.optionsLine.TabStop = false;
			// 
			// optionsHeader
			// 
			this.optionsHeader.Location = new System.Drawing.Point(6, 322);
			this.optionsHeader.Name = "optionsHeader";
			this.optionsHeader.Size = new System.Drawing.Size(28, 13);
			this.optionsHeader.TabIndex = 15;
			this.optionsHeader.Text = "Inne";
			// 
			// initialCatalogLine
			// 
			this.initialCatalogLine.Location = new System.Drawing.Point(78, 273);
			this.initialCatalogLine.Margin = new System.Windows.Forms.Padding(0);
			this.initialCatalogLine.Name = "initialCatalogLine";
			this.initialCatalogLine.Padding = new System.Windows.Forms.Padding(0);
			this.initialCatalogLine.Size = new System.Drawing.Size(381, 2);
			this.initialCatalogLine.TabIndex = 12;
			this.initialCatalogLine.TabStop = false;
			// 
			// initialCatalogHeader
			// 
			this.initialCatalogHeader.Location = new System.Drawing.Point(6, 266);
			this.initialCatalogHeader.Name = "initialCatalogHeader";
			this.initialCatalogHeader.Size = new System.Drawing.Size(69, 13);
			this.initialCatalogHeader.TabIndex = 11;
			this.initialCatalogHeader.Text = "Baza danych";
			// 
			// authenticationLine
			// 
			this.authenticationLine.Location = new System.Drawing.Point(140, 103);
			this.authenticationLine.Margin = new System.Windows.Forms.Padding(0);
			this.authenticationLine.Name = "authenticationLine";
			this.authenticationLine.Padding = new System.Windows.Forms.Padding(0);
			this.authenticationLine.Size = new System.Drawing.Size(319, 2);
			this.authenticationLine.TabIndex = 7;
			this.authenticationLine.TabStop = false;
			// 
			// authenticationHeader
			// 
			this.authenticationHeader.Location = new System.Drawing.Point(6, 96);
			this.authenticationHeader.Name = "authenticationHeader";
			this.authenticationHeader.Size = new System.Drawing.Size(131, 13);
			this.authenticationHeader.TabIndex = 6;
			this.authenticationHeader.Text = "Aurentykacja użytkownika";
			// 
			// dataSourceSeparator
			// 
			this.dataSourceSeparator.Location = new System.Drawing.Point(49, 47);
			this.dataSourceSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.dataSourceSeparator.Name = "dataSourceSeparator";
			this.dataSourceSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.dataSourceSeparator.Size = new System.Drawing.Size(410, 2);
			this.dataSourceSeparator.TabIndex = 3;
			this.dataSourceSeparator.TabStop = false;
			// 
			// dataSourceHeader
			// 
			this.dataSourceHeader.Location = new System.Drawing.Point(6, 40);
			this.dataSourceHeader.Name = "dataSourceHeader";
			this.dataSourceHeader.Size = new System.Drawing.Size(40, 13);
			this.dataSourceHeader.TabIndex = 2;
			this.dataSourceHeader.Text = "Serwer";
			// 
			// authenticationPanel
			// 
			this.authenticationPanel.Controls.Add(this.confirmLabel);
			this.authenticationPanel.Controls.Add(this.confirm);
			this.authenticationPanel.Controls.Add(this.userID);
			this.authenticationPanel.Controls.Add(this.userIDLabel);
			this.authenticationPanel.Controls.Add(this.passwordLabel);
			this.authenticationPanel.Controls.Add(this.password);
			this.authenticationPanel.Location = new System.Drawing.Point(19, 165);
			this.authenticationPanel.Name = "authenticationPanel";
			this.authenticationPanel.Size = new System.Drawing.Size(312, 84);
			this.authenticationPanel.TabIndex = 10;
			// 
			// confirmLabel
			// 
			this.confirmLabel.Location = new System.Drawing.Point(6, 61);
			this.confirmLabel.Name = "confirmLabel";
			this.confirmLabel.Size = new System.Drawing.Size(76, 13);
			this.confirmLabel.TabIndex = 4;
			this.confirmLabel.Text = "Potwierdzenie:";
			// 
			// confirm
			// 
			this.confirm.Location = new System.Drawing.Point(88, 58);
			this.confirm.Name = "confirm";
			this.confirm.PasswordChar = '*';
			this.confirm.Size = new System.Drawing.Size(171, 20);
			this.confirm.TabIndex = 5;
			// 
			// userID
			// 
			this.userID.Location = new System.Drawing.Point(88, 6);
			this.userID.Name = "userID";
			this.userID.Size = new System.Drawing.Size(171, 20);
			this.userID.TabIndex = 1;
			// 
			// userIDLabel
			// 
			this.userIDLabel.Location = new System.Drawing.Point(6, 9);
			this.userIDLabel.Name = "userIDLabel";
			this.userIDLabel.Size = new System.Drawing.Size(65, 13);
			this.userIDLabel.TabIndex = 0;
			this.userIDLabel.Text = "Użytkownik:";
			// 
			// passwordLabel
			// 
			this.passwordLabel.Location = new System.Drawing.Point(6, 35);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(39, 13);
			this.passwordLabel.TabIndex = 2;
			this.passwordLabel.Text = "Hasło:";
			// 
			// password
			// 
			this.password.Location = new System.Drawing.Point(88, 32);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(171, 20);
			this.password.TabIndex = 3;
			// 
			// sqlUserSecurity
			// 
			this.sqlUserSecurity.Checked = true;
			this.sqlUserSecurity.Location = new System.Drawing.Point(9, 142);
			this.sqlUserSecurity.Name = "sqlUserSecurity";
			this.sqlUserSecurity.Size = new System.Drawing.Size(178, 17);
			this.sqlUserSecurity.TabIndex = 9;
			this.sqlUserSecurity.TabStop = true;
			this.sqlUserSecurity.Text = "Logowanie na użytkownika SQL";
			this.sqlUserSecurity.UseVisualStyleBackColor = true;
			// 
			// integratedSecurity
			// 
			this.integratedSecurity.Location = new System.Drawing.Point(9, 119);
			this.integratedSecurity.Name = "integratedSecurity";
			this.integratedSecurity.Size = new System.Drawing.Size(141, 17);
			this.integratedSecurity.TabIndex = 8;
			this.integratedSecurity.Text = "Zintegrowane logowanie";
			this.integratedSecurity.UseVisualStyleBackColor = true;
			// 
			// initialCatalogLabel
			// 
			this.initialCatalogLabel.Location = new System.Drawing.Point(6, 292);
			this.initialCatalogLabel.Name = "initialCatalogLabel";
			this.initialCatalogLabel.Size = new System.Drawing.Size(166, 13);
			this.initialCatalogLabel.TabIndex = 13;
			this.initialCatalogLabel.Text = "Nazwa bazy danych na serwerze:";
			// 
			// friendlyNameLabel
			// 
			this.friendlyNameLabel.Location = new System.Drawing.Point(6, 9);
			this.friendlyNameLabel.Name = "friendlyNameLabel";
			this.friendlyNameLabel.Size = new System.Drawing.Size(145, 13);
			this.friendlyNameLabel.TabIndex = 0;
			this.friendlyNameLabel.Text = "Przyjazna nazwa połączenia:";
			// 
			// friendlyName
			// 
			this.friendlyName.Location = new System.Drawing.Point(157, 6);
			this.friendlyName.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.friendlyName.Name = "friendlyName";
			this.friendlyName.Size = new System.Drawing.Size(266, 20);
			this.friendlyName.TabIndex = 1;
			// 
			// dataSourceLabel
			// 
			this.dataSourceLabel.Location = new System.Drawing.Point(6, 66);
			this.dataSourceLabel.Name = "dataSourceLabel";
			this.dataSourceLabel.Size = new System.Drawing.Size(67, 13);
			this.dataSourceLabel.TabIndex = 4;
			this.dataSourceLabel.Text = "Serwer SQL:";
			// 
			// advancedTab
			// 
			this.advancedTab.Controls.Add(this.encrypt);
			this.advancedTab.Controls.Add(this.connectionStringGB);
			this.advancedTab.Location = new System.Drawing.Point(4, 22);
			this.advancedTab.Name = "advancedTab";
			this.advancedTab.Size = new System.Drawing.Size(462, 376);
			this.advancedTab.TabIndex = 1;
			this.advancedTab.Text = "Zaawansowane";
			this.advancedTab.UseVisualStyleBackColor = true;
			// 
			// encrypt
			// 
			this.encrypt.AutoSize = false;
			this.encrypt.Dock = DockStyle.Top;
			this.encrypt.Location = new System.Drawing.Point(0, 0);
			this.encrypt.Name = "encrypt";
			this.encrypt.Padding = new System.Windows.Forms.Padding(6);
			this.encrypt.Size = new System.Drawing.Size(462, 43);
			this.encrypt.TabIndex = 0;
			this.encrypt.Text = "Szyfruj dane przesyłane pomiędzy klientem a końcówką przy pomocy SSL, jeśli serwer ma zainstalowany certyfikat.";
			this.encrypt.UseVisualStyleBackColor = true;
			// 
			// connectionStringGB
			// 
			this.connectionStringGB.Controls.Add(this.connectionString);
			this.connectionStringGB.Dock = DockStyle.Bottom;
			this.connectionStringGB.Location = new System.Drawing.Point(0, 288);
			this.connectionStringGB.Name = "connectionStringGB";
			this.connectionStringGB.Padding = new System.Windows.Forms.Padding(6);
			this.connectionStringGB.Size = new System.Drawing.Size(462, 88);
			this.connectionStringGB.TabIndex = 1;
			this.connectionStringGB.TabStop = false;
			this.connectionStringGB.Text = "Wynikowy string połączenia ze źródłem danych";
			// 
			// connectionString
			// 
			this.connectionString.Dock = DockStyle.Fill;
			this.connectionString.Location = new System.Drawing.Point(6, 19);
			this.connectionString.Multiline = true;
			this.connectionString.Name = "connectionString";
			this.connectionString.Size = new System.Drawing.Size(450, 63);
			this.connectionString.TabIndex = 0;
			this.connectionString.TabStop = false;
			// 
			// FConnectionSetting
			// 
			this.AcceptButton = this.save;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(494, 454);
			this.Controls.Add(this.tabControl0);
			this.Controls.Add(this.test);
			this.Controls.Add(this.save);
			this.Controls.Add(this.cancel);
			this.Name = "FConnectionSetting";
			this.Text = "Konfiguracja połączenia ze źródłem danych.";
			this.tabControl0.ResumeLayout(false);
			this.generalTab.ResumeLayout(false);
			this.generalTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.serverPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authenticationPicture)).EndInit();
			this.authenticationPanel.ResumeLayout(false);
			this.authenticationPanel.PerformLayout();
			this.advancedTab.ResumeLayout(false);
			this.connectionStringGB.ResumeLayout(false);
			this.connectionStringGB.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
