/*
 * Holds one expense record, filled either property by property or from the current row of a
 * SqlDataReader, and copies itself for cloning. String fields never hold null: both the reader
 * constructor and the setters turn missing text into an empty string.
 */
using System;
using System.Data.SqlClient;

namespace Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;

public sealed class WydatekNEXO : IKlonowalny<WydatekNEXO>, ICloneable
{
    /// <summary>
    /// Set when the object is built, so a record made with the empty constructor carries today's
    /// date with no time part.
    /// </summary>
    private DateTime _dataUtworzenia = DateTime.Today;
    private Guid _gid = Guid.Empty;
    private string _nazwaSkroconaPodmiotu = string.Empty;
    private string _nip = string.Empty;
    private int _nr = 0;
    private string _numerDokumentu = string.Empty;
    private string _tytulem = string.Empty;
    private decimal _wartosc = 0;
    private decimal _vat = 0;

    /// <summary>
    /// Reads the reader's current row, so Read must have returned true first; Gid, Nr and Tytulem
    /// are not read and keep their defaults.
    /// </summary>
    public WydatekNEXO(SqlDataReader pCzytelnik)
    {
        // Columns are read in this order; if one read or cast throws (a NULL amount), the error
        // is passed on, so no partly filled record is returned.
        _dataUtworzenia = (DateTime)pCzytelnik["DataWystawienia"];
        // A DBNull column becomes an empty string.
        _nip = (pCzytelnik["PreviewNip"] == System.DBNull.Value) ? string.Empty : (string)pCzytelnik["PreviewNip"] ?? string.Empty;
        _nazwaSkroconaPodmiotu = (pCzytelnik["PreviewPodmiotNazwa"] == System.DBNull.Value) ? string.Empty : (string)pCzytelnik["PreviewPodmiotNazwa"] ?? string.Empty;
        _numerDokumentu = (pCzytelnik["NumerDokumentu"] == System.DBNull.Value) ? string.Empty : (string)pCzytelnik["NumerDokumentu"] ?? string.Empty;
        // Amounts are cast directly, so a DBNull here throws.
        _wartosc = (decimal)pCzytelnik["PreviewNetto"];
        _vat = (decimal)pCzytelnik["PreviewVat"];
    }

    public WydatekNEXO()
    {
    }

    public object Clone()
    {
        // A shallow copy is enough here: every field is a value type or an immutable string, so
        // changing the copy leaves the original as it is.
        return MemberwiseClone();
    }

    public WydatekNEXO Klonuj()
    {
        return (WydatekNEXO)MemberwiseClone();
    }

    public DateTime DataUtworzenia { get => _dataUtworzenia; set => _dataUtworzenia = value; }
    public Guid Gid { get => _gid; set => _gid = value; }
    /// <summary>
    /// Null becomes an empty string, keeping the same rule the constructor follows.
    /// </summary>
    public string NazwaSkroconaPodmiotu { get => _nazwaSkroconaPodmiotu; set => _nazwaSkroconaPodmiotu = value ?? string.Empty; }
    public string Nip { get => _nip; set => _nip = value ?? string.Empty; }
    public int Nr { get => _nr; set => _nr = value; }
    public string NumerDokumentu { get => _numerDokumentu; set => _numerDokumentu = value ?? string.Empty; }
    public string Tytulem { get => _tytulem; set => _tytulem = value ?? string.Empty; }
    public decimal Wartosc { get => _wartosc; set => _wartosc = value; }
    public decimal Vat {get => _vat; set => _vat = value; }
}
