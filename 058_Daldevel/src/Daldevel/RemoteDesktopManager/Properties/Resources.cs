using Core.Graphics;

namespace Daldevel.RemoteDesktopManager.Properties
{
    /// <summary>
    /// The messages of the client (its resources are not part of the code base; these are their
    /// plain texts, with the placeholders their callers fill).
    /// </summary>
    public static class MsgResources
    {
        public static string AccessIn32BitOnly => "This feature is only available in the 32-bit version.";
        public static string AccessOnlyIn32Bit => "This feature is only available in the 32-bit version.";
        public static string AccessToTheDataSourceRefusedPleaseContactYourAdministrator => "Access to the data source refused, please contact your administrator.";
        public static string ApplicationRequiredDotNetFrameworkX => "The application requires the framework {0}.";
        public static string CantDoTheSelectedActionOnASessionLinkedToTheCredentialEntryXWhileInOfflineMode => "Can't do the selected action on a session linked to the credential entry {0} while in offline mode.";
        public static string CantDoTheSelectedActionOnXWhileInOfflineMode => "Can't do the selected action on {0} while in offline mode.";
        public static string CantJumpThroughRDPLegacyEngineSession => "Can't jump through a session of the legacy remote desktop engine.";
        public static string CantOpenASessionUsingTheCredentialEntryXInOfflineModeWhenACheckOutIsRequired => "Can't open a session using the credential entry {0} in offline mode when a check out is required.";
        public static string CantOpenXInOfflineModeWhenACheckOutIsRequired => "Can't open {0} in offline mode when a check out is required.";
        public static string ConnectionFailed => "Connection failed.";
        public static string ConnectionFailedDueToMismatchOfUsersDuringTheAuthenticationProcess => "Connection failed: the user {0} was asked for but {1} was authenticated.";
        public static string ConnectionRefusedTheDataSourceRefusesConnectionsFromTheMacRDMClient => "Connection refused: the data source refuses connections from this client.";
        public static string DataSourceMaximalVersionCheckFailed => "The data source {1} accepts clients up to version {0}.";
        public static string DataSourceVersionCheckFailled => "The data source {1} requires version {0} of the client.";
        public static string EnterpriseAndProRDMODatabasesAreOnlySupportedInTheXEdition => "Enterprise and professional online databases are only supported in the {0} edition.";
        public static string FIPSMustBeEnabled => "FIPS mode must be enabled.";
        public static string IISMustBeInstalledToAccessThisFeature => "The web server must be installed to access this feature.";
        public static string InitialStartupDelay => "Waiting before loading the data source...";
        public static string InvalidApplicationPassword => "Invalid application password.";
        public static string InvalidUserNameOrPasswordPleaseVerifyYourCredentials => "Invalid user name or password, please verify your credentials.";
        public static string LoadingSessionsFromDataSourceX => "Loading the entries of the data source {0}...";
        public static string LockedBy => "Locked by: ";
        public static string MySQLConnectionDataSourceDescriptionFormat => "{0} (database {1}, user {2})";
        public static string MySQLUnableToSaveTheUserInTheDatabase => "{0} is unable to save the user in the database.";
        public static string NoInternetDetected => "No internet connection detected.";
        public static string PingForVPN => "Checking whether the host answers...";
        public static string PleaseInstallEvteToVSpherePowerCLI => "Please install the virtualization command-line tools.";
        public static string PleaseInstallPowerShell => "Please install PowerShell.";
        public static string TeamConnectionDataSourceDescriptionFormat => "{0} ({1}) {2}";
        public static string TheCredentialEntryXIsCurrentlyCheckedOutByY => "The credential entry {0} is currently checked out by {1}.";
        public static string TheCredentialEntryXRequiresACheckOut => "The credential entry {0} requires a check out.";
        public static string TheDataSourceIsOffline => "The data source is offline.";
        public static string TheDataSourceIsOfflineDoYouWantToConnectInOfflineMode => "The data source is offline, do you want to connect in offline mode?";
        public static string TheDataSourceXCantBeLoadedWithAnExpiredTrial => "The data source {0} can't be loaded with an expired trial.";
        public static string TheSessionXIsCurrentlyCheckedOutByY => "The session {0} is currently checked out by {1}.";
        public static string TheSessionXRequiresACheckOut => "The session {0} requires a check out.";
        public static string ThisSessionCantBeOpenedWithTheStatus => "This session can't be opened with the status {0}.";
        public static string UnableToAccessDatabaseCheckVPN => "Unable to access the database, check your network or VPN.";
        public static string UnableToCompleteOperationPendingRestart => "Unable to complete the operation, a restart is pending.";
        public static string UnableToDetectTheHostAvailability => "Unable to detect the host availability.";
        public static string UnableToFindTheSelectedTemplate => "Unable to find the selected template.";
        public static string UnableToInitializeTheSecurityProvider => "Unable to initialize the security provider";
        public static string UserXHasNotBeenGrantedAccessRightsToRepositoryYPleaseContactYourSystemAdministrator => "User {0} has not been granted access rights to the vault {1}, please contact your system administrator.";
        public static string XCannotBeOpenedAtThisTime => "{0} cannot be opened at this time.";
        public static string YourUnderlyingDatabaseHasInconsistencyIssues => "Your database has inconsistency issues.";
        public static string FatalErrorPleaseMakeSureYourConnectionSettingsAreValid => "Fatal error, please make sure your connection settings are valid.";
        public static string ErrorKeyFileNotFoundOrDenied => "Error: the key file was not found or was denied.";
        public static string ErrorUnableToEstablishTheTunnelConnectionPleaseMakeSureYourConnectionSettingsAreValid => "Error: unable to establish the tunnel connection, please make sure your connection settings are valid.";
        public static string ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid => "Error: unable to establish the connection, please make sure your connection settings are valid.";
        public static string ErrorPasswordAuthenticationDenied => "Error: password authentication denied.";
        public static string ErrorAnUnknownErrorHasOccuredWithTheDaldevelTerminal => "Error: an unknown error has occurred with the terminal.";
        public static string UnableToFindAWindowContainingTheTitleX => "Unable to find a window containing the title {0}.";
        public static string UnableToExecuteTheMacroCrLfCrLf => "Unable to execute the macro." + System.Environment.NewLine + System.Environment.NewLine;
        public static string TheApplicationLockMustBeConfigured => "The application lock must be configured.";
        public static string UnlockX => "Unlock {0}";
        public static string BiometryAuthenticationFailed => "Biometric authentication failed.";
        public static string UnlockBiometryAuthentication => "Unlock the biometric authentication";
        public static string FailedToUnlockBiometryAuthentication => "Failed to unlock the biometric authentication.";
        public static string CantAuthenticateWithBiometrics => "Can't authenticate with biometrics.";
        public static string BiometryAuthenticationIsOnlyAvailableOnMacOSSierraOrHigher => "Biometric authentication is only available on macOS Sierra or higher.";
        public static string ThePrivateKeyIsAlreadyAddedToTheKeyAgent => "The private key is already added to the key agent.";
        public static string ThePrivateKeyFormatIsNotSupportedByTheKeyAgent => "The private key format is not supported by the key agent.";
        public static string TheEnteredPasswordIsInvalid => "The entered password is invalid.";
        public static string UnableToAddThePrivateKeyPleaseCheckTheLogs => "Unable to add the private key, please check the logs.";
        public static string UnableToStartTheKeyAgent => "Unable to start the key agent.";
        public static string YourUnderlyingDatabaseHasInconsistencyIssuesFixIT => "Your database has inconsistency issues; reset the connection history to fix it.";
    }

