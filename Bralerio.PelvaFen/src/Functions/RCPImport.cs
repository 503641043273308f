/*
 * Imports attendance logs from UTF-16 text files and writes one tpsa row per person and day.
 * PerformImport lets the user pick files and passes each one to Run. Run splits each line into
 * fields with daj, works out the date, person, time and direction, and collects records in t1
 * until the date changes. Each finished group is reduced to one summary per person and day,
 * holding the first time, the last exit and the hours between them. That summary replaces any
 * earlier row for the same date and person. A progress window shows line counts and can abort the
 * run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using Milanix.DataComponents.Sql;
using Milanix.CommonComponents;
using System.Windows.Forms;

namespace Bralerio.PelvaFen.Functions
{
    internal class RCPImport
    {

        /// <summary>
        /// Holds either one punch (only wejscie or wyjscie set, depending on direction) or, after
        /// merging, one person's day with both times and czas filled in. Its strings start out
        /// empty rather than null, so the Trim and Length checks never meet null.
        /// </summary>
        public class RCP
        {
            public String osoba = "";
            /// <summary>
            /// data holds an eight-digit yyyyMMdd key, wejscie and wyjscie hold HH:mm text, and
            /// czas holds hours with minutes written as hundredths.
            /// </summary>
            public String data = "";
            public String wejscie = "";
            public String wyjscie = "";
            public decimal czas = 0;
        }


        /// <summary>
        /// Lets the user pick several files and imports them one after another; if the dialog is
        /// cancelled, nothing is imported.
        /// </summary>
        public static void PerformImport()
        {
            OpenFileDialog lOfd = new OpenFileDialog();
            lOfd.Title = "Wskaż plik zawierający RCP";
            lOfd.CheckFileExists = true;
            lOfd.DefaultExt = "txt";
            lOfd.Multiselect = true;
            try
            {
                if (lOfd.ShowDialog(PelvaFenSettings.MainForm) != DialogResult.OK)
                {
                    return;
                }
                // Run reports its own processing errors, so one bad file does not stop the rest.
                // The argument and file-existence checks throw before Run's try block, so those
                // land in the catch below and end the loop.
                foreach (String s in lOfd.FileNames)
                {
                    Run(s);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                lOfd.Dispose();
            }
        }



        /// <summary>
        /// Parses one file and writes its per-person daily summaries into tpsa, using lAdapter to
        /// add rows and dm for the delete statements.
        /// </summary>
        public static void Run(String pFileName)
        {
            if (String.IsNullOrEmpty(pFileName))
                throw new ArgumentException("pFileName");
            if (!File.Exists(pFileName))
                throw new FileNotFoundException(pFileName);

            DMDataSet.tpsaDataTable lTpsa = new DMDataSet.tpsaDataTable();
            // The adapter is filled before new rows are added to lTpsa, and each Update further
            // down saves the rows added since the last one.
            DataTableAdapter lAdapter = new DataTableAdapter(lTpsa, "select * from  tpsa where id='' order by data");

            DataMainpulator dm = new DataMainpulator();
            // The trimmed, lower-cased name is used both to open the file and in the progress
            // label.
            pFileName = pFileName.Trim().ToLower();
            try
            {
                lAdapter.Fill();
                Milanix.CommonComponents.Forms.CProgress lProgress = new Milanix.CommonComponents.Forms.CProgress();
                StreamReader ql = null;
                try
                {
                    lProgress.StartPosition = FormStartPosition.CenterScreen;
                    lProgress.Show(PelvaFenSettings.MainForm);
                    lProgress.Label0.Text = "Kalkulowanie niezbędnego czasu...";
                    lProgress.Refresh();
                    // A first pass counts the lines to set the progress bar's maximum; after it,
                    // the stream is moved back to the start for the real pass.
                    Int32 Count = 0;
                    // Encoding.Unicode reads the file as UTF-16 little-endian.
                    ql = new StreamReader(pFileName, Encoding.Unicode);
                    while (!ql.EndOfStream)
                    {
                        ql.ReadLine();
                        Count++;
                    }
                    ql.BaseStream.Seek(0, SeekOrigin.Begin);
                    // zakres paska procesu
                    lProgress.ProgressBar0.Minimum = 0;
                    lProgress.ProgressBar0.Maximum = Count;

                    // Rows written by this import keep the exit time in contact_id, so this
                    // removes earlier rows that have no exit time.
                    dm.ExecuteNonQuery("delete from tpsa where ltrim(rtrim(contact_id))=''");
                    String kk = String.Empty;
                    Double ii = 0;
                    // The first line is read here and then replaced inside the loop, so it is
                    // never parsed as a record. An empty file makes ReadLine return null, and the
                    // resulting exception is reported by the outer catch.
                    kk = ql.ReadLine().ToUpper();
                    Collection<RCP> t1 = new Collection<RCP>();
                    string dd = "";
                    // After the last line one more pass, with an empty line, writes the group still
                    // being collected, also when the last line was skipped or began a new date.
                    bool koniec = false;
                    while (!koniec)
                    {
                        koniec = ql.EndOfStream;
                        kk = koniec ? String.Empty : ql.ReadLine().ToUpper();
                        ii = ii + 1;
                        lProgress.Label0.Text = "Trwa import RCPu: " + pFileName + " (linia " + ii.ToString() + ").";

                        // Lines containing _FANTOM are dropped before any parsing, and the
                        // progress bar does not advance for them.
                        if (kk.IndexOf("_FANTOM") >= 0)
                            continue;
                        // In the default layout, field 2 is the index, 3 the person, 7 a
                        // "yyyy-MM-dd HH:mm" timestamp and 10 the direction. The date loses its
                        // dashes and becomes an eight-digit key. daj pads every field to 100
                        // characters, so Substring(0, 10) and Substring(11) work even on short or
                        // missing fields.
                        String dataWejscia = daj(kk, 7).Substring(0, 10).Replace("-", "")
                            , osoba = daj(kk, 3).ToUpper(), index = daj(kk, 2), czy_wejscie = daj(kk, 10).ToUpper()
                            , wejscie = daj(kk, 7).Substring(11).Trim();
                        if (wejscie.Length > 5) wejscie = wejscie.Substring(0, 5);

                        // Spaces are removed only after the default fields have been taken. Lines
                        // shorter than 10 characters are skipped, except on the final pass.
                        kk = kk.Replace(" ", "").ToUpper();
                        if (kk.Length < 10 && !koniec) continue;
                        // For this layout, quotes become separators, doubled separators are
                        // collapsed and the marker and sheet tokens are removed. That leaves the
                        // index in field 2, the timestamp in 3 and the direction in 6. Because
                        // spaces are already gone, the time starts at character 10, not 11. osoba
                        // is cleared, so only the index mapping below can set the person.
                        if (kk.IndexOf("LEGALCARD") >=0)
                        {
                            kk = kk.Replace("\"", ";");
                            kk = kk.Replace(";;", ";");
                            kk = kk.Replace("LEGALCARD;", "");
                            kk = kk.Replace("SHEET1;", "");
                            kk = kk.Replace(";;", ";");
                            if (kk.Length < 10) continue;
                            index = daj(kk, 2).Trim();
                            dataWejscia = daj(kk, 3).Substring(0, 10).Replace("-", "");
                            osoba = "";
                            czy_wejscie = daj(kk, 6).ToUpper().Trim();
                            wejscie = daj(kk, 3).Substring(10).Trim();
                            if (wejscie.Length > 5) wejscie = wejscie.Substring(0, 5).Trim();
                        }
                        // Works the same way as the block above, but the timestamp is in field 4
                        // and the direction in field 7.
                        if (kk.IndexOf("DOSTĘPDOZWOLONY-WAŻNAKARTA") >= 0)
                        {
                            kk = kk.Replace("\"", ";");
                            kk = kk.Replace(";;", ";");
                            kk = kk.Replace("DOSTĘPDOZWOLONY-WAŻNAKARTA;", "");
                            kk = kk.Replace("SHEET1;", "");
                            kk = kk.Replace(";;", ";");
                            if (kk.Length < 10) continue;
                            index = daj(kk, 2).Trim();
                            dataWejscia = daj(kk, 4).Substring(0, 10).Replace("-", "");
                            osoba = "";
                            czy_wejscie = daj(kk, 7).ToUpper().Trim();
                            wejscie = daj(kk, 4).Substring(10).Trim();
                            if (wejscie.Length > 5) wejscie = wejscie.Substring(0, 5).Trim();
                        }

                        // Each test runs in turn, so if the index contains more than one code, the
                        // last matching line decides the person. Two codes can map to the same
                        // label, and their records are then merged as one person.
                        if (index.IndexOf(    "8101801")>=0)  osoba="MAREK NOWAK";
                        if (index.IndexOf(    "9220037")>=0)  osoba="EWA LIS";
                        if (index.IndexOf(    "9511055")>=0)  osoba="PIOTR KOS";
                        if (index.IndexOf(    "8074836")>=0)  osoba="JAN WRONA";
                        if (index.IndexOf(    "9737182")>=0)  osoba="TOMASZ BRZOZA";
                        if (index.IndexOf(    "9376122")>=0)  osoba="KATARZYNA DAB";
                        if (index.IndexOf(    "9471698")>=0)  osoba="ROBERT KLON";
                        if (index.IndexOf(    "4047691")>=0)  osoba="MICHAL SOSNA";
                        if (index.IndexOf(    "9683148")>=0)  osoba="KATARZYNA DAB";
                        if (index.IndexOf(    "8031466")>=0)  osoba="KAROL JODLA";
                        if (index.IndexOf(    "9682980")>=0)  osoba="EWA LIS";
                        if (index.IndexOf(    "8101793")>=0)  osoba="SPRZATACZKA";

                        // Records with no person, or with FANTOM in the person, are skipped,
                        // except on the final pass.
                        if ((osoba.ToUpper().IndexOf("FANTOM")>=0 || osoba.Trim().Length==0) && !koniec)   continue;
                        if (osoba.IndexOf("1") >= 0) osoba = osoba.Replace("1", "").Trim();
                        // dd is the date of the group being collected; the first record that gets
                        // this far sets it.
                        if (dd.Trim().Length == 0) dd = dataWejscia;
                        if (dd == dataWejscia)
                        {
                          RCP r = new RCP();
                          r.data = dataWejscia;
                          r.osoba =osoba;
                          // A direction containing WEJ or ENTE counts as an entry; any other text,
                          // including a blank one, counts as an exit.
                          if (czy_wejscie.IndexOf("WEJ") >= 0 || czy_wejscie.IndexOf("ENTE") >= 0) r.wejscie = wejscie;
                          else r.wyjscie = wejscie;
                          t1.Add(r);
                        }

                        // A group is flushed when the date changes or on the pass after the last
                        // line, so the last group is also written.
                        if (dataWejscia != dd || koniec)
                        {
                            dd = dataWejscia;
                            // First pass: m1 gets one summary per person and date, started only
                            // from entry records, so a person with only exits on that day gets no
                            // row. m1 holds the same RCP objects as t1, so changes to m1 entries
                            // also change the matching t1 records.
                            Collection<RCP> m1 = new Collection<RCP>();
                            for (Int32 ds = 0; ds < t1.Count; ds++)
                                {
                                    if (t1[ds].data.Trim().Length < 8) continue;
                                    if (t1[ds].wejscie.Trim().Length > 0)
                                        {
                                            Int32 dv = -1;
                                            Boolean m1a=true;
                                            for (Int32 dl = 0; dl < m1.Count; dl++)
                                            {
                                                if (m1[dl].osoba == t1[ds].osoba 
                                                    && m1[dl].data  ==t1[ds].data )
                                                {
                                                    m1a = false;
                                                    dv = dl;
                                                }
                                            }
                                            if (m1a) m1.Add(t1[ds]);
                                            else
                                            {
                                                // For a repeated person and date, the earlier entry
                                                // is kept; "07:45" followed by "07:30" leaves
                                                // "07:30". Zero-padded HH:mm text compares in time
                                                // order.
                                                if (dv >= 0)
                                                if (String.Compare(t1[ds].wejscie, m1[dv].wejscie) <= 0)
                                                m1[dv].wejscie = t1[ds].wejscie;
                                            }
                                        }
                                }
                             // Second pass: wyjscie becomes the latest exit and wejscie the
                             // earliest entry. With entries 07:30 and 08:00 and exits 12:00 and
                             // 16:30, the result is 07:30 and 16:30. An empty wyjscie compares
                             // below any time, so the first exit found is always taken.
                             for (Int32 dl = 0; dl < m1.Count; dl++)
                                {
                                    for (Int32 q = 0; q < t1.Count; q++)
                                        {
                                            if (m1[dl].osoba == t1[q].osoba
                                                    && m1[dl].data == t1[q].data
                                                    && t1[q].wyjscie.Trim().Length >0)
                                                {
                                                    if (String.Compare(m1[dl].wyjscie, t1[q].wyjscie) <= 0)
                                                        m1[dl].wyjscie = t1[q].wyjscie;
                                                }
                                            if (m1[dl].osoba == t1[q].osoba
                                                    && m1[dl].data == t1[q].data
                                                    && t1[q].wejscie.Trim().Length > 0)
                                                {
                                                    if (String.Compare(m1[dl].wejscie, t1[q].wejscie) > 0)
                                                        m1[dl].wejscie = t1[q].wejscie;
                                                }
                                            if (m1[dl].osoba == t1[q].osoba
                                                    && m1[dl].data == t1[q].data
                                                    && t1[q].wyjscie.Trim().Length > 0)
                                                {
                                                    // An exit earlier than the current wejscie replaces
                                                    // it, so wejscie ends up as the day's first punch of
                                                    // either kind.
                                                    if (String.Compare(m1[dl].wejscie, t1[q].wyjscie) > 0)
                                                        m1[dl].wejscie = t1[q].wyjscie;
                                                }
                                        }

                                }
                             for (Int32 dl = 0; dl < m1.Count; dl++)
                             {
                                 // czas is computed only when both times are present; otherwise it
                                 // stays 0.
                                 if (m1[dl].wyjscie.Trim().Length > 0 && m1[dl].wejscie.Trim().Length > 0)
                                 {
                                     decimal rok1 = 0, rok2 = 0, min1 = 0, min2 = 0;
                                     // Hours come from characters 0–1 and minutes from 3–4; a
                                     // failed parse leaves 0. Entry 07:45 and exit 16:30 give hh 9
                                     // and mm −15, which becomes 8 and 45.
                                     decimal.TryParse(m1[dl].wejscie.Substring(0, 2), out rok1);
                                     decimal.TryParse(m1[dl].wejscie.Substring(3, 2), out min1);
                                     decimal.TryParse(m1[dl].wyjscie.Substring(0, 2), out rok2);
                                     decimal.TryParse(m1[dl].wyjscie.Substring(3, 2), out min2);
                                     decimal hh = rok2 - rok1;
                                     decimal mm = min2 - min1;
                                     if (mm < 0)
                                     {
                                         mm = 60 + mm;
                                         hh = hh - 1;
                                     }
                                     // Minutes are added as hundredths, so 8 hours 45 minutes is
                                     // stored as 8.45, not 8.75.
                                     hh = hh + Math.Round(mm / 100, 2, MidpointRounding.AwayFromZero);
                                     m1[dl].czas = hh;
                                 }
                             }

                             for (Int32 dl = 0; dl < m1.Count; dl++)
                             {
                                 Int32 Year = 0;
                                 Int32 Month = 0;
                                 Int32 Day = 0;
                                 // The yyyyMMdd key is split into its parts. If they do not make a
                                 // valid date, new DateTime throws, the outer catch reports it and
                                 // the file stops.
                                 Int32.TryParse(m1[dl].data.Substring(0, 4), out Year);
                                 Int32.TryParse(m1[dl].data.Substring(4, 2), out Month);
                                 Int32.TryParse(m1[dl].data.Substring(6, 2), out Day);
                                 // The existing row for this date and person is deleted before the
                                 // new one is added, so importing the same data again replaces
                                 // rows rather than duplicating them. Quotes in the person label
                                 // are doubled for the SQL literal.
                                 object tmp = dm.ExecuteScalar("delete from  tpsa where data = '" + 
                                    DateTimeManipulator.GetDateString(new DateTime(Year, Month, Day), 
                                    DateTimeFormat.yyyyMMdd, DateTimeInterpretation.WithoutQuotes) + 
                                    "'and ltrim(rtrim(client_id)) = '" + m1[dl].osoba.Replace("'", "''") + "'");
                                // Column mapping: client_id gets the person, tel the first time,
                                // contact_id the last exit and brutto the hours.
                                DMDataSet.tpsaRow  tt = lTpsa.NewtpsaRow();
                                tt.id = Guid.NewGuid().ToString();
                                tt.data = new DateTime(Year, Month, Day);
                                tt.client_id = m1[dl].osoba ;
                                tt.tel = m1[dl].wejscie;
                                tt.contact_id = m1[dl].wyjscie;
                                tt.brutto = m1[dl].czas;
                                 lTpsa.Rows.Add(tt);
                                 // Saving after each row means rows already written stay in the
                                 // database if a later step fails.
                                 lAdapter.Update();
                             }
                             // The line that caused the flush opens the new group; on the pass after
                             // the last line that is the empty line, and the loop ends.
                             t1 = new Collection<RCP>();
                             {
                                 RCP r = new RCP();
                                 r.data = dataWejscia;
                                 r.osoba = osoba;
                                 if (czy_wejscie.IndexOf("WEJ") >= 0 || czy_wejscie.IndexOf("ENTE") >= 0) r.wejscie = wejscie;
                                 else r.wyjscie = wejscie;
                                 t1.Add(r);
                             }
                        }
                        // If an abort is requested, the loop ends before the group being collected
                        // has been flushed, so those records are not written.
                        lProgress.ProgressBar0.Value = lProgress.ProgressBar0.Value + 1;
                        lProgress.Refresh();
                        if (lProgress.AbortRequested)
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The file is released here, also when reading or saving fails.
                    if (ql != null) ql.Close();
                    lProgress.End = true;
                    lProgress.Close();
                }
            }
            catch (Exception lEx)
            {
                // The message is attached under a fresh key and reported; Run does not rethrow, so
                // PerformImport goes on to the next file.
                lEx.Data.Add(Guid.NewGuid(), "Nie powiódł się import RCPu T.P.S.A.");
                ExceptionHandler.Handle(lEx);
            }
            finally
            {
                // Both are disposed whether the import succeeds, fails or is aborted.
                dm.Dispose();
                lAdapter.Dispose();
            }
        }

        /// <summary>
        /// Returns the field at position pozycja of a semicolon-separated line, padded with spaces
        /// to 100 characters. daj("A;B", 1) gives "B" followed by 99 spaces. A position beyond the
        /// last field gives 100 spaces. A null line leaves the result as "".
        /// </summary>
        public static String daj( String co , Int32 pozycja )
        {
            String wynik = "";
            try
            {
                String[] s = co.Split(char.Parse(";"));
                if (pozycja < s.Length) wynik = s[pozycja];
                // The padding lets callers take Substring(0, 10) or Substring(11) without a length
                // check; callers trim where the trailing spaces matter.
                wynik = wynik.PadRight(100);
            }
            catch (Exception)
            {
                // nic nie robi jak nie ma pozycji dopuszczamy pole puste
            }
            return wynik;
        }
    }
}
