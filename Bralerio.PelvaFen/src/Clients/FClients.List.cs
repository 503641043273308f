/*
 * Fills the client list view from the clients table and shows details and invoice totals in two
 * info boxes. RefreshList reads the clients, keeps the table in klienci and takes per-counterparty
 * sums from SumyFaktur. It then builds one list item per client, with a wider column set for
 * administrators, and reselects and scrolls to clients by Guid. Finally it calls UpdateInfo, which
 * finds the selected item's Tag in klienci and walks both invoice tables again for that client's
 * invoices or for overall totals. Invoices are matched to clients by trimmed, upper-cased
 * KONTRAHENT against symbol, and all invoice work is skipped while sa_faktury is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.PelvaFen.Contacts;
using Bralerio.PelvaFen.IntegracjaNEXO;
using Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;
using Bralerio.PelvaFen.Security;
using FastReport;
using Milanix.CommonComponents.Forms;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Clients
{
    /// <summary>
    /// Lista klientów, panel informacji oraz wydruki, pliki i weryfikacje wywoływane z menu okna.
    /// </summary>
    public partial class FClients : CForm
    {
        /// <summary>
        /// Every amount is formatted with N2 in this culture, so 1234.5 shows as "1 234,50": a
        /// space as group separator and a comma before the decimals.
        /// </summary>
        private static readonly CultureInfo sv = CultureInfo.CreateSpecificCulture("sv-SE");
        /// <summary>Klienci wczytani ostatnio przez RefreshList; z nich panel informacji bierze wskazanego.</summary>
        private DMDataSet.clientsDataTable klienci;

        private void toolStrip0_ItemClicked(object sender, ToolStripItemClickedEventArgs e) { }
        private void splitter0_SplitterMoved(object sender, SplitterEventArgs e) { }
        private void list0_SelectedIndexChanged(object sender, EventArgs e) { }
        private void contentPanel_Paint(object sender, PaintEventArgs e) { }

        /// <summary>
        /// F5 przywraca pełną listę klientów po wyszukiwaniu (napis szukanieNapis).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 is consumed here and returns true, so the key goes no further; every other key
            // takes the normal path through the base class.
            if (keyData == Keys.F5)
            {
                // Both target ids are Guid.Empty, so the rebuilt list gets no chosen selection or
                // scroll target.
                RefreshList();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void RefreshList()
        {
            RefreshList(Guid.Empty, Guid.Empty);
        }

        /// <summary>
        /// Buduje listę z tabeli clients (archiwalni tylko przy zaznaczonym archivedTS0I), w kolumnach
        /// dodanych w OnLoad; pTopId - klient pokazany na liście, pSelectedId - klient wskazany.
        /// </summary>
        public void RefreshList(Guid pTopId, Guid pSelectedId)
        {
            // A fresh table is filled on each refresh, so rows removed in the database disappear
            // instead of lingering from the previous load.
            DMDataSet.clientsDataTable clients = new DMDataSet.clientsDataTable();
            using (DataTableAdapter adapter = new DataTableAdapter(clients, archivedTS0I.Checked ? "select * from clients" : "select * from clients where archiw = 0"))
                adapter.Fill();
            // The table is stored before the list is rebuilt, because UpdateInfo at the end of
            // this method looks the selected row up in klienci.
            klienci = clients;
            // The sums are keyed by trimmed, upper-cased counterparty code and stay empty when
            // invoices were not loaded, so every sum cell is then blank.
            Dictionary<string, decimal[]> invoices = SumyFaktur();
            // The admin flag decides how many sub-items each row gets: six after the date for
            // administrators, two otherwise. This must match the column layout, or values land
            // under the wrong headers.
            bool admin = Users.AuthenticatedUser.IsAdmin;

            // BeginUpdate stops redrawing while hundreds of items are added; EndUpdate below
            // repaints once after the sort.
            list0.BeginUpdate();
            list0.Items.Clear();
            // Contact lookups for all rows run inside one serial query; the finally block ends it
            // even when building a row throws.
            ContactInfo.BeginSerialQuery();
            try
            {
                foreach (DMDataSet.clientsRow client in clients)
                {
                    // Image index 1 marks archived clients and 0 active ones, in the list's image
                    // list.
                    ListViewItem item = new ListViewItem(client.skrot.Trim(), client.archiw ? 1 : 0);
                    item.SubItems.Add(client.firma.Trim());
                    // The outer Trim removes the joining space when either part is empty, so "ul.
                    // Polna 3" with no town stays "ul. Polna 3".
                    item.SubItems.Add((client.adres.Trim() + " " + client.miejscow.Trim()).Trim());
                    // The column default of 1900-01-01 has Year 1900, which fails the > 1900 test,
                    // so clients with no agreement date get an empty cell.
                    item.SubItems.Add(client.dat_umo.Year > 1900 ? client.dat_umo.ToString("yyyy-MM-dd") : "");
                    if (admin)
                    {
                        decimal[] sums;
                        // The lookup uses the same trimmed, upper-cased form as SumyFaktur's keys;
                        // when nothing matches, sums stays null and both sum cells are empty.
                        invoices.TryGetValue(client.symbol.Trim().ToUpper(), out sums);
                        item.SubItems.Add(client.sealsman.Trim());
                        item.SubItems.Add(client.typ_oplaty.Trim());
                        item.SubItems.Add(client.kwota.ToString("N2", sv));
                        // Unpaid ([1]) comes before gross ([0]) in the column order.
                        item.SubItems.Add(sums == null ? "" : sums[1].ToString("N2", sv));
                        item.SubItems.Add(sums == null ? "" : sums[0].ToString("N2", sv));
                        // Shows the first line of privinfo containing INDEKS in any letter case.
                        // For "abc\r\nIndeks 12" the split gives "abc", "", "Indeks 12", so
                        // "Indeks 12" is shown. With no such line the cell is empty.
                        item.SubItems.Add(client.privinfo.Split('\r', '\n').FirstOrDefault(l => l.ToUpper().IndexOf("INDEKS") >= 0) ?? "");
                    }
                    else
                    {
                        ContactInfo contact;
                        // For non-administrators the column shows the short name of the contact
                        // whose id is stored in kontakt, or an empty cell when no such contact is
                        // found.
                        item.SubItems.Add(ContactInfo.GetContactInfo(out contact, client.kontakt) ? contact.ToString() : "");
                        item.SubItems.Add(client.sealsman.Trim());
                    }
                    item.SubItems.Add(client.referencje ? "tak" : "");
                    item.SubItems.Add(client.portal ? "tak" : "");
                    item.SubItems.Add(client.privinfo.Trim().Length > 0 ? "*" : "");
                    // The Tag carries the client id as a Guid for reselection and for UpdateInfo;
                    // an id that is not in Guid form throws FormatException here.
                    item.Tag = new Guid(client.id.Trim());
                    list0.Items.Add(item);
                }
            }
            finally
            {
                ContactInfo.EndSerialQuery();
            }
            // Sorting happens before EndUpdate, so the selection scan below sees the final order.
            list0.Sort();
            list0.EndUpdate();
            // The search caption is hidden because the list now shows all loaded clients again,
            // not a search result.
            szukanieNapis.Visible = false;

            // A single pass handles both targets, which may be the same item or different items.
            foreach (ListViewItem item in list0.Items)
            {
                if ((Guid)item.Tag == pSelectedId)
                    item.Selected = item.Focused = true;
                if ((Guid)item.Tag == pTopId)
                    item.EnsureVisible();
            }
            // With pAll false the info panel shows the selected client if exactly one is selected,
            // else the client count.
            UpdateInfo(false);
        }

        /// <summary>
        /// Sumy faktur obu baz według kodu kontrahenta: [0] wartość brutto, [1] niezapłacone (druga
        /// baza liczy KWOTA zamiast BRUTTO); pusto, gdy faktur nie wczytano (sa_faktury).
        /// </summary>
        private Dictionary<string, decimal[]> SumyFaktur()
        {
            Dictionary<string, decimal[]> sums = new Dictionary<string, decimal[]>();
            // Without loaded invoices the dictionary stays empty and callers treat every client as
            // having no sums.
            if (!sa_faktury)
                return sums;
            foreach (DMDataSet.K_FAKTURYDataTable table in new[] { faktury, fakturyBralerio })
            {
                foreach (DMDataSet.K_FAKTURYRow row in table)
                {
                    // Index 0 is passed for rows of faktury and 1 for rows of fakturyBralerio, so
                    // each table's amount is taken its own way.
                    decimal amount = Brutto(row, table == faktury ? 0 : 1);
                    string key = row.KONTRAHENT.Trim().ToUpper();
                    // The first invoice of a counterparty creates its two-slot array, [0] gross
                    // and [1] unpaid, both starting at zero.
                    if (!sums.ContainsKey(key))
                        sums[key] = new decimal[2];
                    sums[key][0] += amount;
                    // Payments are subtracted and clamped at zero. For amount 1000 with ZKWOTA1
                    // 400 and ZKWOTA2 700 the result is -100, which counts as 0, so an overpaid
                    // invoice cannot lower the unpaid total.
                    sums[key][1] += Math.Max(0, amount - row.ZKWOTA1 - row.ZKWOTA2);
                }
            }
            return sums;
        }

        /// <summary>
        /// Panel informacji: dane wskazanego klienta i jego faktury; pAll lub brak wskazania - sumy
        /// wszystkich faktur. Faktury tylko gdy wczytano je w OnLoad (sa_faktury).
        /// </summary>
        public void UpdateInfo(bool pAll)
        {
            DMDataSet.clientsRow client = null;
            // Details appear only for exactly one selected item; multi-selection, no selection or
            // pAll fall through to the summary view.
            if (!pAll && list0.SelectedItems.Count == 1 && klienci != null)
                client = (DMDataSet.clientsRow)klienci.Rows.Find(list0.SelectedItems[0].Tag.ToString());

            // With no single client, the first box shows the number of items currently on the
            // list.
            if (client == null)
                infoTextBox0.Text = "Klientów na liście: " + list0.Items.Count;
            else
                infoTextBox0.Text = string.Join("\r\n", new[] { client.firma.Trim(), (client.adres.Trim() + " " + client.miejscow.Trim()).Trim(),
                    "NIP: " + client.nipfirmy.Trim(), "Tel.: " + client.tel0.Trim(), "E-mail: " + client.email0.Trim(), "", client.privinfo.Trim() });

            // Without invoices the second box is cleared and the method ends, so it never shows
            // figures from an earlier state.
            if (!sa_faktury)
            {
                infoTextBox1.Text = string.Empty;
                return;
            }
            List<string> lines = new List<string>();
            decimal gross = 0, unpaid = 0;
            int count = 0;
            foreach (DMDataSet.K_FAKTURYDataTable table in new[] { faktury, fakturyBralerio })
            {
                foreach (DMDataSet.K_FAKTURYRow row in table)
                {
                    // Uses the same trimmed, upper-cased match as SumyFaktur, so the totals here
                    // agree with the list's sum columns.
                    if (client != null && row.KONTRAHENT.Trim().ToUpper() != client.symbol.Trim().ToUpper())
                        continue;
                    decimal amount = Brutto(row, table == faktury ? 0 : 1);
                    // Unpaid is clamped at zero exactly as in SumyFaktur.
                    decimal saldo = Math.Max(0, amount - row.ZKWOTA1 - row.ZKWOTA2);
                    count++;
                    gross += amount;
                    unpaid += saldo;
                    // Per-invoice lines are built only for a single client; the all-invoices view
                    // shows just the header totals.
                    if (client != null)
                        lines.Add(row.DATA_WYST + "  " + ((int)row.NUM_FAKT) + "/" + row.OZNACZENIE.Trim() + "  " + amount.ToString("N2", sv) + (saldo > 0 ? "  do zapłaty: " + saldo.ToString("N2", sv) : ""));
                }
            }
            // The header goes in at index 0 after the loop, because the totals are known only
            // then. With no matching invoices it reads "Faktur: 0, brutto: 0,00, niezapłacone:
            // 0,00".
            lines.Insert(0, "Faktur: " + count + ", brutto: " + gross.ToString("N2", sv) + ", niezapłacone: " + unpaid.ToString("N2", sv));
            infoTextBox1.Text = string.Join("\r\n", lines);
        }
    }
}
