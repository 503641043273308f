namespace Bralerio.PelvaFen.Clients
{
	partial class FClients
	{
		/// <summary>
		/// To funkcja wywoływana podczas inicjalizacji składników
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FClients));
            this.end = new Milanix.CommonComponents.Forms.CButton();
            this.add = new Milanix.CommonComponents.Forms.CButton();
            this.modify = new Milanix.CommonComponents.Forms.CButton();
            this.delete = new Milanix.CommonComponents.Forms.CButton();
            this.toolStrip0 = new Milanix.CommonComponents.Forms.CToolStrip();
            this.optionsTS0I = new System.Windows.Forms.ToolStripSplitButton();
            this.archivedTS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsTS0I = new System.Windows.Forms.ToolStripSplitButton();
            this.importTS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.szukajEPN = new System.Windows.Forms.ToolStripMenuItem();
            this.infoTS0I = new System.Windows.Forms.ToolStripLabel();
            this.szukanieNapis = new System.Windows.Forms.ToolStripLabel();
            this.contextMenuStrip0 = new Milanix.CommonComponents.Forms.DContextMenuStrip(this.components);
            this.addCMS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyCMS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.separator0CMS0I = new System.Windows.Forms.ToolStripSeparator();
            this.deleteCMS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1CMS0I = new System.Windows.Forms.ToolStripSeparator();
            this.archiveCMS0I = new System.Windows.Forms.ToolStripMenuItem();
            this.przywrocEMK = new System.Windows.Forms.ToolStripMenuItem();
            this.wygenerujKSEF = new System.Windows.Forms.ToolStripMenuItem();
            this.wyslijMonitEMK = new System.Windows.Forms.ToolStripMenuItem();
            this.wysljFakturyCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.stworzJPK = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.listaFakturTejFirmyCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.listaZaleglosciCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.listaFakturCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.wyrukujFakturyCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.wydrukiCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.wyrukujListeWydatkowCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.wyrukujListeWydatkowMiesiacamiCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.wyrukujDuplikatFakturyCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.listaKontrahentówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weryfikacjaPodwyzekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2CMS0I = new System.Windows.Forms.ToolStripSeparator();
            this.rejestracjaZaplatCMS = new System.Windows.Forms.ToolStripMenuItem();
            this.rejestracjaFakturCMS = new System.Windows.Forms.ToolStripMenuItem();
            this._wyswietlFakturyNEXOEMK = new System.Windows.Forms.ToolStripMenuItem();
            this._weryfikujWyciagEMK = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList0 = new System.Windows.Forms.ImageList(this.components);
            this.contentPanel = new Milanix.CommonComponents.Forms.CPanel();
            this.waitLabel = new Milanix.CommonComponents.Forms.CLabel();
            this.list0 = new Milanix.CommonComponents.Forms.CListView();
            this.splitter0 = new Milanix.CommonComponents.Forms.CSplitter();
            this.infoPanel = new Milanix.CommonComponents.Forms.CPanel();
            this.infoTextBox1 = new Milanix.CommonComponents.Forms.CTextBox();
            this.splitter1 = new Milanix.CommonComponents.Forms.CSplitter();
            this.infoTextBox0 = new Milanix.CommonComponents.Forms.CTextBox();
            this._weryfikujZaplateZWyciaguEMK = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip0.SuspendLayout();
            this.contextMenuStrip0.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // end
            // 
            this.end.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.end.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.end.Location = new System.Drawing.Point(794, 798);
            this.end.Margin = new System.Windows.Forms.Padding(6);
            this.end.Name = "end";
            this.end.Size = new System.Drawing.Size(150, 44);
            this.end.TabIndex = 1;
            this.end.Text = "Koniec";
            this.end.UseVisualStyleBackColor = true;
            // 
            // add
            // 
            this.add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.add.Location = new System.Drawing.Point(632, 798);
            this.add.Margin = new System.Windows.Forms.Padding(6);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(150, 44);
            this.add.TabIndex = 2;
            this.add.Text = "Dodaj";
            this.add.UseVisualStyleBackColor = true;
            // 
            // modify
            // 
            this.modify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.modify.Enabled = false;
            this.modify.Location = new System.Drawing.Point(470, 798);
            this.modify.Margin = new System.Windows.Forms.Padding(6);
            this.modify.Name = "modify";
            this.modify.Size = new System.Drawing.Size(150, 44);
            this.modify.TabIndex = 3;
            this.modify.Text = "Modyfikuj";
            this.modify.UseVisualStyleBackColor = true;
            // 
            // delete
            // 
            this.delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.delete.Enabled = false;
            this.delete.Location = new System.Drawing.Point(308, 798);
            this.delete.Margin = new System.Windows.Forms.Padding(6);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(150, 44);
            this.delete.TabIndex = 4;
            this.delete.Text = "Usuń";
            this.delete.UseVisualStyleBackColor = true;
            // 
            // toolStrip0
            // 
            this.toolStrip0.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsTS0I,
            this.toolsTS0I,
            this.infoTS0I,
            this.szukanieNapis});
            this.toolStrip0.Location = new System.Drawing.Point(0, 0);
            this.toolStrip0.Name = "toolStrip0";
            this.toolStrip0.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStrip0.Size = new System.Drawing.Size(978, 42);
            this.toolStrip0.TabIndex = 0;
            this.toolStrip0.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip0_ItemClicked);
            // 
            // optionsTS0I
            // 
            this.optionsTS0I.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.optionsTS0I.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archivedTS0I});
            this.optionsTS0I.Image = ((System.Drawing.Image)(resources.GetObject("optionsTS0I.Image")));
            this.optionsTS0I.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsTS0I.Name = "optionsTS0I";
            this.optionsTS0I.Size = new System.Drawing.Size(103, 36);
            this.optionsTS0I.Text = "Opcje";
            // 
            // archivedTS0I
            // 
            this.archivedTS0I.CheckOnClick = true;
            this.archivedTS0I.Name = "archivedTS0I";
            this.archivedTS0I.Size = new System.Drawing.Size(545, 44);
            this.archivedTS0I.Text = "Wyświetl także klientów archiwalnych";
            // 
            // toolsTS0I
            // 
            this.toolsTS0I.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.toolsTS0I.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolsTS0I.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importTS0I,
            this.szukajEPN});
            this.toolsTS0I.Image = ((System.Drawing.Image)(resources.GetObject("toolsTS0I.Image")));
            this.toolsTS0I.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolsTS0I.Name = "toolsTS0I";
            this.toolsTS0I.Size = new System.Drawing.Size(146, 36);
            this.toolsTS0I.Text = "Narzędzia";
            // 
            // importTS0I
            // 
            this.importTS0I.Name = "importTS0I";
            this.importTS0I.Size = new System.Drawing.Size(564, 44);
            this.importTS0I.Text = "Import danych z programu Prometeusz";
            // 
            // szukajEPN
            // 
            this.szukajEPN.Name = "szukajEPN";
            this.szukajEPN.Size = new System.Drawing.Size(564, 44);
            this.szukajEPN.Text = "Szukaj klienta";
            // 
            // infoTS0I
            // 
            this.infoTS0I.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.infoTS0I.Name = "infoTS0I";
            this.infoTS0I.Size = new System.Drawing.Size(29, 36);
            this.infoTS0I.Text = "...";
            // 
            // szukanieNapis
            // 
            this.szukanieNapis.ForeColor = System.Drawing.Color.Red;
            this.szukanieNapis.Name = "szukanieNapis";
            this.szukanieNapis.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.szukanieNapis.Size = new System.Drawing.Size(632, 36);
            this.szukanieNapis.Text = "Naciśnij klawisz F5 aby powrócić do pełnej listy klientów";
            this.szukanieNapis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.szukanieNapis.Visible = false;
            // 
            // contextMenuStrip0
            // 
            this.contextMenuStrip0.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCMS0I,
            this.modifyCMS0I,
            this.separator0CMS0I,
            this.deleteCMS0I,
            this.separator1CMS0I,
            this.archiveCMS0I,
            this.przywrocEMK,
            this.wygenerujKSEF,
            this.wyslijMonitEMK,
            this.wysljFakturyCMS,
            this.toolStripSeparator3,
            this.stworzJPK,
            this.toolStripSeparator1,
            this.listaFakturTejFirmyCMS,
            this.listaZaleglosciCMS,
            this.listaFakturCMS,
            this.toolStripSeparator2,
            this.wyrukujFakturyCMS,
            this.wydrukiCMS,
            this.separator2CMS0I,
            this.rejestracjaZaplatCMS,
            this.rejestracjaFakturCMS,
            this._wyswietlFakturyNEXOEMK,
            this._weryfikujWyciagEMK,
            this._weryfikujZaplateZWyciaguEMK});
            this.contextMenuStrip0.Name = "contextMenuStrip";
            this.contextMenuStrip0.Size = new System.Drawing.Size(495, 806);
            // 
            // addCMS0I
            // 
            this.addCMS0I.Name = "addCMS0I";
            this.addCMS0I.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.addCMS0I.Size = new System.Drawing.Size(494, 38);
            this.addCMS0I.Text = "Dodaj";
            // 
            // modifyCMS0I
            // 
            this.modifyCMS0I.Enabled = false;
            this.modifyCMS0I.Name = "modifyCMS0I";
            this.modifyCMS0I.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.modifyCMS0I.Size = new System.Drawing.Size(494, 38);
            this.modifyCMS0I.Text = "Modyfikuj";
            // 
            // separator0CMS0I
            // 
            this.separator0CMS0I.Name = "separator0CMS0I";
            this.separator0CMS0I.Size = new System.Drawing.Size(491, 6);
            // 
            // deleteCMS0I
            // 
            this.deleteCMS0I.Enabled = false;
            this.deleteCMS0I.Name = "deleteCMS0I";
            this.deleteCMS0I.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.deleteCMS0I.Size = new System.Drawing.Size(494, 38);
            this.deleteCMS0I.Text = "Usuń";
            // 
            // separator1CMS0I
            // 
            this.separator1CMS0I.Name = "separator1CMS0I";
            this.separator1CMS0I.Size = new System.Drawing.Size(491, 6);
            // 
            // archiveCMS0I
            // 
            this.archiveCMS0I.Enabled = false;
            this.archiveCMS0I.Name = "archiveCMS0I";
            this.archiveCMS0I.Size = new System.Drawing.Size(494, 38);
            this.archiveCMS0I.Text = "Przenieś do archiwum";
            // 
            // przywrocEMK
            // 
            this.przywrocEMK.Enabled = false;
            this.przywrocEMK.Name = "przywrocEMK";
            this.przywrocEMK.Size = new System.Drawing.Size(494, 38);
            this.przywrocEMK.Text = "Przywróć z archiwum";
            // 
            // wygenerujKSEF
            // 
            this.wygenerujKSEF.Name = "wygenerujKSEF";
            this.wygenerujKSEF.Size = new System.Drawing.Size(494, 38);
            this.wygenerujKSEF.Text = "Wygeneruj faktury KSEF";
            // 
            // wyslijMonitEMK
            // 
            this.wyslijMonitEMK.Name = "wyslijMonitEMK";
            this.wyslijMonitEMK.Size = new System.Drawing.Size(494, 38);
            this.wyslijMonitEMK.Text = "Wyślij monity windykacyjne";
            // 
            // wysljFakturyCMS
            // 
            this.wysljFakturyCMS.Name = "wysljFakturyCMS";
            this.wysljFakturyCMS.Size = new System.Drawing.Size(494, 38);
            this.wysljFakturyCMS.Text = "Wyślij faktury emailem";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(491, 6);
            // 
            // stworzJPK
            // 
            this.stworzJPK.Name = "stworzJPK";
            this.stworzJPK.Size = new System.Drawing.Size(494, 38);
            this.stworzJPK.Text = "Utwórz plik JPK";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(491, 6);
            // 
            // listaFakturTejFirmyCMS
            // 
            this.listaFakturTejFirmyCMS.Name = "listaFakturTejFirmyCMS";
            this.listaFakturTejFirmyCMS.Size = new System.Drawing.Size(494, 38);
            this.listaFakturTejFirmyCMS.Text = "Lista faktur tej firmy";
            // 
            // listaZaleglosciCMS
            // 
            this.listaZaleglosciCMS.Name = "listaZaleglosciCMS";
            this.listaZaleglosciCMS.Size = new System.Drawing.Size(494, 38);
            this.listaZaleglosciCMS.Text = "Lista zaległości";
            // 
            // listaFakturCMS
            // 
            this.listaFakturCMS.Name = "listaFakturCMS";
            this.listaFakturCMS.Size = new System.Drawing.Size(494, 38);
            this.listaFakturCMS.Text = "Lista faktur";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(491, 6);
            // 
            // wyrukujFakturyCMS
            // 
            this.wyrukujFakturyCMS.Name = "wyrukujFakturyCMS";
            this.wyrukujFakturyCMS.Size = new System.Drawing.Size(494, 38);
            this.wyrukujFakturyCMS.Text = "Wydrukuj faktury";
            // 
            // wydrukiCMS
            // 
            this.wydrukiCMS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyrukujListeWydatkowCMS,
            this.wyrukujListeWydatkowMiesiacamiCMS,
            this.wyrukujDuplikatFakturyCMS,
            this.listaKontrahentówToolStripMenuItem,
            this.weryfikacjaPodwyzekToolStripMenuItem});
            this.wydrukiCMS.Name = "wydrukiCMS";
            this.wydrukiCMS.Size = new System.Drawing.Size(494, 38);
            this.wydrukiCMS.Text = "Wydruki";
            // 
            // wyrukujListeWydatkowCMS
            // 
            this.wyrukujListeWydatkowCMS.Name = "wyrukujListeWydatkowCMS";
            this.wyrukujListeWydatkowCMS.Size = new System.Drawing.Size(543, 44);
            this.wyrukujListeWydatkowCMS.Text = "Weryfikacja fakturowań miesięcznych";
            // 
            // wyrukujListeWydatkowMiesiacamiCMS
            // 
            this.wyrukujListeWydatkowMiesiacamiCMS.Name = "wyrukujListeWydatkowMiesiacamiCMS";
            this.wyrukujListeWydatkowMiesiacamiCMS.Size = new System.Drawing.Size(543, 44);
            this.wyrukujListeWydatkowMiesiacamiCMS.Text = "Wydatki miesacami";
            // 
            // wyrukujDuplikatFakturyCMS
            // 
            this.wyrukujDuplikatFakturyCMS.Name = "wyrukujDuplikatFakturyCMS";
            this.wyrukujDuplikatFakturyCMS.Size = new System.Drawing.Size(543, 44);
            this.wyrukujDuplikatFakturyCMS.Text = "Duplikat faktury";
            // 
            // listaKontrahentówToolStripMenuItem
            // 
            this.listaKontrahentówToolStripMenuItem.Name = "listaKontrahentówToolStripMenuItem";
            this.listaKontrahentówToolStripMenuItem.Size = new System.Drawing.Size(543, 44);
            this.listaKontrahentówToolStripMenuItem.Text = "Lista kontrahentów";
            // 
            // weryfikacjaPodwyzekToolStripMenuItem
            // 
            this.weryfikacjaPodwyzekToolStripMenuItem.Name = "weryfikacjaPodwyzekToolStripMenuItem";
            this.weryfikacjaPodwyzekToolStripMenuItem.Size = new System.Drawing.Size(543, 44);
            this.weryfikacjaPodwyzekToolStripMenuItem.Text = "Weryfikacja podwyżek";
            // 
            // separator2CMS0I
            // 
            this.separator2CMS0I.Name = "separator2CMS0I";
            this.separator2CMS0I.Size = new System.Drawing.Size(491, 6);
            // 
            // rejestracjaZaplatCMS
            // 
            this.rejestracjaZaplatCMS.Name = "rejestracjaZaplatCMS";
            this.rejestracjaZaplatCMS.Size = new System.Drawing.Size(494, 38);
            this.rejestracjaZaplatCMS.Text = "Rejestracja zapłat";
            // 
            // rejestracjaFakturCMS
            // 
            this.rejestracjaFakturCMS.Name = "rejestracjaFakturCMS";
            this.rejestracjaFakturCMS.Size = new System.Drawing.Size(494, 38);
            this.rejestracjaFakturCMS.Text = "Rejestracja faktur";
            // 
            // _wyswietlFakturyNEXOEMK
            // 
            this._wyswietlFakturyNEXOEMK.Name = "_wyswietlFakturyNEXOEMK";
            this._wyswietlFakturyNEXOEMK.Size = new System.Drawing.Size(494, 38);
            this._wyswietlFakturyNEXOEMK.Text = "Wyswietl faktury NEXO";
            // 
            // _weryfikujWyciagEMK
            // 
            this._weryfikujWyciagEMK.Name = "_weryfikujWyciagEMK";
            this._weryfikujWyciagEMK.Size = new System.Drawing.Size(494, 38);
            this._weryfikujWyciagEMK.Text = "Weryfikacja zapłat z wyciągu";
            // 
            // imageList0
            // 
            this.imageList0.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList0.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList0.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Controls.Add(this.waitLabel);
            this.contentPanel.Controls.Add(this.list0);
            this.contentPanel.Controls.Add(this.splitter0);
            this.contentPanel.Controls.Add(this.infoPanel);
            this.contentPanel.Location = new System.Drawing.Point(24, 48);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(6);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0);
            this.contentPanel.Size = new System.Drawing.Size(920, 738);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
            // 
            // waitLabel
            // 
            this.waitLabel.BackColor = System.Drawing.SystemColors.Window;
            this.waitLabel.Location = new System.Drawing.Point(80, 77);
            this.waitLabel.Margin = new System.Windows.Forms.Padding(80, 77, 80, 77);
            this.waitLabel.Name = "waitLabel";
            this.waitLabel.Size = new System.Drawing.Size(171, 25);
            this.waitLabel.TabIndex = 1;
            this.waitLabel.Text = "Proszę czekać...";
            this.waitLabel.Visible = false;
            // 
            // list0
            // 
            this.list0.ContextMenuStrip = this.contextMenuStrip0;
            this.list0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list0.Location = new System.Drawing.Point(0, 0);
            this.list0.Margin = new System.Windows.Forms.Padding(6);
            this.list0.Name = "list0";
            this.list0.Size = new System.Drawing.Size(920, 409);
            this.list0.SmallImageList = this.imageList0;
            this.list0.TabIndex = 0;
            this.list0.UseCompatibleStateImageBehavior = false;
            this.list0.SelectedIndexChanged += new System.EventHandler(this.list0_SelectedIndexChanged);
            // 
            // splitter0
            // 
            this.splitter0.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter0.Location = new System.Drawing.Point(0, 409);
            this.splitter0.Margin = new System.Windows.Forms.Padding(0);
            this.splitter0.MinExtra = 100;
            this.splitter0.MinSize = 100;
            this.splitter0.Name = "splitter0";
            this.splitter0.Size = new System.Drawing.Size(920, 27);
            this.splitter0.TabIndex = 2;
            this.splitter0.TabStop = false;
            this.splitter0.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter0_SplitterMoved);
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.infoTextBox1);
            this.infoPanel.Controls.Add(this.splitter1);
            this.infoPanel.Controls.Add(this.infoTextBox0);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoPanel.Location = new System.Drawing.Point(0, 436);
            this.infoPanel.Margin = new System.Windows.Forms.Padding(6);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Padding = new System.Windows.Forms.Padding(0);
            this.infoPanel.Size = new System.Drawing.Size(920, 302);
            this.infoPanel.TabIndex = 3;
            // 
            // infoTextBox1
            // 
            this.infoTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTextBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infoTextBox1.Location = new System.Drawing.Point(308, 0);
            this.infoTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.infoTextBox1.Multiline = true;
            this.infoTextBox1.Name = "infoTextBox1";
            this.infoTextBox1.ReadOnly = true;
            this.infoTextBox1.Size = new System.Drawing.Size(612, 302);
            this.infoTextBox1.TabIndex = 2;
            this.infoTextBox1.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(302, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 302);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // infoTextBox0
            // 
            this.infoTextBox0.Dock = System.Windows.Forms.DockStyle.Left;
            this.infoTextBox0.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infoTextBox0.Location = new System.Drawing.Point(0, 0);
            this.infoTextBox0.Margin = new System.Windows.Forms.Padding(0);
            this.infoTextBox0.Multiline = true;
            this.infoTextBox0.Name = "infoTextBox0";
            this.infoTextBox0.ReadOnly = true;
            this.infoTextBox0.Size = new System.Drawing.Size(302, 302);
            this.infoTextBox0.TabIndex = 0;
            this.infoTextBox0.TabStop = false;
            // 
            // _weryfikujZaplateZWyciaguEMK
            // 
            this._weryfikujZaplateZWyciaguEMK.Name = "_weryfikujZaplateZWyciaguEMK";
            this._weryfikujZaplateZWyciaguEMK.Size = new System.Drawing.Size(494, 38);
            this._weryfikujZaplateZWyciaguEMK.Text = "Weryfikacja zapłaty konkretnej faktury";
            // 
            // FClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.CancelButton = this.end;
            this.ClientSize = new System.Drawing.Size(978, 848);
            this.Controls.Add(this.toolStrip0);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.end);
            this.Controls.Add(this.add);
            this.Controls.Add(this.modify);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.MaximizeBox = true;
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.MinimumSize = new System.Drawing.Size(970, 858);
            this.Name = "FClients";
            this.Text = "Klienci firmy Bralerio.";
            this.toolStrip0.ResumeLayout(false);
            this.toolStrip0.PerformLayout();
            this.contextMenuStrip0.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

	}
}
