using System;

namespace Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;

public sealed class ParametryWyboruFakturNEXO
{
    public System.Nullable<DateTime> DataUtworzeniaOd { get; set; }
    public System.Nullable<DateTime> DataUtworzeniaDo { get; set; }
    public System.Nullable<Guid> Id { get; set; }
    public System.Nullable<int> Nr { get; set; }
    /// <summary>
    /// Starts empty rather than null, unlike the nullable criteria above.
    /// </summary>
    public string Nip { get; set; } = string.Empty;
}
