/*
 * Activity holds the values of one K_ERCP row in memory, cleans up the times and hour amounts
 * typed into it, and writes them back into a row. A row is loaded through the constructor, edited
 * through the properties (DisplayRaw shows them in a CPropertysBrowser form), and saved with
 * UpdateRow. god and gdo are clock times kept as four-digit HHmm text, and the amounts g50, g100,
 * gnocne, gnorma and suma are kept as HH:mm text. The _g and _m properties split those texts into
 * decimal hours and minutes for the row. Any change to gdo, god or dzienOd reruns CalculateHours,
 * which rebuilds dzienOd, dzienDo and suma, so suma cannot be set from outside.
 */
using System;
using System.ComponentModel;
using Milanix.CommonComponents.Forms;
using Milanix.CommonComponents;
using System.Data.SqlClient;

namespace Bralerio.RCP
{
    public class Activity
    {
        /// <summary>
        /// arch has no public property; it is read from the row's ARCH column and written back by
        /// UpdateRow.
        /// </summary>
        private bool arch = false;
        private bool bypass = false;
        private string czynnosc = string.Empty;
        /// <summary>
        /// displayLeadingZeros only changes what the getters return for an empty time: a zero
        /// placeholder instead of an empty string. The stored fields stay empty either way.
        /// </summary>
        private bool displayLeadingZeros = false;
        /// <summary>
        /// dzien supplies the date on which the Gdo and God setters build a DateTime, and that
        /// DateTime only checks that the hour and minute are valid.
        /// </summary>
        private DateTime dzien = DateTimeManipulator.Empty;
        /// <summary>
        /// dzienDo has no setter and is written only by CalculateHours; it falls one day after
        /// dzienOd's date when gdo is earlier than god.
        /// </summary>
        private DateTime dzienDo = DateTimeManipulator.Empty;
        /// <summary>
        /// dzienOd supplies the date for CalculateHours, which then replaces its time of day with
        /// the time in god.
        /// </summary>
        private DateTime dzienOd = DateTimeManipulator.Empty;
        /// <summary>
        /// The amount fields hold HH:mm text such as 07:30, or an empty string for no amount; the
        /// _g and _m properties rely on that layout.
        /// </summary>
        private string g50 = string.Empty;
        private string g100 = string.Empty;
        /// <summary>
        /// gdo and god hold four-digit HHmm text with no colon, such as 0730, or an empty string;
        /// CalculateHours subtracts god from gdo.
        /// </summary>
        private string gdo = string.Empty;
        private string gnocne = string.Empty;
        private string gnorma = string.Empty;
        private string god = string.Empty;
        private bool holiday = false;
        private Guid id = System.Guid.Empty;
        private Guid idKar = System.Guid.Empty;
        private string inne = string.Empty;
        private string kodnie = string.Empty;
        private bool locked = false;
        private string miejsce = string.Empty;
        private decimal nrewid = 0m;
        private string nrzlec = string.Empty;
        /// <summary>
        /// suma is HH:mm text derived from god and gdo by CalculateHours, or empty when no span can
        /// be computed.
        /// </summary>
        private string suma = string.Empty;

        public Activity() : this(false)
        {
        }

        /// <summary>
        /// A new activity gets fresh Guids for id and idKar. With gdo and god still empty,
        /// CalculateHours only copies the empty dzienOd into dzienDo and clears suma.
        /// </summary>
        public Activity(bool pDisplayLeadingZeros)
        {
			displayLeadingZeros = pDisplayLeadingZeros;
            id = System.Guid.NewGuid();
            idKar = System.Guid.NewGuid();
            CalculateHours();
        }

        public Activity(RCPDataSet.K_ERCPRow pRow) : this(pRow, false)
        {
        }

