/*
 * Carries optional selection criteria; unset date bounds, Id and Nr stay null, while Nip starts as
 * an empty string.
 */
using System;

namespace Bralerio.PelvaFen.IntegracjaNEXO.RejestrFakturNEXO;

public sealed class ParametryWyboruFakturNEXO
{
    public DateTime? DataUtworzeniaOd { get; set; }
    public DateTime? DataUtworzeniaDo { get; set; }
    public Guid? Id { get; set; }
    public int? Nr { get; set; }
    public string Nip { get; set; } = string.Empty;
}
