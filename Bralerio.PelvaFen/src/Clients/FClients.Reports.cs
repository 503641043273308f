/*
 * Builds four reports by loading rows from one or two databases into typed tables, then filtering
 * and matching them in memory. Each report writes string-only rows into a new tablica1 inside a
 * DataSet and passes the result to a register or print routine. Payment registration lists
 * invoices with money still owed from both databases, separated by a marker row. The client list
 * joins clients with contractor names and their latest invoice, the expense report merges bank
 * rows by month, and billing verification lists active clients whose latest invoice is stale or
 * differs from their amount. tablica1 and sumaBrutto are shared fields that each run overwrites.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Data;

using Milanix.DataComponents.Sql;
using Milanix.CommonComponents.Forms;


namespace Bralerio.PelvaFen.Clients
{
    public partial class FClients : CForm
    {

        /// <summary>
        /// Asks for an issue-date range, then collects invoices that still have money owed into one
        /// table for RejestrujZestawZaplat. Rows from the zaklad2007 database come first, with 0
        /// passed to Pozycja1. A '---' row follows, then rows from the Bralerio database with 1.
        /// Each invoice's contractor email is looked up in the K_KONTR table of the same database.
        /// </summary>
        public void  RejestracjaZaplat()
		{
            WydrukFaktur wf = new WydrukFaktur();
            wf.dataOd.Value = new DateTime(DateTime.Now.Year,1,1);
            // The invoice, e-mail and due-date controls are hidden because this report reads only
            // the two dates and the two skip checkboxes.
            wf.label2.Visible = false;
            wf.faktury.Visible =false;
            wf.pomijacEmail.Visible =false;
            wf.termin.Text = "";
            wf.termin.Visible = false;
            // Cancelling the dialog ends the method before any database is queried.
            if (wf.ShowDialog() != DialogResult.OK) return;
            // The format gives yyyy-MM-dd, and removing the dashes leaves eight digits, yyyyMMdd.
            // At this fixed width the text comparisons in the SQL follow date order, and both ends
            // of the range are inclusive.
            string data1od = wf.dataOd.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
            string data1do = wf.dataDo.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
			// The same query text is sent to both databases; only the connection string differs.
			string sqlZapytanie1="select * from K_FAKTURY  where data_wyst>='" + data1od + "'  and  data_wyst<='" + data1do + "' order by num_fakt";
            string sqlZapytanieKod = "select * from K_KONTR";
			           
            DMDataSet.K_FAKTURYDataTable tabela1 = new DMDataSet.K_FAKTURYDataTable();
			DataTableAdapter dtaTransakcja1=new DataTableAdapter(tabela1, sqlZapytanie1,Properties.Settings.Default.zaklad2007ConnectionString);

            DMDataSet.K_FAKTURYDataTable tabela2 = new DMDataSet.K_FAKTURYDataTable();
            DataTableAdapter dtaTransakcja2 = new DataTableAdapter(tabela2, sqlZapytanie1, Properties.Settings.Default.BralerioConnectionString);

            DMDataSet.K_KONTRDataTable tabelaKod1 = new DMDataSet.K_KONTRDataTable();
            DataTableAdapter dtaKod1 = new DataTableAdapter(tabelaKod1, sqlZapytanieKod, Properties.Settings.Default.zaklad2007ConnectionString);

            DMDataSet.K_KONTRDataTable tabelaKod2 = new DMDataSet.K_KONTRDataTable();
            DataTableAdapter dtaKod2 = new DataTableAdapter(tabelaKod2, sqlZapytanieKod, Properties.Settings.Default.BralerioConnectionString);

            // wypełnienie tablicy danymi z bazy danych
            dtaTransakcja1.Fill();
            dtaTransakcja2.Fill();
            dtaKod1.Fill();
            dtaKod2.Fill();
            

            System.Data.DataSet zestaw=new System.Data.DataSet("zestaw");
			// Every column is a string, so amounts and dates are stored already formatted for
			// printing.
			tablica1=new DataTable("tablica1");
			zestaw.Tables.Add(tablica1);
            tablica1.Columns.Add(new System.Data.DataColumn("NABYWCA", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("DATA_WYST", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NETTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("BRUTTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("TRESC", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMERFAKTURY", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("SALDO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("EMAIL", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMER", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OZNACZENIE", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OO", typeof(string)));

            // The shared totals are cleared so that values from an earlier report in this form do
            // not carry into this one.
            sumaBrutto = 0;
            sumaNetto = 0;
            sumaSaldo = 0;

            foreach (DMDataSet.K_FAKTURYRow row in tabela1.Rows)
            {
                // An invoice is kept only if it still has money owed: gross minus both ZKWOTA
                // amounts must be positive. For example, 1000 - 600 - 400 = 0 is skipped, while
                // 1000 - 600 - 300 = 100 is listed.
                if (row.BRUTTO - row.ZKWOTA1 - row.ZKWOTA2 <= 0) continue;


                string nazwa = "";
                string email = "";

                if (wf.pomijacOpieki.Checked)
                {
                    // With pomijacOpieki checked, any invoice whose trimmed OZNACZENIE is exactly
                    // two characters long is left out.
                    if (row.OZNACZENIE.Trim().Length == 2) continue;
                }

                if (wf.pomijacUslugi.Checked)
                {
                    // With pomijacUslugi checked, markings that are three characters long after
                    // trimming are left out unless they contain an upper-case L. For example,
                    // 'ABL' stays and 'ABC' goes.
                    if (row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") <0) continue;
                }

                foreach (DMDataSet.K_KONTRRow rowKod in tabelaKod1.Rows)
                {
                    // KOD and KONTRAHENT are compared without trimming, so a contractor is found
                    // only when both codes match exactly, padding included. The first match wins;
                    // with no match the email stays empty.
                    if(rowKod.KOD==row.KONTRAHENT)
                    {
                        nazwa = row.KONTRAHENT.Trim() + " - " + rowKod.NAZWA;
                        email = rowKod.EMAIL;
                        break;
                    }
                }
                // Pozycja1 turns the invoice into a row for tablica1. Rows.Add accepts only rows
                // created by tablica1's own NewRow, so the returned row must come from that table.
                tablica1.Rows.Add(Pozycja1(row,0,row.KONTRAHENT,email));

              
            }

            // This row has only NUMERFAKTURY set, to '---', and separates the two databases'
            // invoices. Its other columns stay null.
            DataRow row1 = tablica1.NewRow();
            row1["NUMERFAKTURY"] = "---";
            tablica1.Rows.Add(row1);

          

            foreach (DMDataSet.K_FAKTURYRow row in tabela2.Rows)
            {
                // For the second database, the amount owed is KWOTA rather than BRUTTO, less the
                // same two ZKWOTA amounts.
                if (row.KWOTA - row.ZKWOTA1 - row.ZKWOTA2 <= 0) continue;


                if (wf.pomijacOpieki.Checked)
                {
                    if (row.OZNACZENIE.Trim().Length == 2) continue;
                }

                if (wf.pomijacUslugi.Checked)
                {
                    if (row.OZNACZENIE.Trim().Length == 3 && row.OZNACZENIE.IndexOf("L") < 0) continue;
                }

                string nazwa = "";
                string email = "";

                foreach (DMDataSet.K_KONTRRow rowKod in tabelaKod2.Rows)
                {
                    if (rowKod.KOD == row.KONTRAHENT)
                    {
                        nazwa = row.KONTRAHENT.Trim() + " - " + rowKod.NAZWA;
                        email = rowKod.EMAIL;
                        break;
                    }
                }
                tablica1.Rows.Add(Pozycja1(row, 1, row.KONTRAHENT, email));


            }

         

            // Only the report table is passed on, not the whole DataSet.
            RejestrujZestawZaplat(zestaw.Tables[0]);


        }        
       
        /// <summary>
        /// Builds a client list without showing the dialog. The range, from the first day of last
        /// year to the last day of this year, is read back from the preset date pickers. Each
        /// client with a non-zero amount is joined with its contractor name and its latest Bralerio
        /// invoice in that range. The list is printed by DrukujZestawListaKontrahentow.
        /// </summary>
        public void ListaKientow()
		{
            WydrukFaktur wf = new WydrukFaktur();
            DateTime dataOd =DateTime.Now;
			DateTime dataDo=DateTime.Now;
            dataOd = new DateTime(DateTime.Now.Year-1, 1, 1);
            dataDo = new DateTime(DateTime.Now.Year, 12, 31);
            wf.dataOd.Value = dataOd;
            wf.dataDo.Value = dataDo;
            wf.label2.Visible = false;
            wf.faktury.Visible = false;
            wf.pomijacEmail.Visible = false;
			string data1od=wf.dataOd.Value.ToString("yyyy-MM-dd").Replace("-","").Substring(0,8);
			string data1do=wf.dataDo.Value.ToString("yyyy-MM-dd").Replace("-","").Substring(0,8);

            DataRow row1;
                                            
			string wzor="N2";
            // Because of ordering by data_wyst, the last matching invoice in the loop below is the
            // most recent one.
            string sqlZapytanie1 = "select * from K_FAKTURY  where  data_wyst>='" + data1od + "'  and  data_wyst<='" + data1do + "' order by data_wyst";
            string sqlZapytanie2 = "select * from K_KONTR ";
            DMDataSet.clientsDataTable tabela = new DMDataSet.clientsDataTable();
            // This adapter is built without a connection string, while the invoice and contractor
            // tables name the Bralerio connection explicitly.
            DataTableAdapter dta1 = new DataTableAdapter(tabela, "select * from clients  order by typ_oplaty,firma");
            // A load error is passed on, so no list is printed from missing client rows.
            dta1.Fill();
             DMDataSet.K_FAKTURYDataTable tabela1b = new DMDataSet.K_FAKTURYDataTable();
            DataTableAdapter dta1b = new DataTableAdapter(tabela1b,sqlZapytanie1 ,Properties.Settings.Default.BralerioConnectionString);

            DMDataSet.K_KONTRDataTable tabela2 = new DMDataSet.K_KONTRDataTable();
            DataTableAdapter dta2 = new DataTableAdapter(tabela2, sqlZapytanie2, Properties.Settings.Default.BralerioConnectionString);

            // wypełnienie tablicy danymi z bazy danych
            dta1b.Fill();
            dta2.Fill();
            

            System.Data.DataSet zestaw=new System.Data.DataSet("zestaw");
			tablica1=new DataTable("tablica1");
			zestaw.Tables.Add(tablica1);
            tablica1.Columns.Add(new System.Data.DataColumn("NABYWCA", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("DATA_WYST", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NETTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("BRUTTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("TRESC", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMERFAKTURY", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("SALDO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMER", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OZNACZENIE", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("EMAIL", typeof(string)));


            foreach (DMDataSet.clientsRow row in tabela.Rows)
            {
                string nazwa=row.firma;
                string data = "";
                decimal kwota = 0;
                string data1 = "";
                if (row.kwota == 0) continue;

              
                // Clients whose salesman text contains TECHNO, in any letter case, are left out.
                if (row.sealsman.ToUpper().IndexOf("TECHNO") >= 0) continue;
                
                string opis = "";

                foreach (DMDataSet.K_KONTRRow rowKod in tabela2.Rows)
                {
                    // Both sides are trimmed, but only the client symbol is upper-cased, so KOD
                    // must already be upper-case to match.
                    if (rowKod.KOD.Trim() == row.symbol.ToUpper().Trim())
                    {
                        opis = rowKod.NAZWA;
                        break;
                    }
                }
                // Each matching invoice overwrites kwota and data1, so afterwards they hold the
                // latest invoice's NETTO + ANETTO and its date. For example, nets of 500 and then
                // 600 with ANETTO 50 leave 650. DATA_WYST is read as yyyyMMdd and rewritten as
                // dd/MM/yyyy from characters 6-7, 4-5 and 0-3. It needs at least eight characters,
                // or Substring throws.
                foreach (DMDataSet.K_FAKTURYRow rowKod in tabela1b.Rows)
                {
                    if (rowKod.KONTRAHENT.Trim() == row.symbol.ToUpper().Trim())
                    {
                        kwota = rowKod.NETTO + rowKod.ANETTO;
                        if (data == "") data = rowKod.DATA_WYST.Substring(6, 2) + "/" + rowKod.DATA_WYST.Substring(4, 2) + "/" + rowKod.DATA_WYST.Substring(0, 4);
                        data1 = rowKod.DATA_WYST.Substring(6, 2) + "/" + rowKod.DATA_WYST.Substring(4, 2) + "/" + rowKod.DATA_WYST.Substring(0, 4);
                    }
                  
                }

                // An archived client is dropped when no invoice matched, or the latest one has
                // zero net (kwota is still 0). It is also dropped when that invoice's date text
                // does not contain the current year.
                if (row.archiw)
                {
                    if (kwota == 0) continue;
                }
                if (row.archiw)
                {
                    if (data1.IndexOf(DateTime.Now.Year.ToString()) < 0) continue;
                }

                if (opis.Length == 0) opis = opis ?? "";

                row1 = tablica1.NewRow();
                // For a payment type containing do_za, the client's own amount replaces the
                // invoice amount. Otherwise NETTO shows the latest invoice's net, or 0,00 when
                // none matched.
                if(row.typ_oplaty.IndexOf("do_za")>=0)kwota=row.kwota;
                row1["NABYWCA"] = row.symbol;    
                            
                // sv-SE N2 groups thousands with a space-like separator and uses a decimal comma,
                // so 1234.5 becomes 1 234,50.
                row1["NETTO"] = kwota.ToString(wzor, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE"));

                // Columns are reused with other meanings in this report: BRUTTO holds the payment
                // type, DATA_WYST the contractor name, NUMERFAKTURY the date the client was added,
                // and SALDO the index note.
                row1["BRUTTO"] = row.typ_oplaty;
                // The contract date and 'określony' are written only when the short-date text
                // contains no '19'; otherwise TRESC and OO stay null.
                if (row.dat_umo.ToShortDateString().IndexOf("19") < 0)
                {
                    row1["TRESC"] = row.dat_umo.ToShortDateString();
                    row1["OO"] = "określony";
                }
                row1["DATA_WYST"] = opis;
                row1["NUMERFAKTURY"] = row.dodany.ToShortDateString();
                if (row.archiw) row1["EMAIL"] ="archiwalny";
                string ind = "";
                // Only the text before the first carriage return is examined. Split always returns
                // at least one element, so head[0] exists even without a line break.
                string[] head = row.privinfo.Split('\r');
                if (row.privinfo.ToUpper().IndexOf("INDEKS") >= 0)
                {
                    row.privinfo = row.privinfo ?? "";
                }
               
                if (head.Length > 0)
                {
                    // The first line goes to SALDO when it contains IND or INFLA in any letter
                    // case; otherwise SALDO is an empty string.
                    if (head[0].ToUpper().IndexOf("IND")>=0 || head[0].ToUpper().IndexOf("INFLA") >= 0) ind = head[0];
                }
                row1["SALDO"] = ind;
               
                tablica1.Rows.Add(row1);
                
              
            }
                       
            DrukujZestawListaKontrahentow(zestaw); 

        
		}
		
		
		
        /// <summary>
        /// Asks for an entry-date range and loads the K_PKO rows for it from the zaklad2007
        /// database. Pozycja2 turns each bank row into report rows, which are merged into one row
        /// per seven-character DATA_WYST key, with BRUTTO added up. A blank row and a bold SUMA row
        /// follow, and DrukujZestaw3 prints the set.
        /// </summary>
        public void ListaWydatkowMiesiacami()
        {
            WydrukWydatkow wf = new WydrukWydatkow();
            wf.dataOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
            wf.label2.Visible = false ;
            if (wf.ShowDialog() != DialogResult.OK) return;



            string data1od = wf.dataOd.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
            string data1do = wf.dataDo.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
            System.Data.DataRow row1;

            string wzor = "N2";
            // Rows arrive in data_wpr order, and each key keeps the position where it first
            // appears.
            string sqlTransakcja1 = "select * from K_PKO  where data_wpr>='" + data1od + "'  and  data_wpr<='" + data1do + "' order by data_wpr";
            DMDataSet.K_PKODataTable tabela1 = new DMDataSet.K_PKODataTable();
            DataTableAdapter dtaTransakcja1 = new DataTableAdapter(tabela1, sqlTransakcja1, Properties.Settings.Default.zaklad2007ConnectionString);

           

            // wypełnienie tablicy danymi z bazy danych
            dtaTransakcja1.Fill();
           
           

            System.Data.DataSet zestaw = new System.Data.DataSet("zestaw");
            tablica1 = new DataTable("tablica1");
            zestaw.Tables.Add(tablica1);
            tablica1.Columns.Add(new System.Data.DataColumn("NABYWCA", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("DATA_WYST", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NETTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("BRUTTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("TRESC", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMERFAKTURY", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("SALDO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMER", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OZNACZENIE", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OO", typeof(string)));

            // sumaBrutto is cleared here and printed in the SUMA row. The code between does not
            // add to it directly, so the total is whatever the calls in the loop leave in the
            // field.
            sumaBrutto = 0;
            foreach (DMDataSet.K_PKORow row in tabela1.Rows)
            {
                // The returned list can hold any number of rows, and each is merged on its own.
                List<DataRow> dr=  Pozycja2(row,wf.kod1.Text );

                for (int a = 0; a < dr.Count; a++)
                {
                    // The first seven characters of DATA_WYST become the grouping key. The value
                    // must be at least that long, or Substring throws.
                    dr[a]["DATA_WYST"] = dr[a]["DATA_WYST"].ToString().Substring(0, 7);
                    int la = -1;
                    // This is a linear search over every row for the key. Since a key is added
                    // only when absent, at most one row matches.
                    for (int b = 0; b < tablica1.Rows.Count; b++) if (tablica1.Rows[b]["DATA_WYST"].ToString()==dr[a]["DATA_WYST"].ToString()) la = b;
                    if (la == -1)
                    {
                        // The first row for a key is added as it is and keeps its own other
                        // columns. Later rows with the same key contribute only their BRUTTO.
                        tablica1.Rows.Add(dr[a]);
                        la = tablica1.Rows.Count - 1;
                    }
                    else {
                        // 0xA0 is the non-breaking space. Both it and the plain space are removed
                        // so the sv-SE group separator does not block parsing: '1 234,50' becomes
                        // '1234,50'.
                        char zl = (char)0xA0;
                        decimal l1 = 0;
                        decimal l2 = 0;
                        decimal.TryParse(tablica1.Rows[la]["BRUTTO"].ToString().Replace(zl.ToString(), "").Replace(" ", ""), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out l1);
                        decimal.TryParse(dr[a]["BRUTTO"].ToString().Replace(zl.ToString(), "").Replace(" ", ""), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out l2);
                        // The invariant parse reads the comma as a group separator, whatever the
                        // machine's culture, and dividing by 100 gives back the two decimals:
                        // "1234,50" -> 123450 -> 1234.50.
                        l1 /= 100;
                        l2 /= 100;
                        // For example, '1 234,50' and '100,00' parse to 123450 and 10000, become
                        // 1234.50 and 100.00, and are written back as 1 334,50. A text that fails
                        // to parse counts as 0, since TryParse outputs zero on failure.
                        tablica1.Rows[la]["BRUTTO"] = (l1 +l2).ToString(wzor, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE"));
                    }
                }

            }
          
            // This empty row separates the monthly rows from the total.
            row1 = tablica1.NewRow();
           
            tablica1.Rows.Add(row1);

            row1 = tablica1.NewRow();
            row1["NABYWCA"] = "<b>SUMA</b>";
            row1["BRUTTO"] = "<b>" + sumaBrutto.ToString(wzor, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE")) + "</b>";
            tablica1.Rows.Add(row1);

            DrukujZestaw3(zestaw);
                   
           
        }
        /// <summary>
        /// Lists clients whose invoicing looks wrong. The dialog defaults to December 10 of last
        /// year through December 31 of this year. Invoices are read from Bralerio, ordered by
        /// contractor and date. Each active client with a non-zero amount is compared with its
        /// latest qualifying invoice, and is listed when the amounts differ or the invoice is too
        /// old. DrukujZestaw2 runs only if at least one client is listed.
        /// </summary>
        public void WeryfikacjaFakturowan()
        {
            string wzor = "N2";
            WydrukWydatkow wf = new WydrukWydatkow();
            wf.dataOd.Value = new DateTime(DateTime.Now.Year-1, 12,10);
            wf.dataDo.Value = new DateTime(DateTime.Now.Year, 12, 31);
            wf.label2.Visible = false;
            if (wf.ShowDialog() != DialogResult.OK) return;



            string data1od = wf.dataOd.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
            string data1do = wf.dataDo.Value.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
            System.Data.DataRow row1;

           
            string sqlZapytanie1 = "select * from K_FAKTURY  where data_wyst>='" + data1od + "'  and  data_wyst<='" + data1do + "' order by kontrahent,data_wyst" ;
            DMDataSet.K_FAKTURYDataTable tabela1 = new DMDataSet.K_FAKTURYDataTable();
            DataTableAdapter dta1 = new DataTableAdapter(tabela1, sqlZapytanie1, Properties.Settings.Default.BralerioConnectionString);



            // wypełnienie tablicy danymi z bazy danych
            dta1.Fill();

            DMDataSet.clientsDataTable tabela = new DMDataSet.clientsDataTable();
            // The SQL already drops archived clients; the archiw test in the loop applies the same
            // rule again to the loaded rows.
            DataTableAdapter dta2 = new DataTableAdapter(tabela, "select * from clients where archiw = 0");
            dta2.Fill();
            System.Data.DataSet zestaw = new System.Data.DataSet("zestaw");
            tablica1 = new DataTable("tablica1");
            zestaw.Tables.Add(tablica1);
            tablica1.Columns.Add(new System.Data.DataColumn("NABYWCA", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("DATA_WYST", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NETTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("BRUTTO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("TRESC", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMERFAKTURY", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("SALDO", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("NUMER", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OZNACZENIE", typeof(string)));
            tablica1.Columns.Add(new System.Data.DataColumn("OO", typeof(string)));

            sumaBrutto = 0;
           
           
            foreach (DMDataSet.clientsRow row in tabela.Rows)
            {
                if (row.kwota == 0) continue;


                if (row.sealsman.ToUpper().IndexOf("TECHNO") >= 0) continue;
                if (row.archiw) continue;

                row1 = tablica1.NewRow();
                // The row shows the upper-cased short name and the client's own amount in bold. It
                // is added only if a check below fails.
                row1["NABYWCA"] = row.skrot.ToUpper();

                row1["NETTO"] = "<b>" + row.kwota.ToString(wzor, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE")) + "</b>";


                decimal kwota = 0;
                string data = "";
                bool czyRealizowana = false;
                // Only invoices whose marking is two characters long or contains R, P or T count.
                // With the table ordered by contractor and then date, the last match leaves kwota
                // and data at the latest such invoice. czyRealizowana becomes true once any
                // counted invoice contains R, P or T, and never turns back.
                foreach (DMDataSet.K_FAKTURYRow rowKod in tabela1.Rows)
                {
                    if (rowKod.KONTRAHENT.ToUpper().Trim() == row.symbol.ToUpper().Trim())
                    {
                        if(rowKod.OZNACZENIE.Trim().Length == 2 || rowKod.OZNACZENIE.IndexOf("R") >=0 || rowKod.OZNACZENIE.IndexOf("P") >= 0 || rowKod.OZNACZENIE.IndexOf("T") >= 0)
                        {
                            kwota = rowKod.NETTO + rowKod.ANETTO;
                            data = rowKod.DATA_WYST;
                            if( rowKod.OZNACZENIE.IndexOf("R") >= 0 || rowKod.OZNACZENIE.IndexOf("P") >= 0 || rowKod.OZNACZENIE.IndexOf("T") >= 0) czyRealizowana=true;
                        }
                    }
                }
                if (row.symbol.ToUpper().Trim() == "TYCHY1")
                {
                    // For this one symbol, a fixed 3050 is taken off the invoice amount before the
                    // comparison. When czyRealizowana is true, kwota is replaced below, so the
                    // deduction then has no effect.
                    kwota -= 3050;
                }
                bool blad=false;
                // The date checks run only when a counted invoice has an eight-character date.
                // Otherwise kwota stays 0 for other clients, and because zero-amount clients were
                // skipped, the row is always listed.
                if (data.Length == 8)
                {
                    DateTime datax = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    // datax becomes the last day of the previous month, and only the yyyyMM parts
                    // are compared, which as digit strings follow numeric order. For example, in a
                    // run during month M, a latest invoice from month M-2 sets blad.
                    datax = datax.AddDays(-1);
                    string opisDaty = datax.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);
                    if (String.Compare(data.Substring(0, 6), opisDaty.Substring(0, 6)) <0)
                    {
                        blad = true;
                        row1["TRESC"] = "Data wystawienia ostatniej faktury: " + data;
                    }
                    // For R, P or T clients, the age limit stretches to a year. blad is cleared
                    // when the invoice month is later than the same month last year. kwota takes
                    // the client's amount, so such a client is listed only when its invoice is
                    // that old.
                    if (czyRealizowana)
                    {
                        datax = new DateTime(DateTime.Now.Year - 1, DateTime.Now.Month, 1);
                        opisDaty = datax.ToString("yyyy-MM-dd").Replace("-", "").Substring(0, 8);

                        if (String.Compare(data.Substring(0, 6), opisDaty.Substring(0, 6)) > 0)
                        {
                            blad = false;
                        }
                        kwota = row.kwota;

                    }
                }


                // A row is added when the amounts differ or the invoice is stale. For example, a
                // client amount of 1000,00 against a latest invoice of 950,00 is listed, with
                // 950,00 in BRUTTO.
                if (row.kwota != kwota | blad)
                {

                    row1["BRUTTO"] = "<b>" + kwota.ToString(wzor, System.Globalization.CultureInfo.CreateSpecificCulture("sv-SE")) + "</b>";

                    tablica1.Rows.Add(row1);
                }
            }

          

            // Nothing is printed when every client passes both checks.
            if (tablica1.Rows.Count > 0) DrukujZestaw2(zestaw);


        }
    
	}
}
