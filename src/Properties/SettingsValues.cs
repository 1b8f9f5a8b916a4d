using System.ComponentModel;
using System.Configuration;

namespace OAuthHelper.Properties
{
    /// <summary>
    /// Mono's settings provider writes every user-scoped value on Save, and one never assigned as empty,
    /// which would hide the defaults (URLs, APP_TOKEN) from the next process. Assigning each value before
    /// the save writes it as it is.
    /// </summary>
    internal static class SettingsValues
    {
        internal static void AssignAll(object sender, CancelEventArgs e)
        {
            var settings = (ApplicationSettingsBase)sender;
            foreach (SettingsProperty property in settings.Properties)
            {
                settings[property.Name] = settings[property.Name];
            }
        }
    }

    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += SettingsValues.AssignAll;
        }
    }

    internal sealed partial class RtbSettings
    {
        public RtbSettings()
        {
            SettingsSaving += SettingsValues.AssignAll;
        }
    }

    internal sealed partial class QASettings
    {
        public QASettings()
        {
            SettingsSaving += SettingsValues.AssignAll;
        }
    }
}
