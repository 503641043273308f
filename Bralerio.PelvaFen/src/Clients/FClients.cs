/*
 * Client list form. On load it reads invoice tables from two databases, unless the balance-less
 * mode is set or loading fails. It then builds the list columns according to whether the
 * authenticated user is an admin, and wires toolbar, context-menu, keyboard and client-event
 * handlers. Add, modify, archive, restore and delete work on the selected list items, whose Tag
 * holds the client Guid, and pass them to Clients. The refresh comes back through its ClientAdded,
 * ClientModified, ClientsArchived and ClientsDeleted events. Menu visibility is switched by
 * comparing the authenticated user's name against fixed name lists.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Bralerio.PelvaFen.Properties;
using Milanix.DataComponents.Sql;
using Bralerio.PelvaFen.Security;
using Milanix.CommonComponents.Forms;
using System.Linq;
using System.Timers;
using System.Windows.Threading;


namespace Bralerio.PelvaFen.Clients {
  public partial class FClients : CForm {
    /// <summary>
    /// Both adapters are created only inside OnLoad, and only when sa_faktury is still true there;
    /// otherwise they stay null.
    /// </summary>
    public DataTableAdapter dTA_faktury;
    public DataTableAdapter dTA_fakturyBralerio;
    private decimal sumaNetto = 0;
    private decimal sumaBrutto = 0;
    private decimal sumaSaldo = 0;
    private decimal sumaNetto1 = 0;
    private decimal sumaBrutto1 = 0;
    private decimal sumaSaldo1 = 0;
    /// <summary>
    /// When true, OnLoad skips reading the invoice tables and hides the info panel and its
    /// splitter. The first constructor sets it for any authenticated user outside a two-name list.
    /// The second constructor replaces that value with its argument.
    /// </summary>
    public bool czyBezSald = false;
    /// <summary>
    /// Filled by OnLoad with invoices issued after a fixed cutoff, newest first. fakturyBralerio
    /// gets the same from the second connection with a later cutoff.
    /// </summary>
    public DMDataSet.K_FAKTURYDataTable faktury = new DMDataSet.K_FAKTURYDataTable();
    public DMDataSet.K_FAKTURYDataTable fakturyBralerio = new DMDataSet.K_FAKTURYDataTable();
    private double saldo;
    /// <summary>
    /// Captured during field initialization, so it is the dispatcher of the thread that constructs
    /// the form.
    /// </summary>
    private System.Windows.Threading.Dispatcher _dyspozytor = System.Windows.Threading.Dispatcher.CurrentDispatcher;
    /// <summary>
    /// Reset to true at the start of OnLoad and cleared when loading is skipped or any exception
    /// occurs while filling.
    /// </summary>
    public bool sa_faktury = true;
    DataTable tablica = null;
    DataTable tablica1 = null;
    /// <summary>
    /// Directory passed to StworzJPK when that menu item is clicked.
    /// </summary>
    private string katalogKSEF = "";

    private CButton add;
    private CButton modify;
    private CButton delete;
    private CToolStrip toolStrip0;
    private CButton end;
    private ToolStripSplitButton optionsTS0I;
    private ToolStripLabel infoTS0I;
    private ToolStripMenuItem archivedTS0I;
    private DContextMenuStrip contextMenuStrip0;
    private ToolStripMenuItem addCMS0I;
    private ToolStripMenuItem modifyCMS0I;
    private ToolStripSeparator separator0CMS0I;
    private ToolStripMenuItem deleteCMS0I;
    private ToolStripSeparator separator1CMS0I;
    private ToolStripMenuItem archiveCMS0I;
    private ImageList imageList0;
    private ToolStripSeparator separator2CMS0I;
    private CPanel contentPanel;
    private CLabel waitLabel;
    private ToolStripSplitButton toolsTS0I;
    private ToolStripMenuItem importTS0I;
    private CSplitter splitter0;
    private CPanel infoPanel;
    private CTextBox infoTextBox1;
    private CSplitter splitter1;
    private CTextBox infoTextBox0;
    private CListView list0;
    private ToolStripMenuItem przywrocEMK;
    private ToolStripMenuItem szukajEPN;
    private ToolStripLabel szukanieNapis;
    private ToolStripMenuItem wyrukujFakturyCMS;
    private ToolStripMenuItem wysljFakturyCMS;
    public ToolStripMenuItem listaZaleglosciCMS;
    public ToolStripMenuItem listaFakturCMS;
    public ToolStripMenuItem listaFakturTejFirmyCMS;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator2;
    public ToolStripMenuItem rejestracjaZaplatCMS;
    private ToolStripMenuItem rejestracjaFakturCMS;
    private ToolStripMenuItem wydrukiCMS;
    private ToolStripMenuItem wyrukujListeWydatkowCMS;
    private ToolStripMenuItem wyrukujDuplikatFakturyCMS;
    private ToolStripMenuItem wyrukujListeWydatkowMiesiacamiCMS;
    public ToolStripMenuItem listaKontrahentówToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    public ToolStripMenuItem stworzJPK;
    private ToolStripMenuItem _wyswietlFakturyNEXOEMK;
    private ToolStripMenuItem weryfikacjaPodwyzekToolStripMenuItem;
    public ToolStripMenuItem _weryfikujWyciagEMK;
    private ToolStripMenuItem wygenerujKSEF;
    public ToolStripMenuItem wyslijMonitEMK;
    public ToolStripMenuItem _weryfikujZaplateZWyciaguEMK;
    private System.ComponentModel.IContainer components = null;

    public FClients(string pKatalogKsef) {
      InitializeComponent();

      katalogKSEF = pKatalogKsef;

      // With no authenticated user, czyBezSald keeps its default false.
      if (Users.AuthenticatedUser != null) {
        if (Users.AuthenticatedUser.Name != "pnowak" && Users.AuthenticatedUser.Name != "knowak")
          czyBezSald = true;
      }
    }

    /// <summary>
    /// The chained constructor runs first, so pCzyBezSald overrides the user-name based value it
    /// set.
    /// </summary>
    public FClients(bool pCzyBezSald, string pKatalogKsef) : this(pKatalogKsef) {
      katalogKSEF = pKatalogKsef;
      this.czyBezSald = pCzyBezSald;
    }

    private void Add() {
      // The form is passed as owner. The new row appears through the ClientAdded subscription in
      // OnLoad, not here.
      Clients.Add(this);

      ActiveControl = list0;
    }
    private void Archive() {
      string clientText;

      // The text only varies with the selection count. With nothing selected the method returns
      // without asking.
      if (list0.SelectedItems.Count == 1)
        clientText = "wybranego klienta";
      else if (list0.SelectedItems.Count > 1)
        clientText = "wybranych klientów (" + list0.SelectedItems.Count.ToString() + ")";
      else {
        ActiveControl = list0;
        return;
      }

      // Button2 (No) is the default, so pressing Enter cancels the archive.
      if (MessageBox.Show(this, "Czy na pewno chcesz przenieść " + clientText + " do archiwum?", "Odpowiedz na pytanie:", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
        ActiveControl = list0;
        return;
      }

      // Each selected item's Tag is cast to Guid, so every list item must carry its client id in
      // Tag.
      var ids = new System.Collections.ObjectModel.Collection<Guid>();

      foreach (ListViewItem itm in list0.SelectedItems)
        ids.Add((Guid)itm.Tag);

      // No refresh here; ClientsArchived triggers RefreshList.
      Clients.Archive(ids);
      ActiveControl = list0;
    }
    /// <summary>
    /// Mirrors Archive but passes the ids to Clients.UnArchive after a confirmation that also
    /// defaults to No.
    /// </summary>
    private void UnArchive() {
      string clientText;

      if (list0.SelectedItems.Count == 1)
        clientText = "wybranego klienta";
      else if (list0.SelectedItems.Count > 1)
        clientText = "wybranych klientów (" + list0.SelectedItems.Count.ToString() + ")";
      else {
        ActiveControl = list0;
        return;
      }

      if (MessageBox.Show(this, "Czy na pewno chcesz przywrócić " + clientText + " z archiwum?", "Odpowiedz na pytanie:", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
        ActiveControl = list0;
        return;
      }

      var ids = new System.Collections.ObjectModel.Collection<Guid>();

      foreach (ListViewItem itm in list0.SelectedItems)
        ids.Add((Guid)itm.Tag);

      Clients.UnArchive(ids);
      ActiveControl = list0;
    }
    /// <summary>
    /// Same selection and confirmation flow as Archive, but the ids go to Clients.Delete. The list
    /// is reloaded through ClientsDeleted.
    /// </summary>
    private void Delete() {
      string clientText;

      if (list0.SelectedItems.Count == 1)
        clientText = "klienta";
      else if (list0.SelectedItems.Count > 1)
        clientText = "klientów (" + list0.SelectedItems.Count.ToString() + ")";
      else {
        ActiveControl = list0;
        return;
      }

      if (MessageBox.Show(this, "Czy na pewno chcesz usunąć " + clientText + " z bazy danych?", "Odpowiedz na pytanie:", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
        ActiveControl = list0;
        return;
      }

      var ids = new System.Collections.ObjectModel.Collection<Guid>();

      foreach (ListViewItem itm in list0.SelectedItems)
        ids.Add((Guid)itm.Tag);

      Clients.Delete(ids);
      ActiveControl = list0;
    }
    private void Modify() {
      // Editing requires exactly one selected item.
      if (list0.SelectedItems.Count != 1) {
        ActiveControl = list0;
        return;
      }

      try {
        Clients.Modify((Guid)list0.SelectedItems[0].Tag, this);
      }
      catch (InvalidOperationException) {
        RefreshList();
      }

      ActiveControl = list0;
    }
    private void OnContentPanelSizeChanged() {
      // Integer division drops the remainder before multiplying. A 455-pixel panel gives 455 / 10
      // = 45, times 3 = 135, not 136.
      infoPanel.Height = contentPanel.Height / 10 * 3;
      infoTextBox0.Width = contentPanel.Width / 2;
    }
    /// <summary>
    /// Toolbar buttons and their context-menu twins are kept in the same state from the selection
    /// count. None selected enables only add. One selected enables everything. Several selected
    /// disables only modify.
    /// </summary>
    private void OnContextMenuStripOpening() {


      if (list0.SelectedItems.Count == 0) {
        add.Enabled =
        addCMS0I.Enabled = true;
        deleteCMS0I.Enabled =
        archiveCMS0I.Enabled =
        przywrocEMK.Enabled =
        modify.Enabled =
        modifyCMS0I.Enabled =
        delete.Enabled =false;

      }
      else if (list0.SelectedItems.Count == 1) {
        add.Enabled =
        addCMS0I.Enabled =
        modify.Enabled =
        modifyCMS0I.Enabled =
        delete.Enabled =
        deleteCMS0I.Enabled =
        archiveCMS0I.Enabled =
        przywrocEMK.Enabled = true;
      }
      else {
        add.Enabled =
        addCMS0I.Enabled =
        modify.Enabled =
        modifyCMS0I.Enabled = false;


	// Re-enables add after the chained assignment above set it false, so with a multiple selection
	// add stays available.
	add.Enabled =
        addCMS0I.Enabled =
        delete.Enabled =
        deleteCMS0I.Enabled =
        archiveCMS0I.Enabled =
        przywrocEMK.Enabled = true;
      }
    }
    public void Szukaj() {
      Szukaj(null);

    }
    /// <summary>
    /// The dialog edits searchSettings through ref and gets the prefilled phrase (empty for null).
    /// On OK the list is filtered in place by removing rows. Removed rows stay gone until the list
    /// is reloaded.
    /// </summary>
    public void Szukaj(string pFraza) {
      var searchSettings = new ParametryPoszukiwaniaKlienta();
      var searchClientForm = new SzukajKlienta(ref searchSettings, pFraza==null?"":pFraza);

      if (searchClientForm.ShowDialog(this) == DialogResult.OK) {
        // Both the phrase and each cell are upper-cased and trimmed, so matching ignores case and
        // outer spaces.
        searchSettings.Fraza = searchSettings.Fraza.ToUpper().Trim();

        list0.BeginUpdate();

        // Walks backwards so that RemoveAt(i) does not shift the indexes of rows still to be
        // checked.
        for (int i = list0.Items.Count - 1; i >= 0; i--) {
          bool hit = false;
          string valueToFind;

          // The search target picks a column: Skrot is column 0, Nazwa column 1, Adres column 2.
          switch (searchSettings.CelSzukania) {
            case CeleSzukania.Adres:
              valueToFind = list0.Items[i].SubItems[2].Text.ToUpper().Trim();
              break;
            case CeleSzukania.Nazwa:
              valueToFind = list0.Items[i].SubItems[1].Text.ToUpper().Trim();
              break;
            case CeleSzukania.Skrot:
              valueToFind = list0.Items[i].SubItems[0].Text.ToUpper().Trim();
              break;
            default:
              return;
          }

          // The match modes are checked in a fixed priority: starts-with, then whole value, then
          // contains. Only the first flag that is set is used.
          if (searchSettings.NaPoczatku) {
            if (valueToFind.StartsWith(searchSettings.Fraza))
              hit = true;
          }
          else if (searchSettings.WCalosci) {
            if (valueToFind == searchSettings.Fraza)
              hit = true;
          }
          else if (searchSettings.ZawieraSie) {
            if (valueToFind.IndexOf(searchSettings.Fraza) >= 0)
              hit = true;
          }
          else
            return;

          if (!hit) {
            list0.Items.RemoveAt(i);
            // The label signals that the list is filtered. It is shown as soon as one row is
            // removed.
            this.szukanieNapis.Visible = true;
          }
        }
        list0.EndUpdate();
      }

      // The dialog is disposed whether or not the search was confirmed.
      searchClientForm.Dispose();
    }
    /// <summary>
    /// For 6 columns, 570 pixels cover the fixed columns (95 + 250 + 100 + 100 = 545) plus 25
    /// spare. The remainder is split between the two middle columns: width 970 gives 400, so 200
    /// each. The 7-column case reserves 100 more.
    /// </summary>
    private void OnList0SizeChanged() {
      try {
        if (list0.Columns.Count == 6 && (list0.Width - 570) > 0) {
          int prefferedWidth = list0.Width - 570;

          list0.Columns[0].Width = 95;
          list0.Columns[1].Width = 250;
          list0.Columns[2].Width = prefferedWidth / 2;
          list0.Columns[3].Width = prefferedWidth / 2;
          list0.Columns[4].Width = 100;
          list0.Columns[5].Width = 100;
        }
        else if (list0.Columns.Count == 7 && (list0.Width - 670) > 0) {
          int prefferedWidth = list0.Width - 670;

          list0.Columns[0].Width = 95;
          list0.Columns[1].Width = 250;
          list0.Columns[2].Width = prefferedWidth / 2;
          list0.Columns[3].Width = prefferedWidth / 2;
          list0.Columns[4].Width = 100;
          list0.Columns[5].Width = 100;
          list0.Columns[6].Width = 100;
        }
        else {
          // Otherwise every column gets an equal share of the width minus 25. With the 13 admin
          // columns from OnLoad and width 1000, each column gets 975 / 13 = 75.
          foreach (ColumnHeader column in list0.Columns)
            column.Width = (list0.Width - 25) / list0.Columns.Count;
        }
      }

      catch { }
    }
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      if (DesignMode)
        return;

      // When the form fills a parent control, the close button is disabled.
      if (Dock == DockStyle.Fill && Parent != null)
        end.Enabled = false;

      sa_faktury = true;
      try {
        this.Cursor = Cursors.WaitCursor;
        Cursor.Show();

        if (czyBezSald == true)
        {
          sa_faktury = false;
        }

        // The two tables are filled one after the other. If the second fill throws, sa_faktury
        // becomes false although faktury may already hold rows.
        if (sa_faktury == true)
        {
          this.dTA_faktury = new DataTableAdapter(this.faktury, "select * from k_faktury where data_wyst>'20061231' order by data_wyst desc", Settings.Default.zaklad2007ConnectionString);
          this.dTA_faktury.Fill();

          this.dTA_fakturyBralerio = new DataTableAdapter(this.fakturyBralerio, "select * from k_faktury where data_wyst>'20141231' order by data_wyst desc", Bralerio.PelvaFen.Properties.Settings.Default.BralerioConnectionString);
          this.dTA_fakturyBralerio.Fill();
        }
      }
      catch (Exception)
      {
        sa_faktury = false;
      }
      finally {
        // The default cursor is restored in finally, so a failed load does not leave the wait
        // cursor on.
        Cursor = Cursors.Default;

      }

      // Added in this order, the icons take indexes 0 and 1 of the image list.
      imageList0.Images.Add(Resources.IClient);
      imageList0.Images.Add(Resources.IClientDisabled);

      // Admins get financial columns. Other users get a contact column instead, lose the info
      // panel and its splitter, and cannot import. Portal and Inne are appended for both, giving
      // 13 or 9 columns.
      if (Users.AuthenticatedUser.IsAdmin) {
        list0.Columns.Add("Skrót", 95);
        list0.Columns.Add("Nazwa / Nazwisko i imię", 250);
        list0.Columns.Add("Adres", 250);
        list0.Columns.Add("Umowa do", 100);
        list0.Columns.Add("Fakturowanie", 120);
        list0.Columns.Add("Opłata", 80);
        list0.Columns.Add("Kwota", 80);
        list0.Columns.Add("Zaległość", 80);
        list0.Columns.Add("Suma faktur", 80);
        list0.Columns.Add("Indeksacja", 150);
        list0.Columns.Add("Referencje", 60);
      }
      else {
        list0.Columns.Add("Skrót", 95);
        list0.Columns.Add("Nazwa / Nazwisko i imię", 250);
        list0.Columns.Add("Adres", 250);
        list0.Columns.Add("Umowa do", 100);
        list0.Columns.Add("Kontakt", 150);
        list0.Columns.Add("Fakturowanie", 120);
        list0.Columns.Add("Referencje", 60);
        infoPanel.Enabled = false;
        contentPanel.Controls.Remove(infoPanel);
        contentPanel.Controls.Remove(splitter0);
        importTS0I.Enabled = false;
      }
      list0.Columns.Add("Portal", 60);
      list0.Columns.Add("Inne", 40);

      // Sorts by column 1, the name column, ascending.
      list0.LVColumnSorter.SortColumn = 1;
      list0.LVColumnSorter.Order = SortOrder.Ascending;
      list0.Sort();

      // Layout, menu state and list contents are computed once here, because the matching event
      // handlers are only attached below.
      OnList0SizeChanged();
      OnContentPanelSizeChanged();
      OnContextMenuStripOpening();
      RefreshList();

      add.Click += (sender, args) => Add();
      addCMS0I.Click += (sender, args) => Add();

      // Each change event reloads the list. Add and modify pass the affected client's Id; archive
      // and delete reload without one.
      Clients.ClientAdded += x => RefreshList(x.Id, x.Id);

      archiveCMS0I.Click += (sender, args) => Archive();

      Clients.ClientsArchived += args => RefreshList();
      delete.Click += (sender, args) => Delete();
      deleteCMS0I.Click += (sender, args) => Delete();

      Clients.ClientsDeleted += args => RefreshList();

      modify.Click += (sender, args) => Modify();
      modifyCMS0I.Click += (sender, args) => Modify();

      Clients.ClientModified += x => RefreshList(x.Id, x.Id);

      contextMenuStrip0.Opening += (sender, args) => OnContextMenuStripOpening();

      list0.SizeChanged += (sender, args) => OnList0SizeChanged();
      // A selection change updates the enabled commands and the info panel with UpdateInfo(false).
      list0.SelectedIndexChanged += (sender, args) => {
        OnContextMenuStripOpening();
        UpdateInfo(false);
      };
      // Double-click or Enter opens the editor only when modify is enabled, which means exactly
      // one item is selected.
      list0.ItemActivate += (sender, args) => { if (modify.Enabled) Modify(); };


      // Users outside a three-name list have the invoice, payment, print and JPK items hidden. The
      // following name checks re-show some of them, so they must run after this block.
      if (!(Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "pnowak" || Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "knowakowa" || Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "knowak"))
      {
        this.wysljFakturyCMS.Visible = false;

        this._wyswietlFakturyNEXOEMK.Enabled = false;
        this._wyswietlFakturyNEXOEMK.Visible = false;

        this.listaFakturCMS.Visible = false;
        this.listaZaleglosciCMS.Visible = false;
        this.listaFakturTejFirmyCMS.Visible = false;
        this.wyrukujDuplikatFakturyCMS.Visible = false;
        this.rejestracjaZaplatCMS.Visible = false;
        this.wydrukiCMS.Visible = false;
        this.rejestracjaFakturCMS.Visible = false;
        this.stworzJPK.Visible = false;
       

        this.wyrukujFakturyCMS.Visible = false;


      }

      if (Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "mlis" || Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "tbak")
      {
        listaFakturTejFirmyCMS.Visible = true;
        this.wyrukujFakturyCMS.Visible = true;

      }

      if (Bralerio.PelvaFen.Security.Users.AuthenticatedUser.Name == "knowakowa")
      {
        this.listaZaleglosciCMS.Visible = true;
        this.wysljFakturyCMS.Visible = true;
        this.wyrukujFakturyCMS.Visible = true;
        this.wyrukujDuplikatFakturyCMS.Visible = true;
        this.listaFakturTejFirmyCMS.Visible = true;
      }

      // Only the first selected client is used, and nothing happens with an empty selection.
      this.listaFakturTejFirmyCMS.Click += (sender, args) => { if (list0.SelectedItems.Count > 0) ListaFaktur(false,(Guid) list0.SelectedItems[0].Tag,null); };
      this.stworzJPK.Click += (sender, args) => { StworzJPK(katalogKSEF); };
      this.wysljFakturyCMS.Click += (sender, args) => WyslijFaktury();
      this.wyslijMonitEMK.Click += (sender, args) => WyslijMonit();
      this.wygenerujKSEF.Click += (sender, args) => WygenerujKSEF();
      // Both print items call the same method; the last argument chooses duplicate printing.
      this.wyrukujFakturyCMS.Click += (sender, args) => WydrukujFaktury("",0,false);
      this.wyrukujDuplikatFakturyCMS.Click += (sender, args) => WydrukujFaktury("",0, true);
      this.listaZaleglosciCMS.Click += (sender, args) => ListaFaktur(true, Guid.Empty, null);
      this.rejestracjaZaplatCMS.Click += (sender, args) => RejestracjaZaplat();
      this.rejestracjaFakturCMS.Click += (sender, args) => RejestracjaFaktur();
      this.listaFakturCMS.Click += (sender, args) => ListaFaktur(false, Guid.Empty, null);
      this._wyswietlFakturyNEXOEMK.Click += (sender, args) => ListaFakturNEXO();
      this.wyrukujListeWydatkowCMS.Click += (sender, args) => WeryfikacjaFakturowan();
      this._weryfikujWyciagEMK.Click += (sender, args) => WeryfikujWyciag();
      this._weryfikujZaplateZWyciaguEMK.Click += (sender, args) => WeryfikujWyciag1();      
      this.wyrukujListeWydatkowMiesiacamiCMS.Click += (sender, args) => ListaWydatkowMiesiacami();
      this.listaKontrahentówToolStripMenuItem.Click += (sender, args) => ListaKientow();
      this.end.Click += (sender, args) => Close();
      this.contentPanel.SizeChanged += (sender, args) => OnContentPanelSizeChanged();
      this.weryfikacjaPodwyzekToolStripMenuItem.Click += (sender, args) => ListaPodwyzek();

      // Toggling the archived view reloads the list, which also drops any search filter.
      archivedTS0I.CheckedChanged += (sender, args) => {
        RefreshList();
        ActiveControl = list0;
      };
      importTS0I.Click += (sender, args) => {
        Bralerio.PelvaFen.Clients.Functions.PrometeusImport();
        RefreshList();
      };
      // These tool items are created at runtime. Their Name values identify them in the drop-down
      // collection.
      toolsTS0I.DropDownItems.Add("Przepisanie numerów ID klientów", null, (sender, args) => { Bralerio.PelvaFen.Clients.Functions.RecreateClientIDs(); RefreshList(); }).Name = "recreateIdsTS0I";
      toolsTS0I.DropDownItems.Add("Import RCP z czytnika kart", null, (sender, args) => Bralerio.PelvaFen.Functions.RCPImport.PerformImport()).Name = "rcpImportTS0I";

      przywrocEMK.Click += (sender, args) => {
        UnArchive();
        ActiveControl = list0;
      };
      szukajEPN.Click += (sender, args) => {
        Szukaj();
        ActiveControl = list0;
      };
      // Clicking the body of a split button opens its drop-down, not just its arrow.
      toolsTS0I.Click += (sender, args) => toolsTS0I.ShowDropDown();
      // Typing a letter or digit opens the search dialog with that character prefilled. Marking
      // the key handled stops the list's own incremental search.
      list0.KeyPress += list0_KeyPress;
      optionsTS0I.Click += (sender, args) => optionsTS0I.ShowDropDown();

      // The balance-less mode hides the info panel after the non-admin branch may already have
      // removed it.
      if (czyBezSald == true)
      {
        this.infoPanel.Enabled = false;
        this.infoPanel.Visible = false;
        this.splitter0.Enabled = false;
        this.splitter0.Visible = false;

      } 
      
      // Filled last, after the column set and panel visibility are settled.
      UpdateInfo(true);
    }
    private void list0_KeyPress(object sender, KeyPressEventArgs e) {
      if (!Char.IsLetterOrDigit(e.KeyChar))
        return;

      Szukaj(e.KeyChar.ToString());
      e.Handled = true;
    }
    public void RejestracjaFaktur()
    {

      // Opens the invoice registration dialog for the current year modally and disposes it once it
      // closes.
      FFaktury f = new FFaktury(DateTime.Now.Year.ToString());

      f.ShowDialog();
      f.Dispose();

    }
  }
}
