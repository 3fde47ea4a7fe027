namespace EzBankRec.DataModel.Properties
{
    /// <summary>
    /// Connection strings of the parameterless data contexts. The program's config file overrides
    /// them under connectionStrings (names EzBankRec.DataModel.Properties.Settings.*).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValue("Data Source=127.0.0.1;Initial Catalog=TWO;Integrated Security=True")]
        public string TWO16ConnectionString => (string)this["TWO16ConnectionString"];

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValue("Data Source=127.0.0.1;Initial Catalog=DYNAMICS;Integrated Security=True")]
        public string DYN15ConnectionString => (string)this["DYN15ConnectionString"];
    }
}