        /// <summary>
        /// Copies the row field by field. Each decimal flag becomes true only when it is above
        /// zero, so 1 gives true and 0 gives false. Text is trimmed but skips the setters'
        /// normalization, and new Guid throws a FormatException if ID or IDKAR is not Guid text.
        /// </summary>
        public Activity(RCPDataSet.K_ERCPRow pRow, bool pDisplayLeadingZeros)
        {
            // Rejects a null row before any field is touched.
            if (pRow == null) throw new ArgumentException("Błędny argument konstruktora.", "pRow");

            displayLeadingZeros = pDisplayLeadingZeros;

            if (pRow.ARCH > 0m)
            {
                arch = true;
            }
            else
            {
                arch = false;
            }

            if (pRow.BYPASS > 0m)
            {
                bypass = true;
            }
            else
            {
                bypass = false;
            }

            czynnosc = pRow.CZYNNOSC.Trim();
            // The three date columns hold text, which DateTimeManipulator.Parse turns into
            // DateTime values.
            dzien = DateTimeManipulator.Parse(pRow.DZIEN);
            dzienDo = DateTimeManipulator.Parse(pRow.DZIENDO);
            dzienOd = DateTimeManipulator.Parse(pRow.DZIENOD);
            g50 = pRow.G50.Trim();
            g100 = pRow.G100.Trim();
            gdo = pRow.GDO.Trim();
            gnocne = pRow.GNOCNE.Trim();
            gnorma = pRow.GNORMA.Trim();
            god = pRow.GOD.Trim();

            if (pRow.HOLIDAY > 0m)
            {
                holiday = true;
            }
            else
            {
                holiday = false;
            }

            id = new System.Guid(pRow.ID.Trim());
            idKar = new System.Guid(pRow.IDKAR.Trim());
            inne = pRow.INNE.Trim();
            kodnie = pRow.KODNIE.Trim();

            if (pRow.LOCKED > 0m)
            {
                locked = true;
            }
            else
            {
                locked = false;
            }

            miejsce = pRow.MIEJSCE.Trim();
            // nrewid is copied as a decimal with no conversion.
            nrewid = pRow.NREWID;
            nrzlec = pRow.NRZLEC.Trim();
            // The SUMA read from the row is provisional: CalculateHours below recomputes suma,
            // dzienOd and dzienDo from god and gdo.
            suma = pRow.SUMA.Trim();

            CalculateHours();
        }

        /// <summary>
        /// Rebuilds dzienOd, dzienDo and suma from dzienOd's date and the times in god and gdo. The
        /// constructors call it, and so do the Gdo, God and DzienOd setters, so it must run after
        /// any of those fields change. When either time is empty or cannot be parsed, there is no
        /// span: dzienDo is set to dzienOd and suma is cleared.
        /// </summary>
        public void CalculateHours()
        {
            if (gdo == string.Empty || god == string.Empty)
            {
                dzienDo = dzienOd;
                suma = string.Empty;
            }
            else
            {
                DateTime tpGodzinaDo;
                DateTime tpGodzinaOd;

                // Both times are read as HHmm. A time kept with a colon, such as 07:30 taken
                // straight from a row, makes int.Parse fail on ":3" and lands in the catch. So
                // does an hour above 23 or a minute above 59, which the DateTime constructor
                // rejects.
                try
                {
                    tpGodzinaDo = new DateTime(dzienOd.Year, dzienOd.Month, dzienOd.Day, int.Parse(gdo.Substring(0, 2)), int.Parse(gdo.Substring(2, 2)), 0);
                    tpGodzinaOd = new DateTime(dzienOd.Year, dzienOd.Month, dzienOd.Day, int.Parse(god.Substring(0, 2)), int.Parse(god.Substring(2, 2)), 0);
                }
                catch
                {
                    // Returning here leaves the time of day already in dzienOd unchanged.
                    dzienDo = dzienOd;
                    suma = string.Empty;
                    return;
                }

                // Times are both built on the dzienOd date and compared with their time of day,
                // so an end time that is earlier than the start time is read as the next day. For example, 2200 to 0600 moves the end
                // to the following day and gives a total of 08:00.
                if (DateTimeManipulator.Compare(tpGodzinaOd, tpGodzinaDo, DateTimeFormat.DateAndTime) > 0)
                {
                    tpGodzinaDo = tpGodzinaDo.AddDays(1);
                }

                // After that adjustment the span lies between zero and just under 24 hours; for
                // example, god 0730 and gdo 1600 give 8 hours 30 minutes.
                TimeSpan tpTimeSpan = tpGodzinaDo - tpGodzinaOd;

                // Both ends are written back, so dzienOd takes god's time of day and dzienDo takes
                // gdo's, possibly on the following date.
                dzienDo = tpGodzinaDo;
				dzienOd = tpGodzinaOd;

                // A span of a whole day or more is capped at 24:00, the same ceiling the amount
                // setters use.
                if (tpTimeSpan.Days > 0)
                {
                    suma = "24:00";
                }
                else
                {
                    // Equal start and end times give a zero span, which is stored as an empty suma
                    // rather than 00:00; the Suma getter still shows 00:00 when
                    // displayLeadingZeros is on.
                    if (tpTimeSpan.Hours == 0 && tpTimeSpan.Minutes == 0)
                    {
                        suma = string.Empty;
                    }
                    else
                    {
                        // Hours and minutes are each padded to two digits, so 8 hours 5 minutes
                        // becomes 08:05, the layout that Suma_g and Suma_m split.
                        suma = tpTimeSpan.Hours.ToString().PadLeft(2, '0') + ":" + tpTimeSpan.Minutes.ToString().PadLeft(2, '0');
                    }
                }
            }
        }

