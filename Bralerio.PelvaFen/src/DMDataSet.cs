/*
 * Defines typed tables named clients, K_FAKTURY, K_KONTR, K_PKO and tpsa, with a container DataSet
 * that holds one instance of each. Each table class declares its columns as non-nullable with
 * defaults ("", 0, false or 1900-01-01) and sets a one-column primary key. It overrides row
 * creation so that NewRow and filling produce its own typed row class. Each row property casts the
 * stored cell to the column's type and writes values back through the indexer. The client forms
 * create these tables on their own, fill them through DataTableAdapter and read them through the
 * typed properties.
 */
namespace Bralerio.PelvaFen {
    /// <summary>
    /// Typowany DataSet modułu klientów: tabele, na których pracuje moduł (schemat w sql/DMDataSet.sql).
    /// </summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DMDataSet : global::System.Data.DataSet {
        
        /// <summary>
        /// Each DMDataSet gets new table instances; tables created separately, as in FClients and
        /// FFaktury, are not part of any set.
        /// </summary>
        public DMDataSet() {
            // The DataSet name becomes the root element when the set is written as XML.
            this.DataSetName = "DMDataSet";
            // A DataSet rejects two tables with the same name in one namespace, so each table
            // class may be added only once here.
            this.Tables.Add(new clientsDataTable());
            this.Tables.Add(new K_FAKTURYDataTable());
            this.Tables.Add(new K_KONTRDataTable());
            this.Tables.Add(new K_PKODataTable());
            this.Tables.Add(new tpsaDataTable());
        }
        
        public partial class clientsDataTable : global::System.Data.TypedTableBase<clientsRow> {
            
