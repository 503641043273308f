/*
 * Defines the typed in-memory shape of the K_ERCP table. It has three parts: a DataSet holding one
 * K_ERCPDataTable, the table that declares all columns and the key, and the row class whose
 * properties read and write those columns by name. The table constructor builds the full schema by
 * itself, so a table can also be used without the DataSet, as MonthActivities does. NewK_ERCPRow,
 * NewRowFromBuilder and GetRowType work together so that every row the table creates is a
 * K_ERCPRow. The typed indexer and all callers that cast to K_ERCPRow depend on that.
 */
namespace Bralerio.RCP {
    /// <summary>
    /// Typowany DataSet rejestru czasu pracy: tabela K_ERCP (schemat w sql/K_ERCP.sql).
    /// </summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RCPDataSet : global::System.Data.DataSet {
        
        /// <summary>
        /// Assigned only in the constructor and never replaced, so the K_ERCP property always
        /// returns the same non-null table.
        /// </summary>
        private K_ERCPDataTable tableK_ERCP;
        
        public RCPDataSet() {
            // DataSetName is the name the DataSet reports for itself, for example as the root
            // element when it is written to XML.
            this.DataSetName = "RCPDataSet";
            this.tableK_ERCP = new K_ERCPDataTable();
            // Adding the table ties it to this DataSet. A DataTable can belong to only one DataSet
            // at a time, so this instance cannot also be added to another.
            this.Tables.Add(this.tableK_ERCP);
        }
        
        /// <summary>
        /// Typed access to the only table, so callers need no lookup by name and no cast on Tables.
        /// </summary>
        public K_ERCPDataTable K_ERCP {
            get { return this.tableK_ERCP; }
        }
        
        public partial class K_ERCPDataTable : global::System.Data.TypedTableBase<K_ERCPRow> {
            