    public static class UIResources
    {
        public static string butContinue => "Continue";
        public static string butDetails => "Details";
        public static string lblDefault => "Default";
        public static string lblPromptForPassword => "(prompt for password)";
        public static string lblUnknown => "Unknown";
        public static string lblUserName => "User name";
    }

    public static class BusinessResources
    {
        public static string DataSourceType_DODB => "Online vault";
        public static string DataSourceType_MySQL => "MySQL";
        public static string DataSourceType_MariaDB => "MariaDB";
        public static string DataSourceType_SQLite => "SQLite";
        public static string DataSourceType_SQLServer => "SQL server";
        public static string DataSourceType_RDMS => "Server";
        public static string DataSourceType_XML => "XML file";
    }

    public static class DocResources
    {
        public static string SqlServerNetworkCredentialsTitle => "SQL server network credentials";
        public static string RDMDatabaseDocUrlSQLServerNetworkCredentials => "docs/data-sources/sql-server-network-credentials";
    }

    public static class ImageResources
    {
        public static IImage DashboardMySQLLarge { get; } = new NamedImage("DashboardMySQLLarge");
        public static IImage DashboardRDMOLarge { get; } = new NamedImage("DashboardRDMOLarge");
        public static IImage DataSourceMySQLLarge { get; } = new NamedImage("DataSourceMySQLLarge");
        public static IImage DataSourceMySQLSmall { get; } = new NamedImage("DataSourceMySQLSmall");
        public static IImage DataSourceRDMOLarge { get; } = new NamedImage("DataSourceRDMOLarge");
        public static IImage DataSourceRDMOSmall { get; } = new NamedImage("DataSourceRDMOSmall");
        public static IImage SessionPowerShellLarge { get; } = new NamedImage("SessionPowerShellLarge");
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// SQL fragments that the database data sources put in their statements, and fixed values.
    /// </summary>
    public static class Resources
    {
        public const string SQLInjectRepositoryPlaceHolder = "|REPOSITORY|";
        public const string SQLInjectRepository = " {0} ({1}({2}.RepositoryID, @DefaultRepository) = @RepositoryID OR {2}.RepositoryID = @GlobalRepository{3})";
        public const string SQLInjectRepositoryException = "|REPOSITORYEXCEPTION|";
        public const string SQLInjectionInsertRepositoryFragment = ", RepositoryID";
        public const string SQLInjectionInsertRepositoryException = ", @RepositoryID";
        public const string SQLInjectTablePlaceHolder = "|TABLE|";

        public static class Constants
        {
            /// <summary>
            /// Server versions from which a feature of the server data source is there.
            /// </summary>
            public static class RDMSVersion
            {
                public const string VERSION_282 = "2.8.2";
                public const string VERSION_284 = "2.8.4";
            }
        }
    }

    public static class SvgNames
    {
        public const string Cloud = "cloud";
        public const string MySQL = "mysql";
        public const string SQLite = "sqlite";
        public const string Server = "server";
    }
}