            /// <summary>
            /// Column order and types must match what "select * from clients" returns for
            /// DataTableAdapter.Fill to load the rows without type errors.
            /// </summary>
            public clientsDataTable() {
                this.TableName = "clients";
                // The id is held as text; FClients turns it into a Guid for the list item's Tag,
                // so it must be in Guid form.
                this.Columns.Add(new global::System.Data.DataColumn("id", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // FClients shows skrot, trimmed, as the first column of each list item.
                this.Columns.Add(new global::System.Data.DataColumn("skrot", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("firma", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Links a client to its invoices: compared trimmed and upper-cased with
                // K_FAKTURY.KONTRAHENT, so "abc " and "ABC" match.
                this.Columns.Add(new global::System.Data.DataColumn("symbol", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Address and town are joined with one space for the list and the info panel.
                this.Columns.Add(new global::System.Data.DataColumn("adres", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("miejscow", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("region", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Only tel0 and email0 are printed in the info panel; the other numbered phone and
                // e-mail columns are declared for loading but not read in FClients.
                this.Columns.Add(new global::System.Data.DataColumn("tel0", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("tel1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("tel2", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("tel3", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("email0", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("email1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("email2", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("email3", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Printed after "NIP: " in the info panel.
                this.Columns.Add(new global::System.Data.DataColumn("nipfirmy", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("regon", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Shown, trimmed, in the administrators' column set only.
                this.Columns.Add(new global::System.Data.DataColumn("typ_oplaty", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // A decimal with default 0m, formatted N2 in the sv-SE culture, so 1500 shows as
                // "1 500,00".
                this.Columns.Add(new global::System.Data.DataColumn("kwota", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // Shown in both column sets; for administrators it comes right after the address
                // and date.
                this.Columns.Add(new global::System.Data.DataColumn("sealsman", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("opiekun", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Holds a contact id passed to ContactInfo.GetContactInfo; an id with no matching
                // contact gives an empty cell.
                this.Columns.Add(new global::System.Data.DataColumn("kontakt", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Multi-line free text: any non-blank value puts "*" in the last list column, and
                // its lines are scanned for INDEKS.
                this.Columns.Add(new global::System.Data.DataColumn("privinfo", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("vat", typeof(bool), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = false });
                // The referencje and portal flags show as "tak" or an empty cell.
                this.Columns.Add(new global::System.Data.DataColumn("referencje", typeof(bool), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = false });
                this.Columns.Add(new global::System.Data.DataColumn("portal", typeof(bool), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = false });
                // Archived clients are loaded only when the archive checkbox is ticked, and they
                // get image index 1.
                this.Columns.Add(new global::System.Data.DataColumn("archiw", typeof(bool), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = false });
                // The 1900-01-01 default acts as "no date": FClients shows a date only when its
                // year is after 1900.
                this.Columns.Add(new global::System.Data.DataColumn("dat_umo", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = new global::System.DateTime(1900, 1, 1) });
                this.Columns.Add(new global::System.Data.DataColumn("dodany", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = new global::System.DateTime(1900, 1, 1) });
                this.Columns.Add(new global::System.Data.DataColumn("dodal", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // The key lets UpdateInfo use Rows.Find by id and makes a second row with the same
                // id throw ConstraintException.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["id"] };
            }
            
            /// <summary>
            /// The new row is detached, carries every column default and joins the table only
            /// through Rows.Add.
            /// </summary>
            public clientsRow NewclientsRow() {
                return ((clientsRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for every row it creates, including rows made during Fill, so
            /// foreach over clientsRow in FClients never meets a plain DataRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new clientsRow(builder);
            }
            
            /// <summary>
            /// DataTable uses this type when it allocates arrays of its rows.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(clientsRow);
            }
        }
        
        public partial class clientsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Internal, so rows come only from the table's builder, which ties each row to its
            /// columns.
            /// </summary>
            internal clientsRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            public string id {
                // The cast succeeds because the column forbids DBNull; reading a row that was
                // deleted throws DeletedRowInaccessibleException.
                get { return ((string)(this["id"])); }
                // Assigning through the indexer raises the column-change events and marks an
                // unchanged row as Modified for the next adapter update.
                set { this["id"] = value; }
            }
            public string skrot {
                get { return ((string)(this["skrot"])); }
                set { this["skrot"] = value; }
            }
            public string firma {
                get { return ((string)(this["firma"])); }
                set { this["firma"] = value; }
            }
            public string symbol {
                // FClients always trims and upper-cases this value before comparing it with
                // invoice codes.
                get { return ((string)(this["symbol"])); }
                set { this["symbol"] = value; }
            }
            public string adres {
                get { return ((string)(this["adres"])); }
                set { this["adres"] = value; }
            }
            public string miejscow {
                get { return ((string)(this["miejscow"])); }
                set { this["miejscow"] = value; }
            }
            public string region {
                get { return ((string)(this["region"])); }
                set { this["region"] = value; }
            }
            public string tel0 {
                get { return ((string)(this["tel0"])); }
                set { this["tel0"] = value; }
            }
            public string tel1 {
                get { return ((string)(this["tel1"])); }
                set { this["tel1"] = value; }
            }
            public string tel2 {
                get { return ((string)(this["tel2"])); }
                set { this["tel2"] = value; }
            }
            public string tel3 {
                get { return ((string)(this["tel3"])); }
                set { this["tel3"] = value; }
            }
            public string email0 {
                get { return ((string)(this["email0"])); }
                set { this["email0"] = value; }
            }
            public string email1 {
                get { return ((string)(this["email1"])); }
                set { this["email1"] = value; }
            }
            public string email2 {
                get { return ((string)(this["email2"])); }
                set { this["email2"] = value; }
            }
            public string email3 {
                get { return ((string)(this["email3"])); }
                set { this["email3"] = value; }
            }
            public string nipfirmy {
                // Read only for the "NIP: " line of the info panel.
                get { return ((string)(this["nipfirmy"])); }
                set { this["nipfirmy"] = value; }
            }
            public string regon {
                get { return ((string)(this["regon"])); }
                set { this["regon"] = value; }
            }
            public string typ_oplaty {
                get { return ((string)(this["typ_oplaty"])); }
                set { this["typ_oplaty"] = value; }
            }
            public decimal kwota {
                // Returns the decimal as stored; formatting to two places happens in FClients.
                get { return ((decimal)(this["kwota"])); }
                set { this["kwota"] = value; }
            }
            public string sealsman {
                get { return ((string)(this["sealsman"])); }
                set { this["sealsman"] = value; }
            }
            public string opiekun {
                get { return ((string)(this["opiekun"])); }
                set { this["opiekun"] = value; }
            }
            public string kontakt {
                get { return ((string)(this["kontakt"])); }
                set { this["kontakt"] = value; }
            }
            public string privinfo {
                // Never null once loaded, so FClients can call Split and Trim on it without a
                // check.
                get { return ((string)(this["privinfo"])); }
                set { this["privinfo"] = value; }
            }
            public bool vat {
                get { return ((bool)(this["vat"])); }
                set { this["vat"] = value; }
            }
            public bool referencje {
                get { return ((bool)(this["referencje"])); }
                set { this["referencje"] = value; }
            }
            public bool portal {
                get { return ((bool)(this["portal"])); }
                set { this["portal"] = value; }
            }
            public bool archiw {
                // Decides both the list icon and, through the load query, whether the row is
                // loaded at all.
                get { return ((bool)(this["archiw"])); }
                set { this["archiw"] = value; }
            }
            public global::System.DateTime dat_umo {
                // Always a real DateTime, because the column default replaces a missing date with
                // 1900-01-01.
                get { return ((global::System.DateTime)(this["dat_umo"])); }
                set { this["dat_umo"] = value; }
            }
            public global::System.DateTime dodany {
                get { return ((global::System.DateTime)(this["dodany"])); }
                set { this["dodany"] = value; }
            }
            public string dodal {
                get { return ((string)(this["dodal"])); }
                set { this["dodal"] = value; }
            }
        }
        
        public partial class K_FAKTURYDataTable : global::System.Data.TypedTableBase<K_FAKTURYRow> {
            
            /// <summary>
            /// Used both by FClients for invoice sums and by FFaktury for editing; both fill it
            /// with "select *", so column order and types must match the database table.
            /// </summary>
            public K_FAKTURYDataTable() {
                this.TableName = "K_FAKTURY";
                // The decimal key that FFaktury computes as the larger of the database counter and
                // local MAX(ID) + 1.
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // Stored as decimal; FClients casts it to int for display, so 15 shows as "15" and
                // any fraction is dropped.
                this.Columns.Add(new global::System.Data.DataColumn("NUM_FAKT", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("OZNACZENIE", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Counterparty code matched against clients.symbol after trimming and
                // upper-casing.
                this.Columns.Add(new global::System.Data.DataColumn("KONTRAHENT", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Text in yyyyMMdd form as FFaktury writes it, so a LIKE 'year%' filter selects
                // one year and text order equals date order: "20240105" sorts before "20240210".
                this.Columns.Add(new global::System.Data.DataColumn("DATA_WYST", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("DATA_WYDR", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NR_UMOWY", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NAZWA", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NAZWA1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NETTO", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // BRUTTO and KWOTA are both read by FClients' Brutto helper, which picks between
                // them per source table.
                this.Columns.Add(new global::System.Data.DataColumn("BRUTTO", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("ANAZWA", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("ANAZWA1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("ANETTO", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("ABRUTTO", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("KWOTA", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // ZKWOTA1 and ZKWOTA2 are subtracted from the invoice amount to get the unpaid
                // balance, clamped at zero in FClients.
                this.Columns.Add(new global::System.Data.DataColumn("ZKWOTA1", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("ZKWOTA2", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("ZDATA1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("DATA_REAL", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Rows with the same ID cannot coexist, which is why FFaktury's new-row handler
                // also looks at local MAX(ID) and not only the database counter.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }
            
            /// <summary>
            /// Returns a detached invoice row with all defaults; adding it to the table fires no
            /// TableNewRow, because that event comes from NewRow itself.
            /// </summary>
            public K_FAKTURYRow NewK_FAKTURYRow() {
                return ((K_FAKTURYRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes NewRow and Fill produce K_FAKTURYRow, which the handler in FFaktury relies on
            /// when it casts e_.Row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new K_FAKTURYRow(builder);
            }
            
            /// <summary>
            /// Must name the same class that NewRowFromBuilder creates.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(K_FAKTURYRow);
            }
        }
        
        public partial class K_FAKTURYRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Rows are built only by the table, never directly by callers.
            /// </summary>
            internal K_FAKTURYRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            public decimal ID {
                // FFaktury assigns this in the new-row handler before the row is added to the
                // table.
                get { return ((decimal)(this["ID"])); }
                set { this["ID"] = value; }
            }
            public decimal NUM_FAKT {
                // Returns the raw decimal; display code decides how many digits to show.
                get { return ((decimal)(this["NUM_FAKT"])); }
                set { this["NUM_FAKT"] = value; }
            }
            public string OZNACZENIE {
                // Printed after the number and a slash in UpdateInfo, trimmed, e.g. "15/AB".
                get { return ((string)(this["OZNACZENIE"])); }
                set { this["OZNACZENIE"] = value; }
            }
            public string KONTRAHENT {
                // Read by both sum loops in FClients; trailing spaces and letter case do not
                // matter there.
                get { return ((string)(this["KONTRAHENT"])); }
                set { this["KONTRAHENT"] = value; }
            }
            public string DATA_WYST {
                // Printed as stored in the info panel, so a client's lines show dates as yyyyMMdd
                // text.
                get { return ((string)(this["DATA_WYST"])); }
                set { this["DATA_WYST"] = value; }
            }
            public string DATA_WYDR {
                // Set to today's date together with DATA_WYST for every new invoice.
                get { return ((string)(this["DATA_WYDR"])); }
                set { this["DATA_WYDR"] = value; }
            }
            public string NR_UMOWY {
                get { return ((string)(this["NR_UMOWY"])); }
                set { this["NR_UMOWY"] = value; }
            }
            public string NAZWA {
                get { return ((string)(this["NAZWA"])); }
                set { this["NAZWA"] = value; }
            }
            public string NAZWA1 {
                get { return ((string)(this["NAZWA1"])); }
                set { this["NAZWA1"] = value; }
            }
            public decimal NETTO {
                get { return ((decimal)(this["NETTO"])); }
                set { this["NETTO"] = value; }
            }
            public decimal BRUTTO {
                // Plain decimal with no rounding applied here.
                get { return ((decimal)(this["BRUTTO"])); }
                set { this["BRUTTO"] = value; }
            }
            public string ANAZWA {
                get { return ((string)(this["ANAZWA"])); }
                set { this["ANAZWA"] = value; }
            }
            public string ANAZWA1 {
                get { return ((string)(this["ANAZWA1"])); }
                set { this["ANAZWA1"] = value; }
            }
            public decimal ANETTO {
                get { return ((decimal)(this["ANETTO"])); }
                set { this["ANETTO"] = value; }
            }
            public decimal ABRUTTO {
                get { return ((decimal)(this["ABRUTTO"])); }
                set { this["ABRUTTO"] = value; }
            }
            public decimal KWOTA {
                // Plain decimal; which of BRUTTO or KWOTA counts as the invoice amount is decided
                // outside this class.
                get { return ((decimal)(this["KWOTA"])); }
                set { this["KWOTA"] = value; }
            }
            public decimal ZKWOTA1 {
                // First payment amount, subtracted from the invoice amount in both sum loops.
                get { return ((decimal)(this["ZKWOTA1"])); }
                set { this["ZKWOTA1"] = value; }
            }
            public decimal ZKWOTA2 {
                // Second payment amount, subtracted together with the first.
                get { return ((decimal)(this["ZKWOTA2"])); }
                set { this["ZKWOTA2"] = value; }
            }
            public string ZDATA1 {
                get { return ((string)(this["ZDATA1"])); }
                set { this["ZDATA1"] = value; }
            }
            public string DATA_REAL {
                // Text like the other date columns of this table, with "" as its default.
                get { return ((string)(this["DATA_REAL"])); }
                set { this["DATA_REAL"] = value; }
            }
        }
        
        public partial class K_KONTRDataTable : global::System.Data.TypedTableBase<K_KONTRRow> {
            
            /// <summary>
            /// Declares the columns of the K_KONTR table with the same non-null, default-filled
            /// pattern as the other tables.
            /// </summary>
            public K_KONTRDataTable() {
                this.TableName = "K_KONTR";
                // Decimal key; a second row with the same ID throws ConstraintException.
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // KOD is text with default "".
                this.Columns.Add(new global::System.Data.DataColumn("KOD", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NAZWA", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NAZWA1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("ADRES", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("ADRES1", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // NIP and EMAIL are text columns that default to "".
                this.Columns.Add(new global::System.Data.DataColumn("NIP", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("EMAIL", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // The only uniqueness rule on this table is the ID key.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }
            
            /// <summary>
            /// Detached typed row with all defaults filled.
            /// </summary>
            public K_KONTRRow NewK_KONTRRow() {
                return ((K_KONTRRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Ensures filled and new rows are K_KONTRRow instances.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new K_KONTRRow(builder);
            }
            
            /// <summary>
            /// Matches the row class created by NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(K_KONTRRow);
            }
        }
        
        public partial class K_KONTRRow : global::System.Data.DataRow {
            
            internal K_KONTRRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            public decimal ID {
                // Cast is safe because the column does not allow DBNull.
                get { return ((decimal)(this["ID"])); }
                set { this["ID"] = value; }
            }
            public string KOD {
                // Returns the code exactly as stored, with any padding; callers trim where they
                // compare.
                get { return ((string)(this["KOD"])); }
                set { this["KOD"] = value; }
            }
            public string NAZWA {
                get { return ((string)(this["NAZWA"])); }
                set { this["NAZWA"] = value; }
            }
            public string NAZWA1 {
                get { return ((string)(this["NAZWA1"])); }
                set { this["NAZWA1"] = value; }
            }
            public string ADRES {
                get { return ((string)(this["ADRES"])); }
                set { this["ADRES"] = value; }
            }
            public string ADRES1 {
                get { return ((string)(this["ADRES1"])); }
                set { this["ADRES1"] = value; }
            }
            public string NIP {
                get { return ((string)(this["NIP"])); }
                set { this["NIP"] = value; }
            }
            public string EMAIL {
                // Setting a value marks the row Modified for a later adapter update.
                get { return ((string)(this["EMAIL"])); }
                set { this["EMAIL"] = value; }
            }
        }
        
        public partial class K_PKODataTable : global::System.Data.TypedTableBase<K_PKORow> {
            
            /// <summary>
            /// Declares the columns of the K_PKO table: key, text date, code, description and
            /// amount.
            /// </summary>
            public K_PKODataTable() {
                this.TableName = "K_PKO";
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // DATA_WPR is a text column, like the invoice dates, not a DateTime.
                this.Columns.Add(new global::System.Data.DataColumn("DATA_WPR", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("KOD", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("OPIS", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Decimal amount with default 0m.
                this.Columns.Add(new global::System.Data.DataColumn("KWOTA", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // The ID key makes duplicate IDs throw ConstraintException.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }
            
            /// <summary>
            /// Detached typed row; it becomes part of the table only through Rows.Add.
            /// </summary>
            public K_PKORow NewK_PKORow() {
                return ((K_PKORow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes the table produce K_PKORow for new and filled rows.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new K_PKORow(builder);
            }
            
            /// <summary>
            /// Same class as created in NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(K_PKORow);
            }
        }
        
        public partial class K_PKORow : global::System.Data.DataRow {
            
            internal K_PKORow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            public decimal ID {
                // Reads the key as a decimal; a deleted row throws on access.
                get { return ((decimal)(this["ID"])); }
                set { this["ID"] = value; }
            }
            public string DATA_WPR {
                get { return ((string)(this["DATA_WPR"])); }
                set { this["DATA_WPR"] = value; }
            }
            public string KOD {
                get { return ((string)(this["KOD"])); }
                set { this["KOD"] = value; }
            }
            public string OPIS {
                get { return ((string)(this["OPIS"])); }
                set { this["OPIS"] = value; }
            }
            public decimal KWOTA {
                // Returns the stored decimal unchanged.
                get { return ((decimal)(this["KWOTA"])); }
                set { this["KWOTA"] = value; }
            }
        }
        
        public partial class tpsaDataTable : global::System.Data.TypedTableBase<tpsaRow> {
            
            /// <summary>
            /// Declares the columns of the tpsa table: a text key, a DateTime, text ids for client
            /// and contact, a phone field and an amount.
            /// </summary>
            public tpsaDataTable() {
                this.TableName = "tpsa";
                // The key is text, like clients.id, not a decimal.
                this.Columns.Add(new global::System.Data.DataColumn("id", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // A missing date becomes 1900-01-01 by default, the same sentinel used in clients.
                this.Columns.Add(new global::System.Data.DataColumn("data", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = new global::System.DateTime(1900, 1, 1) });
                // client_id and contact_id are stored as text, matching the text ids of clients
                // and contacts.
                this.Columns.Add(new global::System.Data.DataColumn("client_id", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("contact_id", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("tel", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Decimal amount, default 0m.
                this.Columns.Add(new global::System.Data.DataColumn("brutto", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // Rows with the same id cannot coexist in the table.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["id"] };
            }
            
            /// <summary>
            /// Detached typed row with all defaults filled.
            /// </summary>
            public tpsaRow NewtpsaRow() {
                return ((tpsaRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes NewRow and filling produce tpsaRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tpsaRow(builder);
            }
            
            /// <summary>
            /// Names the same row class that NewRowFromBuilder builds.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(tpsaRow);
            }
        }
        
        public partial class tpsaRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Internal, so callers get rows only from the table.
            /// </summary>
            internal tpsaRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            public string id {
                get { return ((string)(this["id"])); }
                set { this["id"] = value; }
            }
            public global::System.DateTime data {
                // Always a DateTime, since the column forbids DBNull and defaults to 1900-01-01.
                get { return ((global::System.DateTime)(this["data"])); }
                set { this["data"] = value; }
            }
            public string client_id {
                // Returns the id text as stored; no Guid parsing happens here.
                get { return ((string)(this["client_id"])); }
                set { this["client_id"] = value; }
            }
            public string contact_id {
                get { return ((string)(this["contact_id"])); }
                set { this["contact_id"] = value; }
            }
            public string tel {
                get { return ((string)(this["tel"])); }
                set { this["tel"] = value; }
            }
            public decimal brutto {
                // Returns the stored decimal; setting it marks the row Modified.
                get { return ((decimal)(this["brutto"])); }
                set { this["brutto"] = value; }
            }
        }
    }
}
