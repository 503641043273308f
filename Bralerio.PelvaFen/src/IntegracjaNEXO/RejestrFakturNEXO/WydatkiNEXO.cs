using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;

public sealed class WydatkiNEXO : ListaWiazan<WydatekNEXO>, IKlonowalny<WydatkiNEXO>, ICloneable
{
    /// <summary>
    /// Deep copy: every item is cloned, so editing the copy's items leaves this list's items
    /// untouched.
    /// </summary>
    public object Clone()
    {
        var klon = new WydatkiNEXO();

        foreach (var wydatek in this)
        {
            klon.Add(((IKlonowalny<WydatekNEXO>)wydatek).Klonuj());
        }

        return klon;
    }
    /// <summary>
    /// A new list of the same items: adding to or removing from it leaves this list as it is.
    /// Unlike Clone, its items are not cloned.
    /// </summary>
    public WydatkiNEXO Klonuj()
    {
        return new WydatkiNEXO().Zastap(this, true);
    }
    public WydatkiNEXO Zastap(IEnumerable<WydatekNEXO>? pFakturyNEXO, bool pNieKlonuj = false)
    {
        // Cleared first, so a null argument leaves the list empty.
        Clear();

        if (pFakturyNEXO != null)
        {
            foreach (var wydatek in pFakturyNEXO)
            {
                // Items are cloned unless pNieKlonuj is set, when the caller's instances are
                // shared.
                Add(pNieKlonuj ? wydatek : ((IKlonowalny<WydatekNEXO>)wydatek).Klonuj());
            }
        }

        return this;
    }
}
