/*
 * Reads VAT-register rows from a SQL Server database: sales rows (typewidencji 1) as FakturyNEXO
 * and expense rows (typewidencji 2) as WydatkiNEXO, newest first. Each kind has three entry points
 * called in a chain. A blocking wrapper runs the one-parameter async method on the thread pool.
 * That method opens a connection from the shared resource string and passes it to the
 * two-parameter method, which builds the query, reads the rows and filters them. Query or read
 * failures are shown in a message box and come back as an empty list rather than an exception.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;

namespace Bralerio.PelvaFen.IntegracjaNEXO
{
    public class InformatorNEXO
    {

        /// <summary>
        /// Blocks the caller until the query ends. Task.Run keeps the awaits off the caller's
        /// synchronization context, so a call from the UI thread waits instead of deadlocking. A
        /// failure to open the connection comes back wrapped in an AggregateException.
        /// </summary>
        public FakturyNEXO DajFaktury(ParametryWyboruFakturNEXO pParametry)
        {
            return Task.Run(() => DajFakturyAsync(pParametry)).Result;
        }

        public static readonly string StringPolaczeniaNEXO = Properties.Resources.StringPolaczeniaNEXO;
        public async Task<FakturyNEXO> DajFakturyAsync(ParametryWyboruFakturNEXO pParametry)
        {
            // The connection is opened here and disposed when the inner call finishes. Opening
            // errors are not caught, so they reach the caller.
            using (SqlConnection polaczenie = new SqlConnection(StringPolaczeniaNEXO))
            {
                await polaczenie.OpenAsync();
                return await DajFakturyAsync(pParametry, polaczenie);
            }
        }

        /// <summary>
        /// Uses an already open connection and never closes it, so the caller owns it. A null
        /// argument returns an empty list without querying.
        /// </summary>
        public async Task<FakturyNEXO> DajFakturyAsync(ParametryWyboruFakturNEXO pParametry, SqlConnection pPolaczenieNEXO)
        {
            if ((pParametry == null) || (pPolaczenieNEXO == null)) return new FakturyNEXO();

            FakturyNEXO rezultat = new FakturyNEXO();
            try
            {
                // The base text already holds WHERE, so each date filter below is always joined
                // with AND. Both bounds are inclusive.
                string tekstKomendy = "SELECT * FROM ModelDanychContainer.BazoweZapisyWEwidencjiVAT WHERE typewidencji = 1 ";
                using (SqlCommand komenda = new SqlCommand())
                {
                    if (pParametry.DataUtworzeniaOd != null)
                    {
                        tekstKomendy += tekstKomendy.Contains("WHERE") ? " AND DataWystawienia >= @DATAUTWORZENIAOD" : " WHERE DataWystawienia >= @DATAUTWORZENIAOD";
                        komenda.Parameters.AddWithValue("DATAUTWORZENIAOD",  pParametry.DataUtworzeniaOd.Value);
                    }
                    if (pParametry.DataUtworzeniaDo != null)
                    {
                        tekstKomendy += tekstKomendy.Contains("WHERE") ? " AND DataWystawienia <= @DATAUTWORZENIADO" : " WHERE DataWystawienia <= @DATAUTWORZENIADO";
                        komenda.Parameters.AddWithValue("DATAUTWORZENIADO", pParametry.DataUtworzeniaDo.Value);
                    }
                    komenda.CommandText = tekstKomendy + " ORDER BY DataWystawienia DESC";
                    komenda.Connection = pPolaczenieNEXO;
                    using (var czytelnik = await komenda.ExecuteReaderAsync())
                    {
                        while (await czytelnik.ReadAsync())
                        {
                            var faktura = new FakturaNEXO(czytelnik);
                            // Normalises the NIP before filtering by removing dashes and the
                            // character with code u. For example, 123-456-78-90 becomes
                            // 1234567890.
                            faktura.Nip = faktura.Nip.Replace("-", "");
                            int u = 63;
                            faktura.Nip = faktura.Nip.Replace(((char)u).ToString(), "");
                            // A 13-character value keeps only its digits, but only when exactly
                            // ten remain. For example, PL 1234567890 (two letters, a space, ten
                            // digits) becomes 1234567890. Values of other lengths are left as they
                            // are.
                            if (faktura.Nip.Length == 13)
                            {
                                var cyfry = "";
                                for (int i = 0; i < faktura.Nip.Length; i++)
                                {
                                    var znak = faktura.Nip.Substring(i, 1);
                                    if (!("0123456789".IndexOf(znak) < 0)) cyfry += znak;
                                }
                                if ((cyfry.IndexOf("-") < 0) && (cyfry.Length == 10)) faktura.Nip = cyfry;
                            }
                            // The NIP filter runs here, in memory, as a substring match with
                            // dashes ignored. A partial NIP therefore matches several contractors,
                            // and an empty one keeps every row.
                            if (faktura.Nip.Replace("-", "").IndexOf(pParametry.Nip.Replace("-", "")) >= 0) rezultat.Add(faktura);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure are dropped, so the caller never gets a partial
                // list. The new Guid key cannot collide with existing Data keys.
                rezultat.Clear();
                ex.Data.Add(Guid.NewGuid(), "Nie można pobrać faktur z NEXO");
                MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rezultat;
        }

        public WydatkiNEXO DajWydatki(ParametryWyboruFakturNEXO pParametry)
        {
            return Task.Run(() => DajWydatkiAsync(pParametry)).Result;
        }

        public async Task<WydatkiNEXO> DajWydatkiAsync(ParametryWyboruFakturNEXO pParametry)
        {
            using (SqlConnection polaczenie = new SqlConnection(StringPolaczeniaNEXO))
            {
                await polaczenie.OpenAsync();
                return await DajWydatkiAsync(pParametry, polaczenie);
            }
        }

        public async Task<WydatkiNEXO> DajWydatkiAsync(ParametryWyboruFakturNEXO pParametry, SqlConnection pPolaczenieNEXO)
        {
            if ((pParametry == null) || (pPolaczenieNEXO == null)) return new WydatkiNEXO();

            WydatkiNEXO rezultat = new WydatkiNEXO();
            try
            {
                // Expense rows use typewidencji 2. Dates are filtered the same way as for
                // invoices.
                string tekstKomendy = "SELECT * FROM ModelDanychContainer.BazoweZapisyWEwidencjiVAT WHERE typewidencji = 2 ";
                using (SqlCommand komenda = new SqlCommand())
                {
                    if (pParametry.DataUtworzeniaOd != null)
                    {
                        tekstKomendy += tekstKomendy.Contains("WHERE") ? " AND DataWystawienia >= @DATAUTWORZENIAOD" : " WHERE DataWystawienia >= @DATAUTWORZENIAOD";
                        komenda.Parameters.AddWithValue("DATAUTWORZENIAOD", pParametry.DataUtworzeniaOd.Value);
                    }
                    if (pParametry.DataUtworzeniaDo != null)
                    {
                        tekstKomendy += tekstKomendy.Contains("WHERE") ? " AND DataWystawienia <= @DATAUTWORZENIADO" : " WHERE DataWystawienia <= @DATAUTWORZENIADO";
                        komenda.Parameters.AddWithValue("DATAUTWORZENIADO", pParametry.DataUtworzeniaDo.Value);
                    }
                    // Unlike the invoice query, the NIP filter here runs in SQL as an exact match.
                    // The column is trimmed and upper-cased, but the parameter is only
                    // upper-cased, so spaces or dashes in pParametry.Nip prevent a match.
                    if (!string.IsNullOrWhiteSpace(pParametry.Nip))
                    {
                        tekstKomendy += tekstKomendy.Contains("WHERE") ? " AND LTRIM(RTRIM(UPPER(previewNip))) = @NIP" : " WHERE LTRIM(RTRIM(UPPER(previewNip))) = @NIP";
                        komenda.Parameters.AddWithValue("NIP", pParametry.Nip.ToUpperInvariant());
                    }
                    komenda.CommandText = tekstKomendy + " ORDER BY DataWystawienia DESC";
                    komenda.Connection = pPolaczenieNEXO;
                    using (var czytelnik = await komenda.ExecuteReaderAsync())
                    {
                        while (await czytelnik.ReadAsync())
                        {
                            rezultat.Add(new WydatekNEXO(czytelnik));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in DajFakturyAsync, the list is emptied and the error is shown.
                rezultat.Clear();
                ex.Data.Add(Guid.NewGuid(), "Nie można pobrać wydatków z NEXO");
                MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rezultat;
        }

    }
}
