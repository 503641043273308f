/*
 * Edits one CamelotApplication supplied by the caller, in place, so Save and Cancel only set the
 * dialog result. OnLoad fills the type list from CamelotApplications.AvaliableApplications, binds
 * the name and folder text boxes to the object's properties and wires the handlers. Each edit
 * reaches the object through a binding or the type-list handler, then ValidateSave checks the
 * required values again and enables Save only when all of them are present.
 */
using System;
using System.Windows.Forms;

using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;

namespace Milanix.Camelot
{
	public class FCamelotApplication : Milanix.CommonComponents.Forms.CForm
	{
		//--------------------------------------------------------------------------------#
		private CamelotApplication application		= null;
		/// <summary>
		/// The parameterless constructor leaves this at View and application at null, so OnLoad
		/// closes the form at once.
		/// </summary>
		private EditActions editAction				= EditActions.View;
		private System.ComponentModel.IContainer components = null;
		//--------------------------------------------------------------------------------#
		private Milanix.CommonComponents.Forms.CLabel rootFolderLabel;
		private Milanix.CommonComponents.Forms.CTextBox rootFolder;
		private Milanix.CommonComponents.Forms.CLabel friendlyNameLabel;
		private Milanix.CommonComponents.Forms.CTextBox friendlyName;
		private Milanix.CommonComponents.Forms.CLabel applicationBaseLabel;
		private Milanix.CommonComponents.Forms.CComboBox applicationBase;
		private Milanix.CommonComponents.Forms.CLabel idLabel;
		private Milanix.CommonComponents.Forms.CTextBox id;
		private Milanix.CommonComponents.Forms.CButton cancel;
		private Milanix.CommonComponents.Forms.CButton save;
		private Milanix.CommonComponents.Forms.CLabel usersDataFolderLabel;
		private Milanix.CommonComponents.Forms.CTextBox usersDataFolder;
		private Milanix.CommonComponents.Forms.CButton openRootFolder;
		private Milanix.CommonComponents.Forms.CButton openUsersDataFolder;
		private Milanix.CommonComponents.Forms.CButton openKsefDataFolder;
		private Milanix.CommonComponents.Forms.CTextBox ksefDataFolder;
		private Milanix.CommonComponents.Forms.CLabel ksefDataFolderLabel;
		//--------------------------------------------------------------------------------#
		public FCamelotApplication() : base()
		{	InitializeComponent();	}
		//--------------------------------------------------------------------------------#
		public FCamelotApplication(ref CamelotApplication pApplication, Milanix.CommonComponents.EditActions pEditAction) : base()
		{
			if (pApplication == null)
				throw new ArgumentNullException("pApplication");

			// Both fields are set before InitializeComponent, and OnLoad reads them later, when
			// the form is shown.
			this.application = pApplication;
			this.editAction = pEditAction;
			InitializeComponent();
		}
		//--------------------------------------------------------------------------------#
		protected override void OnLoad(EventArgs e)
		{
		//	Komponent pracy w trybie projektowania.
		//
			base.OnLoad(e);

			// In the designer there is no application to show, so setup stops before any of the
			// code below touches it.
			if (this.DesignMode)
				return;
		//
		//	UWAGA! W TEJ SEKCJI NIE WOLNO ZMIENIAĆ NAZW !!! 
		//
			if (this.application == null)
			{
				this.Close();
				return;
			}

			foreach (CamelotApplication a in CamelotApplications.AvaliableApplications)
			{
				this.applicationBase.Items.Add(a);

				// Preselects the entry whose Id equals the stored type; if no entry matches, the
				// combo box shows nothing chosen.
				if (a.Id == this.application.ApplicationBase)
				{
					this.applicationBase.SelectedItem = a.Id;
					this.applicationBase.SelectedValue = a.Id;
					this.applicationBase.Text = a.ToString();
				}
			}

			// The type can be chosen only in Add mode, where the root and users folder buttons
			// are off, since the folders do not exist yet. The KSEF/JPK button stays enabled in every mode.
			if (this.editAction == EditActions.Add)
			{
				this.openRootFolder.Enabled = false;
				this.openUsersDataFolder.Enabled = false;
			}
			else
			{
				// Outside Add mode the type stays fixed.
				this.applicationBase.Enabled = false;
			}
		//
		//	Źródło danych.
		//
			this.id.Text = this.application.Id.ToString();
			// The bindings write back when a text box validates, so the Validated handlers below
			// see the new value on the object.
			this.friendlyName.DataBindings.Add("Text",this.application,"FriendlyName");
			this.rootFolder.DataBindings.Add("Text",this.application,"RootFolder");
			this.usersDataFolder.DataBindings.Add("Text",this.application,"UsersDataFolder");
			this.ksefDataFolder.DataBindings.Add("Text",this.application,"KsefJpkDataFolder");
		//
		//	Zdarzenia.
		//
			this.id.Validated			+= (sender,e_)=>this.ValidateSave();
			this.friendlyName.Validated	+= (sender,e_)=>this.ValidateSave();
			this.rootFolder.Validated	+= (sender,e_)=>this.ValidateSave();
			this.usersDataFolder.Validated+= (sender,e_)=>this.ValidateSave();
			this.ksefDataFolder.Validated+= (sender,e_)=>this.ValidateSave();

			// A chosen entry copies its Id and Name into the edited application; anything else
			// clears the type and both names.
			this.applicationBase.SelectedIndexChanged += (sender,e_)=>{
				if (this.applicationBase.SelectedItem != null && this.applicationBase.SelectedItem is CamelotApplication)
				{
					this.application.ApplicationBase = ((CamelotApplication)(this.applicationBase.SelectedItem)).Id;
					this.application.Name = ((CamelotApplication)(this.applicationBase.SelectedItem)).Name;
				}
				else
				{
					this.application.ApplicationBase = Guid.Empty;
					this.application.FriendlyName = String.Empty;
					this.application.Name = String.Empty;
					// This is friendlyName's only binding (added above); ReadValue shows the
					// cleared FriendlyName in the text box.
					this.friendlyName.DataBindings[0].ReadValue();
				}

				this.ValidateSave();
			};

			// The path is quoted so that a folder with spaces reaches explorer as one argument;
			// any failure to start it is ignored.
			this.openRootFolder.Click += (sender,e_)=>{ try{ System.Diagnostics.Process.Start("explorer",  "\"" + this.application.RootFolder + "\""); } catch{}; };
			this.openUsersDataFolder.Click += (sender,e_)=>{ try{ System.Diagnostics.Process.Start("explorer",  "\"" + this.application.UsersDataFolder + "\""); } catch{}; };
			this.openKsefDataFolder.Click += (sender,e_)=>{ try{ System.Diagnostics.Process.Start("explorer",  "\"" + this.application.KsefJpkDataFolder + "\""); } catch{}; };
			// Save starts disabled in the designer, so this first pass sets the error marks and
			// the button for the loaded values.
			this.ValidateSave();
		}
		//--------------------------------------------------------------------------------#
		//	Sprawdzanie poprawności danych.
		//--------------------------------------------------------------------------------#
		private void ValidateSave()
		{
			// Checks the Id, the type and the root and users folders; the KSEF/JPK folder is
			// optional. Example: a new entry with an Id but no type and empty folders gets three
			// error marks, and Save stays off.
			bool enableSave = true;

			if (this.application.Id == Guid.Empty)
			{
				this.id.SetError("<< Niepoprawny identyfikator aplikacji.");
				enableSave = false;
			}
			else
				this.id.SetError(null);

			if (this.application.ApplicationBase == Guid.Empty)
			{
				this.applicationBase.SetError("<< Wybierz rodzaj aplikacji.");
				enableSave = false;
			}
			else
				this.applicationBase.SetError(null);

			if (String.IsNullOrEmpty(this.application.RootFolder))
			{
				this.rootFolder.SetError("<< Folder musi być określony.");
				enableSave = false;
			}
			else
				this.rootFolder.SetError(null);

			if (String.IsNullOrEmpty(this.application.UsersDataFolder))
			{
				this.usersDataFolder.SetError("<< Folder musi być określony.");
				enableSave = false;
			}
			else
				this.usersDataFolder.SetError(null);

			// Save becomes enabled only if none of the four checks cleared the flag.
			this.save.Enabled = enableSave;
		}