		/// <summary>
		/// Opens this activity in a modal CPropertysBrowser form and disposes the form when the
		/// dialog closes; nothing is written to a row here.
		/// </summary>
		public void DisplayRaw()
		{
			using (CPropertysBrowser tpForm = new CPropertysBrowser(this))
			{
				tpForm.Text = "Czynność:";

				tpForm.ShowInTaskbar = true;
				tpForm.ShowIcon = true;
				tpForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

				try
				{
					// An error while showing the dialog is not rethrown: the catch tags it with a
					// message and passes it to ExceptionHandler.Handle.
					tpForm.ShowDialog();
				}
				catch (Exception e)
				{
					// A new Guid is used as the key so that Data.Add cannot collide with a key
					// already on the exception.
					e.Data.Add(System.Guid.NewGuid(), "Nie można wyświetlić podglądu czynności.");
					ExceptionHandler.Handle(e);
				}
			}
		}

        /// <summary>
        /// Writes every field into the row, the reverse of the row constructor. Flags become 1 or
        /// 0, dates become ToCommonInterpretation text, and each HH:mm amount is also written as
        /// separate _G hour and _M minute decimals. Only the row's columns change, and pRow itself
        /// is never reassigned.
        /// </summary>
        public void UpdateRow(ref RCPDataSet.K_ERCPRow pRow)
        {
            if (pRow == null) throw new ArgumentException("Błędny argument metody.", "pRow");

            if (arch)
            {
                pRow.ARCH = 1m;
            }
            else
            {
                pRow.ARCH = 0m;
            }

            if (bypass)
            {
                pRow.BYPASS = 1m;
            }
            else
            {
                pRow.BYPASS = 0m;
            }

            pRow.CZYNNOSC = czynnosc.Trim();
            // Each date is turned into text by ToCommonInterpretation, and every hyphen is
            // stripped before the text is stored.
            pRow.DZIEN = DateTimeManipulator.ToCommonInterpretation(dzien).Replace("-", "");
            pRow.DZIENDO = DateTimeManipulator.ToCommonInterpretation(DzienDo).Replace("-", "");
            pRow.DZIENOD = DateTimeManipulator.ToCommonInterpretation(DzienOd).Replace("-", "");
            pRow.G50 = g50.Trim();
            // The _G and _M values come from the splitting properties, which give 0 for an empty
            // amount; g50 holding 07:30 gives 7 and 30.
            pRow.G50_G = G50_g;
            pRow.G50_M = G50_m;
            pRow.G100 = g100.Trim();
            pRow.G100_G = G100_g;
            pRow.G100_M = G100_m;
            // GDO and GOD stay in HHmm form; no separate hour and minute columns are written for
            // them.
            pRow.GDO = gdo.Trim();
            pRow.GNOCNE = gnocne.Trim();
            pRow.GNOCNE_G = Gnocne_g;
            pRow.GNOCNE_M = Gnocne_m;
            pRow.GNORMA = gnorma.Trim();
            pRow.GNORMA_G = Gnorma_g;
            pRow.GNORMA_M = Gnorma_m;
            pRow.GOD = god.Trim();

            if (holiday)
            {
                pRow.HOLIDAY = 1m;
            }
            else
            {
                pRow.HOLIDAY = 0m;
            }

            // Guids are written in the default hyphenated form, which new Guid in the row
            // constructor reads back.
            pRow.ID = id.ToString();
            pRow.IDKAR = idKar.ToString();
            pRow.INNE = inne.Trim();
            pRow.KODNIE = kodnie.Trim();

            if (locked)
            {
                pRow.LOCKED = 1m;
            }
            else
            {
                pRow.LOCKED = 0m;
            }

            pRow.NREWID = nrewid;
            pRow.NRZLEC = nrzlec.Trim();
            pRow.MIEJSCE = miejsce.Trim();
            // suma reflects the last CalculateHours run, so the row receives the span computed
            // from the current god and gdo.
            pRow.SUMA = suma.Trim();
            pRow.SUMA_G = Suma_g;
            pRow.SUMA_M = Suma_m;
        }

