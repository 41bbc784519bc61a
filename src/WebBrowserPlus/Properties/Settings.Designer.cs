namespace WebBrowserPlus.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        [DebuggerNonUserCode, SpecialSetting(SpecialSetting.ConnectionString), ApplicationScopedSetting, DefaultSettingValue("Data Source=.\\SQLEXPRESS;AttachDbFilename=|DataDirectory|\\BookMarks.mdf;Integrated Security=True;User Instance=True")]
        public string BookMarksConnectionString
        {
            get
            {
                return (string) this["BookMarksConnectionString"];
            }
        }

        [DefaultSettingValue("Data Source=.\\SQLEXPRESS;AttachDbFilename=|DataDirectory|\\BookMarks.mdf;Integrated Security=True;User Instance=True"), DebuggerNonUserCode, SpecialSetting(SpecialSetting.ConnectionString), ApplicationScopedSetting]
        public string Database1ConnectionString
        {
            get
            {
                return (string) this["Database1ConnectionString"];
            }
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));
    }
}
