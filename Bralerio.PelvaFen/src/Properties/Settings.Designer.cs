namespace Bralerio.PelvaFen.Properties {
    
    /// <summary>
    /// Ustawienia modułu klientów: połączenia z bazami zaklad2007 i Bralerio. Wartości pochodzą z
    /// sekcji connectionStrings pliku konfiguracyjnego programu, a bez niej - z domyślnych poniżej
    /// (stand-in SQL Server na tym komputerze).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=zaklad2007;User ID=camelot;Password=camelot")]
        public string zaklad2007ConnectionString {
            get {
                return ((string)(this["zaklad2007ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=Bralerio;User ID=camelot;Password=camelot")]
        public string BralerioConnectionString {
            get {
                return ((string)(this["BralerioConnectionString"]));
            }
        }
    }
}
