/*
 * Runs the main MDI window: a tree of registered applications on the left and an Aplikacje menu
 * whose commands act on the selected one. OnLoad loads the registry, subscribes to its change
 * event and wires the menu, tree and context-menu handlers; OnFormClosed removes that
 * subscription. Opening an application copies its connection string and name into shared static
 * settings of the data and form libraries. It then adds module nodes under the application's tree
 * node, and their Run or menu items start the modules. SelectedApplication resolves any selected
 * node to its root application, and ValidateMenu enables the commands from that.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Milanix.CommonComponents;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql.Connections;

namespace Milanix.Camelot
{
	/// <summary>
	/// Główne okno MDI programu: drzewo zarejestrowanych aplikacji i menu ich rejestracji, zmiany,
	/// usuwania i edycji źródła danych.
	/// </summary>
	public class FMain : CForm
	{
		/// <summary>
		/// Owns imageList0 and applicationsMenu, which are created with it, so Dispose releases
		/// both.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private MenuStrip menuStrip0;
		private ToolStripMenuItem applicationsMI;
		private ToolStripMenuItem addMI;
		private ToolStripMenuItem modifyMI;
		private ToolStripMenuItem deleteMI;
		private ToolStripSeparator separator0MI;
		private ToolStripMenuItem dataSourceMI;
		private ToolStripMenuItem openMI;
		private ToolStripSeparator separator1MI;
		private ToolStripMenuItem exitMI;
		private TreeView applicationsTree;
		private ImageList imageList0;
		private CContextMenuStrip applicationsMenu;
		private CSplitter splitter0;
		// Zasady rozliczania delegacji: KONIEC tylko ukrywa okno, więc jest jedno na cały program.
		private Bralerio.PelvaFen.zasady rules;

		public FMain() : base()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.DesignMode)
				return;

			// Lista zarejestrowanych aplikacji - brak pliku oznacza pustą listę:
			CamelotApplications.Load();
			// The event is static, so it is removed again in OnFormClosed. Otherwise the registry
			// would keep this form reachable and keep refreshing a closed window.
			CamelotApplications.RegisteredAppChanged += this.OnRegisteredAppChanged;

			this.addMI.Click += (sender, e_) => CamelotApplications.Add();
			// Modify, delete, data source and open each act on the root application of the
			// selection, and do nothing when no node is selected.
			this.modifyMI.Click += (sender, e_) => { if (this.SelectedApplication != null) CamelotApplications.Modify(this.SelectedApplication.Id); };
			this.deleteMI.Click += (sender, e_) => { if (this.SelectedApplication != null) CamelotApplications.Delete(this.SelectedApplication.Id); };
			this.dataSourceMI.Click += (sender, e_) => { if (this.SelectedApplication != null) CamelotApplications.EditApplicationDataSource(this.SelectedApplication.Id); };
			this.openMI.Click += (sender, e_) => { if (this.SelectedApplication != null) this.OpenApplication(this.SelectedApplication); };
			this.applicationsTree.NodeMouseDoubleClick += (sender, e_) =>
			{
				// A root node is an application and double-clicking it opens it; a module node
				// runs its module; any other node does nothing.
				if (e_.Node.Parent == null) this.openMI.PerformClick();
				else if (e_.Node is CamelotModuleTreeNode) ((CamelotModuleTreeNode)e_.Node).ModuleNode.Run();
			};
			this.exitMI.Click += (sender, e_) => this.Close();
			// The item is inserted at the index of separator1MI, which is 6 of the 8 items, so it
			// lands after openMI and before the separator. The window is created on the first
			// click and then reused, and Show is skipped while it is visible.
			this.applicationsMI.DropDownItems.Insert(this.applicationsMI.DropDownItems.IndexOf(this.separator1MI), new ToolStripMenuItem("Zasady rozliczania &delegacji", null, (sender, e_) => { if (this.rules == null) this.rules = new Bralerio.PelvaFen.zasady(); if (!this.rules.Visible) this.rules.Show(this); }) { Name = "rulesMI" });

			// Menu podręczne drzewa: pozycje modułu wskazanego w drzewie albo pozycje menu "Aplikacje":
			this.applicationsTree.NodeMouseClick += (sender, e_) => this.applicationsTree.SelectedNode = e_.Node;
			// The menu is rebuilt on every opening, so its items match the current selection and
			// the current Enabled states of the main commands.
			this.applicationsMenu.Opening += (sender, e_) =>
			{
				this.applicationsMenu.Items.Clear();
				if (this.applicationsTree.SelectedNode is CamelotModuleTreeNode)
				{
					// For a module node only the module's own items are shown; the application
					// commands are not added.
					this.applicationsMenu.Items.AddRange(((CamelotModuleTreeNode)this.applicationsTree.SelectedNode).GetManuItems());
					return;
				}
				this.applicationsMenu.Items.AddRange(new ToolStripItem[] {
					new ToolStripMenuItem(this.openMI.Text, null, (s, a) => this.openMI.PerformClick()) { Enabled = this.openMI.Enabled },
					new ToolStripMenuItem(this.addMI.Text, null, (s, a) => this.addMI.PerformClick()),
					new ToolStripMenuItem(this.modifyMI.Text, null, (s, a) => this.modifyMI.PerformClick()) { Enabled = this.modifyMI.Enabled },
					new ToolStripMenuItem(this.deleteMI.Text, null, (s, a) => this.deleteMI.PerformClick()) { Enabled = this.deleteMI.Enabled },
					new ToolStripMenuItem(this.dataSourceMI.Text, null, (s, a) => this.dataSourceMI.PerformClick()) { Enabled = this.dataSourceMI.Enabled } });
			};
			// Any change of selection recomputes which commands are enabled.
			this.applicationsTree.AfterSelect += (sender, e_) => this.ValidateMenu();

			this.RefreshApplicationsList();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			CamelotApplications.RegisteredAppChanged -= this.OnRegisteredAppChanged;
			base.OnFormClosed(e);
		}

		private void OnRegisteredAppChanged(RegisteredAppChangedEventArgs e)
		{
			// The refresh recreates every root node. This drops the module nodes of an opened
			// application and clears the selection, which the loop below may restore.
			this.RefreshApplicationsList();

			// Po dodaniu lub zmianie wskaż aplikację, której dotyczyła operacja:
			if (e.EditAction != EditActions.Delete)
			{
				foreach (TreeNode node in this.applicationsTree.Nodes)
				{
					// Matching is by Id, because after the refresh the tree holds new node objects
					// with new Tags.
					if (((CamelotApplication)node.Tag).Id == e.NewValue.Id)
						this.applicationsTree.SelectedNode = node;
				}
			}
		}

		/// <summary>
		/// Otwiera aplikację: jej źródło danych staje się domyślnym połączeniem programu, a pod jej
		/// węzłem pojawiają się moduły jej rodzaju.
		/// </summary>
		/// <param name="pApplication">Aplikacja zarejestrowana.</param>
		public void OpenApplication(CamelotApplication pApplication)
		{
			ConnectionSetting dsConnectionConfig;

			// A missing file and a file that fails to parse both stop here, before any shared
			// setting changes. The application opened before stays the current one.
			if (!File.Exists(pApplication.DSConnectionConfigStorageFile) || !ConnectionSetting.FromXml(out dsConnectionConfig, pApplication.DSConnectionConfigStorageFile))
			{
				MessageBox.Show(this, "Aplikacja '" + pApplication.FriendlyName + "' nie ma określonego źródła danych.\r\nUstaw je poleceniem \"" + this.dataSourceMI.Text.Replace("&", "") + "\".", "Uwaga:", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// These settings are static and shared, so they replace the connection and name of any
			// application opened earlier.
			DataComponentsSettings.DefaultConnectionString = dsConnectionConfig.ConnectionString;
			DataComponentsSettings.ApplicationFriendlyName = pApplication.FriendlyName;
			CommonComponentsSettings.ApplicationFriendlyName = pApplication.FriendlyName;

			foreach (TreeNode node in this.applicationsTree.Nodes)
			{
				// The children of every root are cleared, so only the application just opened
				// shows its modules.
				node.Nodes.Clear();
				if (((CamelotApplication)node.Tag).Id != pApplication.Id)
					continue;

				foreach (CamelotModuleTreeNode moduleNode in this.CreateModuleNodes(pApplication))
				{
					// Węzeł bez własnego obrazu dostaje obraz węzła nadrzędnego:
					int imageIndex = moduleNode.AddImage(ref this.imageList0);
					// A negative result from AddImage means the module has no image of its own, so
					// it uses the parent's index; for example, -1 gives node.ImageIndex.
					moduleNode.ImageIndex = moduleNode.SelectedImageIndex = imageIndex >= 0 ? imageIndex : node.ImageIndex;
					node.Nodes.Add(moduleNode);
				}
				node.Expand();
				// Selecting the node raises AfterSelect, which updates the menu through
				// ValidateMenu.
				this.applicationsTree.SelectedNode = node;
			}
			this.Text = "Camelot - " + pApplication.FriendlyName;
		}

		/// <summary>
		/// Tworzy węzły modułów dla rodzaju aplikacji.
		/// </summary>
		private CamelotModuleTreeNode[] CreateModuleNodes(CamelotApplication pApplication)
		{
			// Modules are chosen by comparing ApplicationBase with the two known bases. Any other
			// base gets an empty array, so its node stays without children.
			if (pApplication.ApplicationBase == CamelotApplications.RCPApplicationBase)
				return new CamelotModuleTreeNode[] { new Bralerio.RCP.Design.MonthlyRCPTreeNode() };
			if (pApplication.ApplicationBase == CamelotApplications.PelvaFenApplicationBase)
				return new CamelotModuleTreeNode[] { new Bralerio.PelvaFen.Design.ClientsTreeNode(pApplication.KsefJpkDataFolder) };

			return new CamelotModuleTreeNode[0];
		}

		/// <summary>
		/// Odświeża drzewo zarejestrowanych aplikacji.
		/// </summary>
		private void RefreshApplicationsList()
		{
			this.applicationsTree.BeginUpdate();
			this.applicationsTree.Nodes.Clear();

			foreach (CamelotApplication application in CamelotApplications.RegisteredApplications)
			{
				// A blank friendly name falls back to the Id text, so every node gets a visible
				// label.
				TreeNode node = this.applicationsTree.Nodes.Add(String.IsNullOrEmpty(application.FriendlyName) ? application.Id.ToString() : application.FriendlyName);
				node.Tag = application;
			}

			this.applicationsTree.EndUpdate();
			// Clearing the tree removes the selection, so after a refresh the commands are
			// disabled until a node is selected.
			this.ValidateMenu();
		}

		private void ValidateMenu()
		{
			bool selected = this.SelectedApplication != null;

			this.modifyMI.Enabled = selected;
			this.deleteMI.Enabled = selected;
			this.dataSourceMI.Enabled = selected;
			this.openMI.Enabled = selected;
		}

		/// <summary>
		/// Aplikacja wskazana w drzewie lub null.
		/// </summary>
		private CamelotApplication SelectedApplication
		{
			get
			{
				TreeNode node = this.applicationsTree.SelectedNode;

				// Climbs to the root, so a selected module node still counts as its application; a
				// module under application A returns A.
				while (node != null && node.Parent != null)
					node = node.Parent;

				// A root whose Tag is not a CamelotApplication gives null through as rather than
				// throwing.
				return node == null ? null : node.Tag as CamelotApplication;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Disposing components also releases imageList0 and applicationsMenu.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls added later are docked first: the menu takes the top, the tree fills the left
		/// edge below it, and the splitter sits beside the tree.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip0 = new MenuStrip();
			this.applicationsMI = new ToolStripMenuItem();
			this.addMI = new ToolStripMenuItem();
			this.modifyMI = new ToolStripMenuItem();
			this.deleteMI = new ToolStripMenuItem();
			this.separator0MI = new ToolStripSeparator();
			this.dataSourceMI = new ToolStripMenuItem();
			this.openMI = new ToolStripMenuItem();
			this.separator1MI = new ToolStripSeparator();
			this.exitMI = new ToolStripMenuItem();
			this.applicationsTree = new TreeView();
			this.imageList0 = new ImageList(this.components);
			this.applicationsMenu = new CContextMenuStrip(this.components);
			this.splitter0 = new CSplitter();
			this.menuStrip0.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip0
			// 
			this.menuStrip0.Items.AddRange(new ToolStripItem[] {
			this.applicationsMI});
			this.menuStrip0.Location = new System.Drawing.Point(0, 0);
			this.menuStrip0.Name = "menuStrip0";
			this.menuStrip0.Size = new System.Drawing.Size(1008, 24);
			this.menuStrip0.TabIndex = 0;
			// 
			// applicationsMI
			// 
			this.applicationsMI.DropDownItems.AddRange(new ToolStripItem[] {
			this.addMI,
			this.modifyMI,
			this.deleteMI,
			this.separator0MI,
			this.dataSourceMI,
			this.openMI,
			this.separator1MI,
			this.exitMI});
			this.applicationsMI.Name = "applicationsMI";
			this.applicationsMI.Text = "&Aplikacje";
			// 
			// addMI
			// 
			this.addMI.Name = "addMI";
			this.addMI.Text = "&Dodaj aplikację...";
			// 
			// modifyMI
			// 
			this.modifyMI.Name = "modifyMI";
			this.modifyMI.Text = "&Zmień aplikację...";
			// 
			// deleteMI
			// 
			this.deleteMI.Name = "deleteMI";
			this.deleteMI.Text = "&Usuń aplikację";
			// 
			// dataSourceMI
			// 
			this.dataSourceMI.Name = "dataSourceMI";
			this.dataSourceMI.Text = "Ź&ródło danych aplikacji...";
			// 
			// openMI
			// 
			this.openMI.Name = "openMI";
			this.openMI.Text = "&Otwórz aplikację";
			// 
			// exitMI
			// 
			this.exitMI.Name = "exitMI";
			this.exitMI.Text = "&Zakończ";
			// 
			// applicationsTree
			// 
			this.applicationsTree.ContextMenuStrip = this.applicationsMenu;
			this.applicationsTree.Dock = DockStyle.Left;
			this.applicationsTree.HideSelection = false;
			this.applicationsTree.ImageList = this.imageList0;
			this.applicationsTree.Location = new System.Drawing.Point(0, 24);
			this.applicationsTree.Name = "applicationsTree";
			this.applicationsTree.Size = new System.Drawing.Size(260, 705);
			this.applicationsTree.TabIndex = 1;
			// 
			// imageList0
			// 
			this.imageList0.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList0.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// applicationsMenu
			// 
			this.applicationsMenu.Name = "applicationsMenu";
			// 
			// splitter0
			// 
			this.splitter0.Location = new System.Drawing.Point(260, 24);
			this.splitter0.Name = "splitter0";
			this.splitter0.Size = new System.Drawing.Size(4, 705);
			this.splitter0.TabStop = false;
			// 
			// FMain
			// 
			this.ClientSize = new System.Drawing.Size(1008, 729);
			this.Controls.Add(this.splitter0);
			this.Controls.Add(this.applicationsTree);
			this.Controls.Add(this.menuStrip0);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip0;
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.Name = "FMain";
			this.ShowIcon = true;
			this.ShowInTaskbar = true;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Camelot";
			this.menuStrip0.ResumeLayout(false);
			this.menuStrip0.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
