/*
 * Two maintenance routines for the clients table, each showing a CProgress window that reports
 * status and can request an abort. One gives every client a fresh GUID string as its id. The other
 * lets the user edit and save a connection setting for a second database, empties the local
 * clients table and copies rows from that database's klienci table, deriving the salesman from the
 * name prefix and the fee type from the payment text. Both call the adapter's Update after each
 * row and then check AbortRequested. Both tag any exception with a message and pass it to
 * ExceptionHandler, then close the window and dispose their data objects in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milanix.DataComponents.Sql;
using Milanix.CommonComponents;
using Milanix.DataComponents.Sql.Connections;

namespace Bralerio.PelvaFen.Clients
{
    public class Functions
    {
        /// <summary>
        /// Zmienia numer ID klientów.
        /// </summary>
        public static void RecreateClientIDs()
        {
            DMDataSet.clientsDataTable dt = new DMDataSet.clientsDataTable();
            // Only the id column is selected, so the adapter handles just the value this routine
            // changes.
            var DTA = new Milanix.DataComponents.Sql.DataTableAdapter(dt, "select id from clients");

            var pr = new Milanix.CommonComponents.Forms.CProgress();
            pr.StartPosition = FormStartPosition.CenterScreen;
            pr.Text = "Przepisanie numeru ID klientów.";
            pr.Show();

            try
            {
                DTA.Fill();
                pr.ProgressBar0.Value = 0;
                pr.ProgressBar0.Minimum = 0;
                // The bar's range equals the number of rows read. With zero rows the loop body
                // never runs and the window closes at once.
                pr.ProgressBar0.Maximum = dt.Rows.Count;
                pr.Label0.Text = "Proszę czekać...";

                foreach (DMDataSet.clientsRow dr in dt.Rows)
                {
                    dr.id = Guid.NewGuid().ToString();
                    // Update is invoked after each row rather than once at the end, so an abort
                    // after, say, 40 of 100 rows leaves only those 40 changed.
                    DTA.Update();
                    pr.ProgressBar0.Value++;

                    if ((pr.AbortRequested == true))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A new Guid as the key means Data.Add never meets an existing key, which would
                // throw inside the handler.
                ex.Data.Add(Guid.NewGuid(), "Nie można przepisać numeru ID klientów.");
                Milanix.CommonComponents.ExceptionHandler.Handle(ex);
            }
            finally
            {
                // Runs on success, abort and error alike, so the window never stays open.
                pr.End = true;
                pr.Close();
                DTA.Dispose();
            }
        }

        /// <summary>
        /// Import klientów z programu Prometeuz.
        /// </summary>
        public static void PrometeusImport()
        {
            string file = Application.StartupPath + "\\PrometeusDS.xml";
            ConnectionSetting c;
            // The && short-circuit means FromXml is only attempted when the file exists. A missing
            // or unreadable file falls back to a fresh setting.
            if (System.IO.File.Exists(file) == false || ConnectionSetting.FromXml(out c, file) == false)
            {
                c = new ConnectionSetting();
                c.FriendlyName = "Źródło danych programu Prometeusz.";
            }

            var fs = new Milanix.DataComponents.Sql.Connections.FConnectionSetting(ref c, Milanix.CommonComponents.EditActions.Modify);
            // Cancelling the dialog returns before anything is saved or any database is touched.
            if (fs.ShowDialog() != DialogResult.OK) return;

            // Saving the edited setting means the next run's dialog opens pre-filled with it.
            c.ToXml(file);

            var pr = new Milanix.CommonComponents.Forms.CProgress();
            pr.StartPosition = FormStartPosition.CenterScreen;
            pr.Text = "Import danych z programu Prometeusz.";
            pr.Show();
            // Marquee style is used because the reader gives no row count in advance.
            pr.ProgressBar0.Style = ProgressBarStyle.Marquee;

            var dm = new DataMainpulator();
            // dm uses the default connection and receives the rows. dmPrometeus uses the
            // connection string just edited and is the source.
            var dmPrometeus = new DataMainpulator(c.ConnectionString);
            DMDataSet.clientsDataTable dt = new DMDataSet.clientsDataTable();
            var DTA = new Milanix.DataComponents.Sql.DataTableAdapter(dt, "Select * from clients");

            try
            {
                // The source query runs before the delete, so if it throws, the catch is reached
                // while the local clients table is still intact.
                var sr = dmPrometeus.ExecuteReader("select * from klienci");

                //Uproszczone czyszczenie bazy danych.
                dm.ExecuteNonQuery("delete from clients");

                //Pobranie informacji o klientach.
                DTA.Fill(dt);
                if (sr.HasRows == true)
                {
                    string s = string.Empty;
                    string oplata = string.Empty;
                    while (sr.Read() == true)
                    {
                        // Lowercasing and trimming make the prefix match case-insensitive, so "EX
                        // - Alfa" is stored as firma "alfa" with sealsman "Exact".
                        s = sr["nazwa"].ToString().ToLower().Trim();
                        pr.Label0.Text = "Przenoszenie danych o '" + s + "'.";

                        var row = dt.NewclientsRow();
                        //Rozpoznanie SM na podstawie skrutu.
                        // The recognised prefixes are five characters long ("ex - Alfa"), so a
                        // shorter name is kept whole.
                        if (s.Length > 4)
                        {
                            switch (s.Substring(0, 2))
                            {
                                case "ex":
                                    // Substring(5) drops the prefix and its separator, e.g. "tp -
                                    // beta" gives "beta".
                                    row.firma = s.Substring(5);
                                    row.sealsman = "Exact";
                                    break;

                                case "tp":
                                    row.firma = s.Substring(5);
                                    row.sealsman = "Technoprogress";
                                    break;

                                default:
                                    row.firma = s;
                                    row.sealsman = "Bralerio";
                                    break;
                            }
                        }
                        else
                        {
                            row.firma = s;
                            row.sealsman = "Bralerio";
                        }

                        oplata = sr["oplata"].ToString().ToLower().Trim();
                        // The text is lowercased first, so "Kwartalny " becomes "kwartalny" and
                        // maps to FeeTypes.kwartalny. Any text not listed becomes nieokreślony.
                        switch (oplata)
                        {
                            case "brak":
                                row.typ_oplaty = FeeTypes.brak.ToString();
                                break;

                            case "do załatwienia":
                                row.typ_oplaty = FeeTypes.do_załatwienia.ToString();
                                break;

                            case "incydent":
                                row.typ_oplaty = FeeTypes.incydent.ToString();
                                break;

                            case "kwartalny":
                                row.typ_oplaty = FeeTypes.kwartalny.ToString();
                                break;

                            case "niekatywny":
                                row.typ_oplaty = FeeTypes.brak.ToString();
                                break;

                            case "półroczny":
                                row.typ_oplaty = FeeTypes.półroczny.ToString();
                                break;

                            case "roczny":
                                row.typ_oplaty = FeeTypes.roczny.ToString();
                                break;

                            case "ryczałt":
                                row.typ_oplaty = FeeTypes.ryczałt.ToString();
                                break;

                            default:
                                row.typ_oplaty = FeeTypes.nieokreślony.ToString();
                                break;
                        }

                        row.id = Guid.NewGuid().ToString();
                        row.skrot = sr["skrot"].ToString().ToLower().Trim();
                        // decimal.Parse uses the current culture. An empty or non-numeric amount
                        // throws, ending the import in the catch below with the rows written so
                        // far kept.
                        row.kwota = decimal.Parse(sr["kwota"].ToString().Trim());
                        row.miejscow = sr["miasto"].ToString().ToLower().Trim();
                        row.region = sr["wojew"].ToString().ToLower().Trim();
                        row.tel0 = sr["tel0"].ToString().ToLower().Trim();
                        row.tel1 = sr["tel1"].ToString().ToLower().Trim();
                        row.tel2 = sr["tel2"].ToString().ToLower().Trim();
                        row.tel3 = sr["tel3"].ToString().ToLower().Trim();
                        row.email0 = sr["email0"].ToString().ToLower().Trim();
                        row.email1 = sr["email1"].ToString().ToLower().Trim();
                        row.email2 = sr["email2"].ToString().ToLower().Trim();
                        row.email3 = sr["email3"].ToString().ToLower().Trim();
                        // Dashes are removed from the tax number, e.g. "123-456-78-90" becomes
                        // "1234567890".
                        row.nipfirmy = sr["nip"].ToString().Trim().Replace("-", "");
                        row.privinfo = sr["opis"].ToString().Trim();
                        // vat is only ever set to true here, when the parsed value is above zero;
                        // otherwise the row keeps its default. A non-integer value throws like the
                        // amount above.
                        if (int.Parse(sr["vat"].ToString().Trim()) > 0)
                        {
                            row.vat = true;
                        }
                        row.dodany = DateTime.Now;
                        // Every imported row gets this same fixed value in dodal.
                        row.dodal= "be0480a1-fbe2-4edf-9ec2-d5ca076575ce" ;

                        dt.Rows.Add(row);
                        // Each new row is passed to Update right after being added, matching the
                        // per-row pattern of the id routine.
                        DTA.Update();

                        if (pr.AbortRequested == true)
                        {
                            break;
                        }
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                ex.Data.Add(Guid.NewGuid(), "Nie powiódł się import klientów z programu Prometeus.");
                Milanix.CommonComponents.ExceptionHandler.Handle(ex);
            }
            finally
            {
                pr.End = true;
                pr.Close();
                DTA.Dispose();
                dm.Dispose();
                // Both data manipulators are disposed even when the import stopped on an
                // exception.
                dmPrometeus.Dispose();
            }

        }
    }
}
