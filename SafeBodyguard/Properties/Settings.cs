// The program's settings, as a web reference generates them: the cloud service's URL, read from
// app.config (applicationSettings).
namespace SafeBodyguard.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the single instance so that reads from any
        /// thread are serialized, and every caller shares it through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18002/OBTANIXService.asmx")]
        public string SafeBodyguard_com_briviren_kaoqin002_OBTANIXService
        {
            // The indexer key must equal the property name. When app.config gives no value, the
            // DefaultSettingValue above is returned. The tests read this same key by reflection to
            // find the service's port.
            get { return ((string)(this["SafeBodyguard_com_briviren_kaoqin002_OBTANIXService"])); }
        }
    }
}