        /// <summary>
        /// DefaultValue marks the value that designers and property grids treat as the default for
        /// this property.
        /// </summary>
        [DefaultValue(false)]
        public bool Bypass
        {
            get
            {
                return bypass;
            }
            set
            {
                bypass = value;
            }
        }

        [DefaultValue("")]
        public string Czynnosc
        {
            get
            {
                return czynnosc;
            }
            set
            {
                // Null and empty become string.Empty, and other text is trimmed, so text of only
                // spaces also ends up empty.
                if (value == null || value == string.Empty)
                {
                    czynnosc = string.Empty;
                }
                else
                {
                    czynnosc = value.Trim();
                }
            }
        }

        /// <summary>
        /// Changing dzien does not rerun CalculateHours; it only changes the date that later Gdo
        /// and God assignments are checked against.
        /// </summary>
        public DateTime Dzien
        {
            get
            {
                return dzien;
            }
            set
            {
                dzien = value;
            }
        }

        /// <summary>
        /// Read-only: dzienDo changes only inside CalculateHours.
        /// </summary>
        public DateTime DzienDo
        {
            get
            {
                return dzienDo;
            }
        }

        public DateTime DzienOd
        {
            get
            {
                return dzienOd;
            }
            // Reruns CalculateHours, which keeps the date just set but, when both times are
            // present, replaces its time of day with god's.
            set
            {
                dzienOd = value;
                CalculateHours();
            }
        }

        /// <summary>
        /// The getter returns the stored HH:mm text; for an empty amount it returns 00:00 when
        /// displayLeadingZeros is on and an empty string otherwise.
        /// </summary>
        [DefaultValue("")]
        public string G50
        {
            get
            {
                if (g50 == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "00:00";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return g50;
                }
            }
            set
            {

                // Null, empty, 00:00 and 0000 all mean no amount and become an empty string;
                // anything else is trimmed before the format check.
                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                // Only HHmm, or HH:mm with the colon third, is accepted; any other length,
                // including the empty value from above, clears g50.
                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        TimeSpan tpTimeSpan;

                        if (value.Length == 4)
                        {
                            // The TimeSpan constructor carries extra minutes into hours, so 0075
                            // becomes 1 hour 15 minutes and is stored as 01:15.
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        // Amounts of 24 hours or more are capped, so 2530 is stored as 24:00.
                        if (tpTimeSpan.TotalHours >= 24)
                        {
                            g50 = "24:00";
                        }
                        else
                        {
                            g50 = tpTimeSpan.Hours.ToString().PadLeft(2, '0') + ":" + tpTimeSpan.Minutes.ToString().PadLeft(2, '0');
                        }
                    }
                    catch
                    {
                        // Text that int.Parse cannot read, such as 1a30, clears the amount instead
                        // of throwing.
                        g50 = string.Empty;
                    }
                }
                else
                {
                    g50 = string.Empty;
                }
            }
        }