		private void ksefDataFolderLabel_Click(object sender, EventArgs e)
		{

		}
		//--------------------------------------------------------------------------------#
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the container exists, then
			// the base form cleans up.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//--------------------------------------------------------------------------------#
		private void InitializeComponent()
		{
			this.rootFolderLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.rootFolder = new Milanix.CommonComponents.Forms.CTextBox();
			this.friendlyNameLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.friendlyName = new Milanix.CommonComponents.Forms.CTextBox();
			this.applicationBaseLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.applicationBase = new Milanix.CommonComponents.Forms.CComboBox();
			this.idLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.id = new Milanix.CommonComponents.Forms.CTextBox();
			this.cancel = new Milanix.CommonComponents.Forms.CButton();
			this.save = new Milanix.CommonComponents.Forms.CButton();
			this.usersDataFolderLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.usersDataFolder = new Milanix.CommonComponents.Forms.CTextBox();
			this.openRootFolder = new Milanix.CommonComponents.Forms.CButton();
			this.openUsersDataFolder = new Milanix.CommonComponents.Forms.CButton();
			this.openKsefDataFolder = new Milanix.CommonComponents.Forms.CButton();
			this.ksefDataFolder = new Milanix.CommonComponents.Forms.CTextBox();
			this.ksefDataFolderLabel = new Milanix.CommonComponents.Forms.CLabel();
			this.SuspendLayout();
			// 
			// rootFolderLabel
			// 
			this.rootFolderLabel.Location = new System.Drawing.Point(12, 94);
			this.rootFolderLabel.Name = "rootFolderLabel";
			this.rootFolderLabel.Size = new System.Drawing.Size(101, 13);
			this.rootFolderLabel.TabIndex = 6;
			this.rootFolderLabel.Text = "Folder root aplikacji:";
			// 
			// rootFolder
			// 
			this.rootFolder.Location = new System.Drawing.Point(15, 110);
			this.rootFolder.Name = "rootFolder";
			this.rootFolder.Size = new System.Drawing.Size(346, 20);
			this.rootFolder.TabIndex = 7;
			this.rootFolder.TabStop = false;
			// 
			// friendlyNameLabel
			// 
			this.friendlyNameLabel.Location = new System.Drawing.Point(12, 68);
			this.friendlyNameLabel.Name = "friendlyNameLabel";
			this.friendlyNameLabel.Size = new System.Drawing.Size(130, 13);
			this.friendlyNameLabel.TabIndex = 4;
			this.friendlyNameLabel.Text = "Przyjazna nazwa aplikacji:";
			// 
			// friendlyName
			// 
			this.friendlyName.Location = new System.Drawing.Point(148, 65);
			this.friendlyName.Name = "friendlyName";
			this.friendlyName.Size = new System.Drawing.Size(317, 20);
			this.friendlyName.TabIndex = 5;
			// 
			// applicationBaseLabel
			// 
			this.applicationBaseLabel.Location = new System.Drawing.Point(12, 41);
			this.applicationBaseLabel.Name = "applicationBaseLabel";
			this.applicationBaseLabel.Size = new System.Drawing.Size(84, 13);
			this.applicationBaseLabel.TabIndex = 2;
			this.applicationBaseLabel.Text = "Rodzaj aplikacji:";
			// 
			// applicationBase
			// 
			this.applicationBase.FormattingEnabled = true;
			this.applicationBase.Location = new System.Drawing.Point(148, 38);
			this.applicationBase.Name = "applicationBase";
			this.applicationBase.Size = new System.Drawing.Size(317, 21);
			this.applicationBase.TabIndex = 3;
			// 
			// idLabel
			// 
			this.idLabel.Location = new System.Drawing.Point(12, 15);
			this.idLabel.Name = "idLabel";
			this.idLabel.Size = new System.Drawing.Size(62, 13);
			this.idLabel.TabIndex = 0;
			this.idLabel.Text = "ID aplikacji:";
			// 
			// id
			// 
			this.id.Location = new System.Drawing.Point(148, 12);
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.id.Size = new System.Drawing.Size(213, 20);
			this.id.TabIndex = 1;
			this.id.TabStop = false;
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(448, 305);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 13;
			this.cancel.Text = "Anuluj";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// save
			// 
			this.save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.save.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.save.Enabled = false;
			this.save.Location = new System.Drawing.Point(367, 305);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(75, 23);
			this.save.TabIndex = 12;
			this.save.Text = "Zapisz";
			this.save.UseVisualStyleBackColor = true;
			// 
			// usersDataFolderLabel
			// 
			this.usersDataFolderLabel.Location = new System.Drawing.Point(12, 140);
			this.usersDataFolderLabel.Name = "usersDataFolderLabel";
			this.usersDataFolderLabel.Size = new System.Drawing.Size(109, 13);
			this.usersDataFolderLabel.TabIndex = 9;
			this.usersDataFolderLabel.Text = "Folder użytkowników:";
			// 
			// usersDataFolder
			// 
			this.usersDataFolder.Location = new System.Drawing.Point(15, 156);
			this.usersDataFolder.Name = "usersDataFolder";
			this.usersDataFolder.Size = new System.Drawing.Size(346, 20);
			this.usersDataFolder.TabIndex = 10;
			this.usersDataFolder.TabStop = false;
			// 
			// openRootFolder
			// 
			this.openRootFolder.Location = new System.Drawing.Point(390, 110);
			this.openRootFolder.Name = "openRootFolder";
			this.openRootFolder.Size = new System.Drawing.Size(75, 23);
			this.openRootFolder.TabIndex = 8;
			this.openRootFolder.TabStop = false;
			this.openRootFolder.Text = "<< Otwórz";
			this.openRootFolder.UseVisualStyleBackColor = true;
			// 
			// openUsersDataFolder
			// 
			this.openUsersDataFolder.Location = new System.Drawing.Point(390, 156);
			this.openUsersDataFolder.Name = "openUsersDataFolder";
			this.openUsersDataFolder.Size = new System.Drawing.Size(75, 23);
			this.openUsersDataFolder.TabIndex = 11;
			this.openUsersDataFolder.TabStop = false;
			this.openUsersDataFolder.Text = "<< Otwórz";
			this.openUsersDataFolder.UseVisualStyleBackColor = true;
			// 
			// openKsefDataFolder
			// 
			this.openKsefDataFolder.Location = new System.Drawing.Point(390, 213);
			this.openKsefDataFolder.Name = "openKsefDataFolder";
			this.openKsefDataFolder.Size = new System.Drawing.Size(75, 23);
			this.openKsefDataFolder.TabIndex = 16;
			this.openKsefDataFolder.TabStop = false;
			this.openKsefDataFolder.Text = "<< Otwórz";
			this.openKsefDataFolder.UseVisualStyleBackColor = true;
			// 
			// ksefDataFolder
			// 
			this.ksefDataFolder.Location = new System.Drawing.Point(15, 213);
			this.ksefDataFolder.Name = "ksefDataFolder";
			this.ksefDataFolder.Size = new System.Drawing.Size(346, 20);
			this.ksefDataFolder.TabIndex = 15;
			this.ksefDataFolder.TabStop = false;
			// 
			// ksefDataFolderLabel
			// 
			this.ksefDataFolderLabel.Location = new System.Drawing.Point(12, 197);
			this.ksefDataFolderLabel.Name = "ksefDataFolderLabel";
			this.ksefDataFolderLabel.Size = new System.Drawing.Size(96, 13);
			this.ksefDataFolderLabel.TabIndex = 14;
			this.ksefDataFolderLabel.Text = "Folder KSEF i JPK:";
			this.ksefDataFolderLabel.Click += new System.EventHandler(this.ksefDataFolderLabel_Click);
			// 
			// FCamelotApplication
			// 
			this.AcceptButton = this.save;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(659, 340);
			this.Controls.Add(this.openKsefDataFolder);
			this.Controls.Add(this.ksefDataFolder);
			this.Controls.Add(this.ksefDataFolderLabel);
			this.Controls.Add(this.openUsersDataFolder);
			this.Controls.Add(this.openRootFolder);
			this.Controls.Add(this.usersDataFolder);
			this.Controls.Add(this.usersDataFolderLabel);
			this.Controls.Add(this.save);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.id);
			this.Controls.Add(this.idLabel);
			this.Controls.Add(this.applicationBase);
			this.Controls.Add(this.applicationBaseLabel);
			this.Controls.Add(this.friendlyName);
			this.Controls.Add(this.friendlyNameLabel);
			this.Controls.Add(this.rootFolder);
			this.Controls.Add(this.rootFolderLabel);
			this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.MaximumSize = new System.Drawing.Size(1469, 977);
			this.Name = "FCamelotApplication";
			this.Text = "Ustawienia aplikacji.";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
