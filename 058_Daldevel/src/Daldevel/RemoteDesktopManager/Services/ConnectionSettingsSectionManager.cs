/*
 * Describes the sections of the connection settings editor. Each section is paired with two flags
 * and given a localized display name. ConnectionSettingsCategoryEntity stores a SettingsSection
 * plus IsAdvanced and IsCustomizable, and derives Name from UIResources each time it is read.
 * ConnectionSettingsSectionManager supplies the fixed list of 23 sections. The order of that list
 * differs from the switch order: Variables sits between PasswordManagement and Security. Every
 * read of ConnectionSettingsCategories builds new entities, so callers may change the flags on
 * what they receive without affecting later reads.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Services
{
    [Serializable]
    public class ConnectionSettingsCategoryEntity
    {
        /// <summary>
        /// With this constructor, Section is Advanced and both flags keep the bool default of
        /// false. This differs from the other constructor, where IsCustomizable defaults to true.
        /// </summary>
        public ConnectionSettingsCategoryEntity()
        {
            Section = SettingsSection.Advanced;
        }

        /// <summary>
        /// isCustomizable is optional and defaults to true, so passing only the section and
        /// isAdvanced yields a customizable category.
        /// </summary>
        public ConnectionSettingsCategoryEntity(SettingsSection section, bool isAdvanced, bool isCustomizable = true)
        {
            Section = section;
            IsAdvanced = isAdvanced;
            IsCustomizable = isCustomizable;
        }

        public SettingsSection Section { get; set; }

        /// <summary>
        /// Name is not stored. It is looked up from Section on every read, so it follows the
        /// current UIResources culture.
        /// </summary>
        public string Name
        {
            get
            {
                switch (Section)
                {
                    case SettingsSection.General:
                        return UIResources.gbGeneral;
                    case SettingsSection.Template:
                        return UIResources.gbTemplateSettings;
                    case SettingsSection.Description:
                        return UIResources.gbDescription;
                    case SettingsSection.UserInterface:
                        return UIResources.gbUserInterface;
                    case SettingsSection.CustomFields:
                        return UIResources.gbCustomFields;
                    case SettingsSection.EntryInformation:
                        return UIResources.gbEntryInformation;
                    case SettingsSection.Settings:
                        return UIResources.gbSettings;
                    case SettingsSection.VpnTunnelGateway:
                        return UIResources.gbVPNTunnelGateway;
                    case SettingsSection.JumpHost:
                        return UIResources.gbJumpHost;
                    case SettingsSection.Events:
                        return UIResources.gbEvents;
                    case SettingsSection.OneTimePassword:
                        return UIResources.gbOneTimePassword;
                    case SettingsSection.Permission:
                        return UIResources.gbEditConnectionPermissions;
                    case SettingsSection.PasswordManagement:
                        return UIResources.gbPasswordManagement;
                    case SettingsSection.Security:
                        return UIResources.gbSecuritySettings;
                    case SettingsSection.RecordingAccess:
                        return UIResources.gbSessionRecording;
                    case SettingsSection.Asset:
                        return UIResources.gbAsset;
                    case SettingsSection.SubConnection:
                        return UIResources.gbSubConnection;
                    case SettingsSection.Logs:
                        return UIResources.gbLogs;
                    case SettingsSection.Documentation:
                        return UIResources.gbDocumentation;
                    case SettingsSection.Variables:
                        return UIResources.gbVariables;
                    case SettingsSection.HomePage:
                        return UIResources.gbHomePage;
                    case SettingsSection.WakeOnLan:
                        return UIResources.gbWakeOnLAN;
                    case SettingsSection.Advanced:
                        return UIResources.gbAdvanced;
                }

                // A Section value with no case above gets an empty name rather than an exception.
                return String.Empty;
            }
        }

        /// <summary>
        /// IsAdvanced and IsCustomizable are independent settable flags. In the shipped list they
        /// always match: the 8 basic sections are false and false, and the other 15 are true and
        /// true.
        /// </summary>
        public bool IsAdvanced { get; set; }
        public bool IsCustomizable { get; set; }
    }

    public static class ConnectionSettingsSectionManager
    {
        /// <summary>
        /// Expression-bodied, so each access allocates a new array of 23 new entities. Entries
        /// built with two arguments take IsCustomizable true from the constructor default.
        /// </summary>
        public static ConnectionSettingsCategoryEntity[] ConnectionSettingsCategories => new[]
        {
            new ConnectionSettingsCategoryEntity(SettingsSection.General, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.Template, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.Description, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.UserInterface, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.CustomFields, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.EntryInformation, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.Settings, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.VpnTunnelGateway, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.JumpHost, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Events, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.OneTimePassword, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Permission, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.PasswordManagement, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Variables, false, false),
            new ConnectionSettingsCategoryEntity(SettingsSection.Security, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.RecordingAccess, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Asset, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.SubConnection, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Logs, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Documentation, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.HomePage, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.WakeOnLan, true),
            new ConnectionSettingsCategoryEntity(SettingsSection.Advanced, true),
        };
    }
}