        /// <summary>
        /// Whole hours of g50 as a decimal, read from the first two characters of the HH:mm text; 0
        /// when empty and 24 for the capped 24:00.
        /// </summary>
        [DefaultValue(0)]
        public decimal G50_g
        {
            get
            {
                if (g50 == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(g50.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of g50, read from the fourth and fifth characters, so 07:30 gives 30.
        /// </summary>
        [DefaultValue(0)]
        public decimal G50_m
        {
            get
            {
                if (g50 == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(g50.Substring(3, 2));
                }
            }
        }

        /// <summary>
        /// G100 follows the same rules as G50: the same cleanup, the 24:00 cap and the HH:mm layout
        /// that G100_g and G100_m split.
        /// </summary>
        [DefaultValue("")]
        public string G100
        {
            get
            {
                if (g100 == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "00:00";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return g100;
                }
            }
            set
            {

                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        TimeSpan tpTimeSpan;

                        if (value.Length == 4)
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        if (tpTimeSpan.TotalHours >= 24)
                        {
                            g100 = "24:00";
                        }
                        else
                        {
                            g100 = tpTimeSpan.Hours.ToString().PadLeft(2, '0') + ":" + tpTimeSpan.Minutes.ToString().PadLeft(2, '0');
                        }
                    }
                    catch
                    {
                        g100 = string.Empty;
                    }
                }
                else
                {
                    g100 = string.Empty;
                }
            }
        }

        /// <summary>
        /// Hours of g100 from the first two characters, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal G100_g
        {
            get
            {
                if (g100 == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(g100.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of g100 from the characters after the colon, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal G100_m
        {
            get
            {
                if (g100 == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(g100.Substring(3, 2));
                }
            }
        }

        /// <summary>
        /// gdo is a clock time rather than an amount, so for an empty value the getter shows 0000
        /// without a colon, matching the stored HHmm form.
        /// </summary>
        [DefaultValue("")]
        public string Gdo
        {
            get
            {
                if (gdo == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "0000";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return gdo;
                }
            }
            set
            {

                // Midnight typed as 0000 or 00:00 counts as an empty value, which leaves gdo empty
                // and makes CalculateHours clear suma.
                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        // The DateTime on dzien's date only checks the time: an hour above 23 or a
                        // minute above 59 throws and clears gdo, whereas the amount setters carry
                        // extra minutes over.
                        DateTime tpGodzina;

                        if (value.Length == 4)
                        {
                            tpGodzina = new DateTime(dzien.Year, dzien.Month, dzien.Day, int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpGodzina = new DateTime(dzien.Year, dzien.Month, dzien.Day, int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        // The time is stored without a colon, so 1600 and 16:00 are both kept as
                        // 1600.
                        gdo = tpGodzina.Hour.ToString().PadLeft(2, '0') + tpGodzina.Minute.ToString().PadLeft(2, '0');
                    }
                    catch
                    {
                        gdo = string.Empty;
                    }
                }
                else
                {
                    gdo = string.Empty;
                }
                // Runs for every assignment, rejected ones included, so suma and dzienDo always
                // follow the current gdo.
                CalculateHours();
            }
        }

		/// <summary>
		/// A read-only view of gdo in HH:mm form, so 1600 is shown as 16:00.
		/// </summary>
		[DefaultValue("")]
		public string _Gdo
		{
			get
			{
				if (gdo == string.Empty)
				{
					if (displayLeadingZeros)
					{
						return "00:00";
					}
					else
					{
						return string.Empty;
					}
				}
				else
				{
					return gdo.Substring(0, 2) + ":" +gdo.Substring(2, 2); 
				}
			}
		}

        /// <summary>
        /// Splits the HHmm text at the second character; unlike the amount properties, there is no
        /// colon to skip.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gdo_g
        {
            get
            {
                if (gdo == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gdo.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of gdo from the third and fourth characters, so 1645 gives 45.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gdo_m
        {
            get
            {
                if (gdo == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gdo.Substring(2, 2));
                }
            }
        }

        /// <summary>
        /// Gnocne follows the same rules as G50, with the 24:00 cap and HH:mm layout that Gnocne_g
        /// and Gnocne_m split.
        /// </summary>
        [DefaultValue("")]
        public string Gnocne
        {
            get
            {
                if (gnocne == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "00:00";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return gnocne;
                }
            }
            set
            {

                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        TimeSpan tpTimeSpan;

                        if (value.Length == 4)
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        if (tpTimeSpan.TotalHours >= 24)
                        {
                            gnocne = "24:00";
                        }
                        else
                        {
                            gnocne = tpTimeSpan.Hours.ToString().PadLeft(2, '0') + ":" + tpTimeSpan.Minutes.ToString().PadLeft(2, '0');
                        }
                    }
                    catch
                    {
                        gnocne = string.Empty;
                    }
                }
                else
                {
                    gnocne = string.Empty;
                }
            }
        }

        /// <summary>
        /// Hours of gnocne, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gnocne_g
        {
            get
            {
                if (gnocne == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gnocne.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of gnocne after the colon, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gnocne_m
        {
            get
            {
                if (gnocne == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gnocne.Substring(3, 2));
                }
            }
        }

        /// <summary>
        /// Gnorma follows the same rules as G50; Gnorma_g and Gnorma_m split the stored HH:mm text.
        /// </summary>
        [DefaultValue("")]
        public string Gnorma
        {
            get
            {
                if (gnorma == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "00:00";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return gnorma;
                }
            }
            set
            {

                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        TimeSpan tpTimeSpan;

                        if (value.Length == 4)
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpTimeSpan = new TimeSpan(int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        if (tpTimeSpan.TotalHours >= 24)
                        {
                            gnorma = "24:00";
                        }
                        else
                        {
                            gnorma = tpTimeSpan.Hours.ToString().PadLeft(2, '0') + ":" + tpTimeSpan.Minutes.ToString().PadLeft(2, '0');
                        }
                    }
                    catch
                    {
                        gnorma = string.Empty;
                    }
                }
                else
                {
                    gnorma = string.Empty;
                }
            }
        }

        /// <summary>
        /// Hours of gnorma, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gnorma_g
        {
            get
            {
                if (gnorma == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gnorma.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of gnorma after the colon, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal Gnorma_m
        {
            get
            {
                if (gnorma == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(gnorma.Substring(3, 2));
                }
            }
        }

        /// <summary>
        /// God mirrors Gdo: HHmm text, with 0000 as the placeholder when empty and
        /// displayLeadingZeros is on.
        /// </summary>
        [DefaultValue("")]
        public string God
        {
            get
            {
                if (god == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "0000";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return god;
                }
            }
            set
            {

                // As with Gdo, midnight given as 0000 or 00:00 leaves god empty, and
                // CalculateHours then clears suma.
                if (value == null || value == string.Empty)
                {
                    value = string.Empty;
                }
                else if (value.Trim() == "00:00" || value.Trim() == "0000")
                {
                    value = string.Empty;
                }
                else
                {
                    value = value.Trim();
                }

                if (value.Length == 4 || (value.Length == 5 && value.Substring(2, 1) == ":"))
                {
                    try
                    {
                        // Built on dzien's date only to check the hour and minute; an invalid time
                        // throws and clears god.
                        DateTime tpGodzina;

                        if (value.Length == 4)
                        {
                            tpGodzina = new DateTime(dzien.Year, dzien.Month, dzien.Day, int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(2, 2)), 0);
                        }
                        else
                        {
                            tpGodzina = new DateTime(dzien.Year, dzien.Month, dzien.Day, int.Parse(value.Substring(0, 2)), int.Parse(value.Substring(3, 2)), 0);
                        }

                        god = tpGodzina.Hour.ToString().PadLeft(2, '0') + tpGodzina.Minute.ToString().PadLeft(2, '0');
                    }
                    catch
                    {
                        god = string.Empty;
                    }
                }
                else
                {
                    god = string.Empty;
                }
                // Runs for every assignment so that dzienOd, dzienDo and suma follow the current
                // god.
                CalculateHours();
            }
        }

		/// <summary>
		/// A read-only view of god in HH:mm form, so 0730 is shown as 07:30.
		/// </summary>
		[DefaultValue("")]
		public string _God
		{
			get
			{
				if (god == string.Empty)
				{
					if (displayLeadingZeros)
					{
						return "00:00";
					}
					else
					{
						return string.Empty;
					}
				}
				else
				{
					return god.Substring(0, 2) + ":" +god.Substring(2, 2); 
				}
			}
		}

        /// <summary>
        /// Hours of god from the first two characters, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal God_g
        {
            get
            {
                if (god == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(god.Substring(0, 2));
                }
            }
        }

        /// <summary>
        /// Minutes of god from the third and fourth characters, or 0 when empty.
        /// </summary>
        [DefaultValue(0)]
        public decimal God_m
        {
            get
            {
                if (god == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(god.Substring(2, 2));
                }
            }
        }

        /// <summary>
        /// Like Bypass and Locked, Holiday is a bool here and 1 or 0 in the row.
        /// </summary>
        [DefaultValue(false)]
        public bool Holiday
        {
            get
            {
                return holiday;
            }
            set
            {
                holiday = value;
            }
        }

        /// <summary>
        /// Id and IdKar can be replaced freely; UpdateRow writes whichever Guid is set.
        /// </summary>
        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public Guid IdKar
        {
            get
            {
                return idKar;
            }
            set
            {
                idKar = value;
            }
        }

        [DefaultValue("")]
        public string Inne
        {
            get
            {
                return inne;
            }
            set
            {
                if (value == null || value == string.Empty)
                {
                    inne = string.Empty;
                }
                else
                {
                    // Non-empty text goes through Strings.ToPureString and is upper-cased; null
                    // and empty skip that call.
                    inne = Strings.ToPureString(value).ToUpper();
                }
            }
        }

        [DefaultValue("")]
        public string Kodnie
        {
            get
            {
                return kodnie;
            }
            // Null and empty become string.Empty; other text is trimmed.
            set
            {
                if (value == null || value == string.Empty)
                {
                    kodnie = string.Empty;
                }
                else
                {
                    kodnie = value.Trim();
                }
            }
        }

        [DefaultValue(false)]
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        [DefaultValue("")]
        public string Miejsce
        {
            get
            {
                return miejsce;
            }
            set
            {
                if (value == null || value == string.Empty)
                {
                    miejsce = string.Empty;
                }
                else
                {
                    miejsce = value.Trim();
                }
            }
        }

        /// <summary>
        /// Copied to and from the row unchanged.
        /// </summary>
        [DefaultValue(0)]
        public decimal Nrewid
        {
            get
            {
                return nrewid;
            }
            set
            {
                nrewid = value;
            }
        }

        [DefaultValue("")]
        public string Nrzlec
        {
            get
            {
                return nrzlec;
            }
            set
            {
                if (value == null || value == string.Empty)
                {
                    nrzlec = string.Empty;
                }
                else
                {
                    nrzlec = value.Trim();
                }
            }
        }

        /// <summary>
        /// Has no setter: the value comes only from CalculateHours, and 00:00 stands in for empty
        /// when displayLeadingZeros is on.
        /// </summary>
        [DefaultValue("")]
        public string Suma
        {
            get
            {
                if (suma == string.Empty)
                {
                    if (displayLeadingZeros)
                    {
                        return "00:00";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return suma;
                }
            }
        }

        /// <summary>
        /// Suma_g and Suma_m split suma at the colon, giving hours from 0 to 24 and minutes from 0
        /// to 59; 08:30 gives 8 and 30.
        /// </summary>
        [DefaultValue(0)]
        public decimal Suma_g
        {
            get
            {
                if (suma == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(suma.Substring(0, 2));
                }
            }
        }

        [DefaultValue(0)]
        public decimal Suma_m
        {
            get
            {
                if (suma == string.Empty)
                {
                    return 0m;
                }
                else
                {
                    return decimal.Parse(suma.Substring(3, 2));
                }
            }
        }
    }
}
