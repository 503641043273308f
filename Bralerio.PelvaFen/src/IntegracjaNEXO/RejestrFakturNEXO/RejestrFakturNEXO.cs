/*
 * Holds invoice rows read from the VAT register: FakturaNEXO is one row, and FakturyNEXO is a
 * bindable list of them. Copying comes in two depths. Clone copies every item, while Klonuj copies
 * only the list and shares the items. Zastap refills a list either way.
 */
using System;
using System.Data.SqlClient;

namespace Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO
{
    public sealed class FakturyNEXO : ListaWiazan<FakturaNEXO>, IKlonowalny<FakturyNEXO>, ICloneable
    {

        #region IKlonowalny<FakturyNEXO> Members

        /// <summary>
        /// Each item is copied with its own Klonuj, so edits to items in the copy do not reach this
        /// list.
        /// </summary>
        public new object Clone()
        {
            FakturyNEXO rezultat = new FakturyNEXO();
            foreach (FakturaNEXO wiazanie in this)
                rezultat.Add(wiazanie.Klonuj());
            return rezultat;
        }

        public FakturyNEXO Klonuj()
        {
            // A new list of the same items: adding to or removing from it leaves this list as it
            // is. Unlike Clone, the items themselves are not copied.
            return new FakturyNEXO().Zastap(this, true);
        }

        #endregion

        /// <summary>
        /// Clears the list first, then adds items from the source, copying each one unless
        /// pNieKlonuj is true. A null source leaves the list empty. Returns this so calls can be
        /// chained.
        /// </summary>
        public FakturyNEXO Zastap(System.Collections.Generic.IEnumerable<FakturaNEXO> pFakturyNEXO, bool pNieKlonuj = false)
        {
            this.Clear();
            if (pFakturyNEXO != null)
            {
                foreach (var fakturaNEXO in pFakturyNEXO)
                {
                    Add(pNieKlonuj ? fakturaNEXO : fakturaNEXO.Klonuj());
                }
            }
            return this;
        }
    }

    public sealed class FakturaNEXO : IKlonowalny<FakturaNEXO>, ICloneable
    {
        private DateTime _dataUtworzenia = DateTime.Today;
        private DateTime _zaplata = DateTime.MinValue;
        private Guid _gid = Guid.Empty;
        private string _nazwaSkroconaPodmiotu = string.Empty;
        private string _nip = string.Empty;
        private int _nr = 0;
        private string _numerDokumentu = string.Empty;
        private string _tytulem = string.Empty;
        private decimal _wartosc = 0.00M;

        #region IKlonowalny<FakturaNEXO> Members

        public object Clone()
        {
            // A memberwise copy is a full copy here, because every field is a value type or an
            // immutable string.
            return MemberwiseClone();
        }

        public FakturaNEXO Klonuj()
        {
            return (FakturaNEXO)MemberwiseClone();
        }

        #endregion


        public FakturaNEXO() { }

        /// <summary>
        /// Text columns holding DBNull become empty strings. DataWystawienia and PreviewNetto are
        /// cast directly, so a null in either throws InvalidCastException. Zaplata, Gid, Nr and
        /// Tytulem keep their defaults.
        /// </summary>
        public FakturaNEXO(SqlDataReader pCzytelnik)
        {
            _dataUtworzenia = (DateTime)pCzytelnik["DataWystawienia"];
            _nip = pCzytelnik["PreviewNip"] == DBNull.Value ? string.Empty : (string)pCzytelnik["PreviewNip"] ?? string.Empty;
            _nazwaSkroconaPodmiotu = pCzytelnik["PreviewPodmiotNazwa"] == DBNull.Value ? string.Empty : (string)pCzytelnik["PreviewPodmiotNazwa"] ?? string.Empty;
            _numerDokumentu = pCzytelnik["NumerDokumentu"] == DBNull.Value ? string.Empty : (string)pCzytelnik["NumerDokumentu"] ?? string.Empty;
            _wartosc = (decimal)pCzytelnik["PreviewNetto"];
        }

        public DateTime Zaplata { get => _zaplata; set => _zaplata = value; }
        public DateTime DataUtworzenia { get => _dataUtworzenia; set => _dataUtworzenia = value; }
        public Guid Gid { get => _gid; set => _gid = value; }
        /// <summary>
        /// String setters turn null into an empty string, so Nip and the other texts are never
        /// null. Callers can use string methods on them without checks, as the NIP normalisation
        /// does.
        /// </summary>
        public string NazwaSkroconaPodmiotu { get => _nazwaSkroconaPodmiotu; set => _nazwaSkroconaPodmiotu = value ?? string.Empty; }
        public string Nip { get => _nip; set => _nip = value ?? string.Empty; }
        public int Nr { get => _nr; set => _nr = value; }
        public string NumerDokumentu { get => _numerDokumentu; set => _numerDokumentu = value ?? string.Empty; }
        public string Tytulem { get => _tytulem; set => _tytulem = value ?? string.Empty; }
        public decimal Wartosc { get => _wartosc; set => _wartosc = value; }
    }
}