            /// <summary>
            /// Builds the schema in column order: 17 text columns from ID to INNE, then 15 decimal
            /// columns from NREWID to ARCH, 32 in all. None of them accepts DBNull, and each has a
            /// default value.
            /// </summary>
            public K_ERCPDataTable() {
                // The table name is set before the columns are added; it is the name under which
                // the table is found in its DataSet's Tables.
                this.TableName = "K_ERCP";
                // Text columns reject DBNull and default to an empty string. A fresh row from
                // NewK_ERCPRow therefore already meets the not-null rule, and the string getters
                // below never receive DBNull.
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("IDKAR", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // DZIEN is kept as text, not as a date, so MonthRows filters it with StartsWith
                // and sorts it by string order.
                this.Columns.Add(new global::System.Data.DataColumn("DZIEN", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("DZIENOD", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("DZIENDO", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("GOD", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("GDO", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("SUMA", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("GNORMA", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("GNOCNE", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("G50", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("G100", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("CZYNNOSC", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("MIEJSCE", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("NRZLEC", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("KODNIE", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                this.Columns.Add(new global::System.Data.DataColumn("INNE", typeof(string), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = "" });
                // Decimal columns also reject DBNull and default to 0, so every numeric value of a
                // new row reads as zero until it is set.
                this.Columns.Add(new global::System.Data.DataColumn("NREWID", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("SUMA_G", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("SUMA_M", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("GNORMA_G", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("GNORMA_M", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("GNOCNE_G", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("GNOCNE_M", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("G50_G", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("G50_M", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("G100_G", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("G100_M", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // HOLIDAY, LOCKED, BYPASS and ARCH are plain decimals here, not booleans. Any
                // yes/no reading of them is done by code outside this class.
                this.Columns.Add(new global::System.Data.DataColumn("HOLIDAY", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("LOCKED", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("BYPASS", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                this.Columns.Add(new global::System.Data.DataColumn("ARCH", typeof(decimal), null, global::System.Data.MappingType.Element) { AllowDBNull = false, DefaultValue = 0m });
                // ID is the only key column. Adding a row whose ID equals that of a row already in
                // the table throws a ConstraintException, so every row needs its own ID before
                // AddK_ERCPRow.
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }
            
            /// <summary>
            /// Casts the row at that position. An index outside 0 to Rows.Count - 1 throws, as
            /// Rows[index] does.
            /// </summary>
            public K_ERCPRow this[int index] {
                get { return ((K_ERCPRow)(this.Rows[index])); }
            }
            
            public K_ERCPRow NewK_ERCPRow() {
                // NewRow goes through NewRowFromBuilder below, so this cast always succeeds. The
                // row stays detached, and is not in Rows, until AddK_ERCPRow.
                return ((K_ERCPRow)(this.NewRow()));
            }
            
            public void AddK_ERCPRow(K_ERCPRow row) {
                // The null and key checks run during Rows.Add, so a duplicate ID fails here and
                // the row stays outside the table.
                this.Rows.Add(row);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Every row this table creates is a K_ERCPRow; the indexer and NewK_ERCPRow rely
                // on this when they cast.
                return new K_ERCPRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                // Reports the same row type that NewRowFromBuilder creates; DataTable uses it when
                // it builds arrays of rows.
                return typeof(K_ERCPRow);
            }
        }
        
        public partial class K_ERCPRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Internal, so code outside this assembly gets rows only through NewK_ERCPRow or the
            /// indexer.
            /// </summary>
            internal K_ERCPRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
            
            /// <summary>
            /// Every property reads and writes its column by its name as a string. A misspelled
            /// name here would fail only at run time with an unknown-column error, and the casts
            /// hold because each column's type is fixed in the table constructor.
            /// </summary>
            public string ID {
                get { return ((string)(this["ID"])); }
                set { this["ID"] = value; }
            }
            public string IDKAR {
                get { return ((string)(this["IDKAR"])); }
                set { this["IDKAR"] = value; }
            }
            /// <summary>
            /// For a row to appear in a month's list, this text must begin with the same six
            /// characters that MonthRows builds from the month.
            /// </summary>
            public string DZIEN {
                get { return ((string)(this["DZIEN"])); }
                set { this["DZIEN"] = value; }
            }
            public string DZIENOD {
                get { return ((string)(this["DZIENOD"])); }
                set { this["DZIENOD"] = value; }
            }
            public string DZIENDO {
                get { return ((string)(this["DZIENDO"])); }
                set { this["DZIENDO"] = value; }
            }
            public string GOD {
                get { return ((string)(this["GOD"])); }
                set { this["GOD"] = value; }
            }
            public string GDO {
                get { return ((string)(this["GDO"])); }
                set { this["GDO"] = value; }
            }
            public string SUMA {
                get { return ((string)(this["SUMA"])); }
                set { this["SUMA"] = value; }
            }
            public string GNORMA {
                get { return ((string)(this["GNORMA"])); }
                set { this["GNORMA"] = value; }
            }
            public string GNOCNE {
                get { return ((string)(this["GNOCNE"])); }
                set { this["GNOCNE"] = value; }
            }
            public string G50 {
                get { return ((string)(this["G50"])); }
                set { this["G50"] = value; }
            }
            public string G100 {
                get { return ((string)(this["G100"])); }
                set { this["G100"] = value; }
            }
            public string CZYNNOSC {
                get { return ((string)(this["CZYNNOSC"])); }
                set { this["CZYNNOSC"] = value; }
            }
            public string MIEJSCE {
                get { return ((string)(this["MIEJSCE"])); }
                set { this["MIEJSCE"] = value; }
            }
            public string NRZLEC {
                get { return ((string)(this["NRZLEC"])); }
                set { this["NRZLEC"] = value; }
            }
            public string KODNIE {
                get { return ((string)(this["KODNIE"])); }
                set { this["KODNIE"] = value; }
            }
            public string INNE {
                get { return ((string)(this["INNE"])); }
                set { this["INNE"] = value; }
            }
            /// <summary>
            /// From here on the properties are decimal. Unboxing with (decimal) needs a stored
            /// decimal, which the column type ensures because assigned values are converted to it.
            /// </summary>
            public decimal NREWID {
                get { return ((decimal)(this["NREWID"])); }
                set { this["NREWID"] = value; }
            }
            /// <summary>
            /// The _G and _M columns come in pairs next to the text columns SUMA, GNORMA, GNOCNE,
            /// G50 and G100. This class keeps each one independent and derives none from another.
            /// </summary>
            public decimal SUMA_G {
                get { return ((decimal)(this["SUMA_G"])); }
                set { this["SUMA_G"] = value; }
            }
            public decimal SUMA_M {
                get { return ((decimal)(this["SUMA_M"])); }
                set { this["SUMA_M"] = value; }
            }
            public decimal GNORMA_G {
                get { return ((decimal)(this["GNORMA_G"])); }
                set { this["GNORMA_G"] = value; }
            }
            public decimal GNORMA_M {
                get { return ((decimal)(this["GNORMA_M"])); }
                set { this["GNORMA_M"] = value; }
            }
            public decimal GNOCNE_G {
                get { return ((decimal)(this["GNOCNE_G"])); }
                set { this["GNOCNE_G"] = value; }
            }
            public decimal GNOCNE_M {
                get { return ((decimal)(this["GNOCNE_M"])); }
                set { this["GNOCNE_M"] = value; }
            }
            public decimal G50_G {
                get { return ((decimal)(this["G50_G"])); }
                set { this["G50_G"] = value; }
            }
            public decimal G50_M {
                get { return ((decimal)(this["G50_M"])); }
                set { this["G50_M"] = value; }
            }
            public decimal G100_G {
                get { return ((decimal)(this["G100_G"])); }
                set { this["G100_G"] = value; }
            }
            public decimal G100_M {
                get { return ((decimal)(this["G100_M"])); }
                set { this["G100_M"] = value; }
            }
            public decimal HOLIDAY {
                get { return ((decimal)(this["HOLIDAY"])); }
                set { this["HOLIDAY"] = value; }
            }
            public decimal LOCKED {
                get { return ((decimal)(this["LOCKED"])); }
                set { this["LOCKED"] = value; }
            }
            public decimal BYPASS {
                get { return ((decimal)(this["BYPASS"])); }
                set { this["BYPASS"] = value; }
            }
            /// <summary>
            /// ARCH is the last of the 32 columns. Adding a column needs both a Columns.Add in the
            /// table constructor and a property here, because neither is created from the other.
            /// </summary>
            public decimal ARCH {
                get { return ((decimal)(this["ARCH"])); }
                set { this["ARCH"] = value; }
            }
        }
    }
}
