/*
 * Four connection migrations, each overriding Migrate from MigrateConnectionAction, that edit an
 * existing Connection in place and return a bool set by their own rules. Secure notes whose text
 * holds an RTF header are marked as Rtf notes. Wallet type entries are remapped to credentials,
 * passport or identity types. Raw alarm and custom data is moved into typed lists. Integrated
 * session add-ons for file overwrite, Azure storage or VMRC become dedicated connection types,
 * with their XML settings copied across and then cleared.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.DataSource;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers.Migrate
{
    public class MigrateRtfSecureNoteAction : MigrateConnectionAction
    {
        public MigrateRtfSecureNoteAction() { }

        public override bool Migrate(Connection connection)
        {
            bool migrated = false;
            if (connection.ConnectionType == ConnectionType.SecureNote)
            {
                if (connection.DataEntry.SecureNoteRtf != null)
                {
                    // Text holding the RTF header marker, as in "{\rtf1\ansi ...}", is treated as
                    // RTF wherever the marker appears; plain text without it leaves the note type
                    // as it was.
                    if (connection.DataEntry.SecureNoteRtf.Contains(@"{\rtf"))
                    {
                        // The flag is read before the assignment, so a note already marked Rtf
                        // returns false even though the assignment below runs again.
                        migrated = connection.DataEntry.SecureNoteType != SecureNoteType.Rtf;
                        connection.DataEntry.SecureNoteType = SecureNoteType.Rtf;
                    }
                }
            }
            return migrated;
        }

    }


    public class MigrateWalletAction : MigrateConnectionAction
    {
        public MigrateWalletAction() { }

        public override bool Migrate(Connection connection)
        {
            DataEntryConnectionTypeInfo typeInfo = null;
            // Entries that are not secure notes, or that have no Wallet type, are left untouched
            // and reported as unchanged.
            if (connection.ConnectionType != ConnectionType.SecureNote || !connection.DataEntry.HasType(DataEntryConnectionType.Wallet))
                return false;

            typeInfo = connection.DataEntry.Find(DataEntryConnectionType.Wallet);
            if (typeInfo == null)
                return false;

            // The wallet subtype picks the replacement type: Wallet becomes Credentials,
            // PassportNumber becomes Passport, and SocialSecurity becomes Identity. A WalletType
            // that matches no case leaves the type info as it is, and the method still returns
            // true.
            switch (connection.DataEntry.WalletType)
            {
                case DataEntryWalletType.Wallet:
                    typeInfo.DataEntryConnectionType = DataEntryConnectionType.Credentials;
                    break;

                case DataEntryWalletType.PassportNumber:
                    typeInfo.DataEntryConnectionType = DataEntryConnectionType.Passport;
                    break;

                case DataEntryWalletType.SocialSecurity:
                    typeInfo.DataEntryConnectionType = DataEntryConnectionType.Identity;
                    break;
            }

            return true;
        }

    }


    public class MigrateAlarmAndCustomAction : MigrateConnectionAction
    {
        public MigrateAlarmAndCustomAction() { }

        public override bool Migrate(Connection connection)
        {
            if (connection.ConnectionType != ConnectionType.SecureNote)
                return false;

            DataEntryConnectionTypeInfo typeInfo = connection.DataEntry.Find(DataEntryConnectionType.Alarm);
            DataEntryConnectionTypeInfo typeInfo2 = connection.DataEntry.Find(DataEntryConnectionType.Custom);
            bool hasMigrated = false;

            // Only non-empty raw data counts here. The values are fetched into Alarms first and
            // SafeData is cleared afterwards, so a later run skips this block.
            if (typeInfo != null && !String.IsNullOrEmpty(typeInfo.SafeData))
            {
                connection.DataEntry.Alarms = connection.DataEntry.GetDataEntryAlarmValues();
                typeInfo.SafeData = String.Empty;
                hasMigrated = true;
            }

            // Custom fields get the same handling and fill Others. Both blocks can run in one
            // call, and either one alone makes the result true.
            if (typeInfo2 != null && !String.IsNullOrEmpty(typeInfo2.SafeData))
            {
                connection.DataEntry.Others = connection.DataEntry.GetDataEntryOtherValues();
                typeInfo2.SafeData = String.Empty;
                hasMigrated = true;
            }

            return hasMigrated;
        }

    }

    public class MigrateIntegratedSessionAddOnsAction : MigrateConnectionAction
    {
        public MigrateIntegratedSessionAddOnsAction() { }

        public override bool Migrate(Connection connection)
        {
            // Subtypes are compared after upper-casing both sides, so "overwrite FILE." matches
            // this constant; the trailing period is part of the text being compared.
            const string kOverwriteFile = "Overwrite file.";
            bool migrated = false;
            if (connection.ConnectionType == ConnectionType.IntegratedSessionAddOn)
            {
                if (connection.ConnectionSubType.ToUpper() == kOverwriteFile.ToUpper())
                {
                    connection.ConnectionType = ConnectionType.WindowsExplorer;
                    connection.ConnectionSubType = string.Empty;

                    // The add-on XML is parsed here, before Properties is cleared further down; in
                    // the reverse order FromXml would be handed an empty string.
                    var addon = WindowsExplorerConfiguration.FromXml(connection.AddOn.Properties);

                    connection.FileExplorer.CloseSessionIfCannotNavigate = addon.CloseSessionIfCannotNavigate;
                    connection.FileExplorer.Domain = addon.Domain;
                    connection.FileExplorer.Folder = addon.Folder;
                    connection.FileExplorer.HideNavigationPane = addon.HideNavigationPane;
                    connection.FileExplorer.Host = addon.Host;
                    connection.FileExplorer.Password = addon.Password;
                    connection.FileExplorer.RunAsAdmin = addon.RunAsAdmin;
                    connection.FileExplorer.ShowHiddenFiles = addon.ShowHiddenFiles;
                    connection.FileExplorer.UseRemote = addon.UseRemote;
                    connection.FileExplorer.UserName = addon.UserName;
                    connection.FileExplorer.ViewStyle = addon.ViewStyle;

                    // Clearing the old add-on XML after the copy leaves the settings held only in
                    // FileExplorer.
                    connection.AddOn.Properties = string.Empty;

                    migrated = true;
                }
                else if (connection.ConnectionSubType.ToUpper() == "Azure Storage Explorer".ToUpper())
                {
                	// The Azure Storage Explorer subtype becomes its own connection type. Each
                	// stored setting, including the shared key, is copied onto
                	// connection.AzureStorage before the XML is cleared.
                	connection.ConnectionType = ConnectionType.AzureStorageExplorer;
                	connection.ConnectionSubType = string.Empty;

                	AzureStorageExplorerConfiguration config = AzureStorageExplorerConfiguration.FromXml(connection.AddOn.Properties);
                	connection.AzureStorage.AccountName = config.AccountName;
                	connection.AzureStorage.AccountSharedKey = config.AccountSharedKey;
                	connection.AzureStorage.Container = config.Container;
                	connection.AzureStorage.ForceNodeRefresh = config.ForceNodeRefresh;
                	connection.AzureStorage.LocalPath = config.LocalPath;
                	connection.AzureStorage.ShowFilesInTreeView = config.ShowFilesInTreeView;
                	connection.AzureStorage.ShowLocalFiles = config.ShowLocalFiles;
                	connection.AzureStorage.UseDevelopmentStorage = config.UseDevelopmentStorage;
                	connection.AzureStorage.UseSSL = config.UseSSL;
                	connection.AzureStorage.UseXLargeImageForRoot = config.UseXLargeImageForRoot;

                	connection.AddOn.Properties = string.Empty;

                	migrated = true;
                }
				else if (connection.ConnectionSubType.ToUpper() == "VMRC".ToUpper())
                {
                	// The VMRC subtype becomes the VMRC connection type. Its parsed settings are
                	// copied one by one onto connection.VMRC, and then the add-on XML is emptied
                	// in the same way as the other branches.
                	connection.ConnectionType = ConnectionType.VMRC;
                	connection.ConnectionSubType = string.Empty;

                	VmrcConfiguration config = VmrcConfiguration.FromXml(connection.AddOn.Properties);

                	connection.VMRC.AuthPassthrough = config.AuthPassthrough;
                	connection.VMRC.Domain = config.Domain;
                	connection.VMRC.Fullsreen = config.Fullsreen;
                	connection.VMRC.Hostname = config.Hostname;
                	connection.VMRC.Password = config.Password;
                	connection.VMRC.PromptForVMName = config.PromptForVMName;
                	connection.VMRC.UserName = config.UserName;
                	connection.VMRC.UseVMPlayer = config.UseVMPlayer;
                	connection.VMRC.VMid = config.VMid;
                	connection.VMRC.VMName = config.VMName;
                	connection.VMRC.VMPathAndFile = config.VMPathAndFile;
                	connection.VMRC.EvteToConsole = config.EvteToConsole;

                	connection.AddOn.Properties = string.Empty;
                	migrated = true;
                }
            }

            // Any other add-on subtype, or any other connection type, leaves the connection
            // unchanged and returns false.
            return migrated;
        }
    }
}
