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
        public static string ThePasswordIsRequired => "The password is required.";
        public static string SessionsNamesSeparator => ", ";
        public static string UnableToExportHostList => "Unable to export the host list.";
        public static string UnableToImportTheFileX => "Unable to import the file {0}.";
        public static string UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile => "Unable to import the data, please make sure the file is a valid export file.";
        public static string TheSessionXAlreadyExistsPleaseSelectAnAction => "The entry {0} already exists, please select an action.";
        public static string TheFileXisEmptyOrInvalid => "The file {0} is empty or invalid.";
        public static string TheEnteredMasterkeyIsInvalid => "The entered master key is invalid.";
        public static string Pasted => "pasted";
        public static string Imported => "imported";
        public static string Importing => "Importing...";
        public static string XConnectionsWereY => "{0} entries were {1}.";
        public static string XWereSkipped => "{0} were skipped.";
        public static string XWereOverwrites => "{0} were overwritten.";
        public static string XWereIgnored => "{0} were ignored.";
        public static string OperationCanceled => "Operation canceled.";
        public static string OnlyRDPAndVNCFileSupported => "Only remote desktop and VNC files can be linked.";
        public static string OnlyRDPAndRDMFileSupported => "Only remote desktop files and export files can be imported.";
        public static string LinkToRDPfile => "Link to the file";
        public static string LinkRDPOrImportContent => "Do you want to import the content of the remote desktop files or link to them?";
        public static string InvalidRemoteDesktopSession => "Invalid remote desktop file.";
        public static string ImportRDPcontent => "Import the content";
        public static string DoYouWantToImportTheSessionInTheCurrentGroup => "Do you want to import the entries in the current folder?";
        public static string AnErrorOccuredX => "An error occurred: {0}";
        public static string FailedToConnectToDaldevelCloud => "Failed to connect to the cloud account.";
        public static string AccessDeniedMakeSureYourHostAndMasterKeyAreValid => "Access denied, make sure your host and master key are valid.";
        public static string IntelAMTSendingCommand => "Sending the power command {0}...";
        public static string CouldNotConnectToTunnelblickConfigurationX => "Could not connect to the VPN configuration {0}.";
        public static string CouldNotDisconnectTunnelblickConfigurationX => "Could not disconnect the VPN configuration {0}.";
        public static string FailedToAutofillTunnelblickSession => "Failed to fill in the VPN session.";
        public static string UnableToFindTheXApplicationMakeSureItSInstalled => "Unable to find the {0} application, make sure it's installed.";
        public static string MacAddressCouldNotBeDetected => "The MAC address could not be detected.";
        public static string NullParameter => "No parameter.";
        public static string AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo => "An update was found but your free upgrade period is expired, do you want to update anyway?";
        public static string EmptyWebBrowserURL => "The entry has no web address.";
        public static string CouldNotLoadTheHTMLDocument => "Could not load the page.";
        public static string CouldNotFindTheControls => "Could not find the login fields of the page.";
        public static string UnableToFindThePrivateVaultCredentialXDoYouWantToSelectAnotherCredential => "Unable to find the private vault credential {0}, do you want to select another credential?";
        public static string UnableToFindTheExecutable => "Unable to find the program.";
        public static string CryptoOperation => "The data could not be decrypted.";
        public static string YourUnderlyingDatabaseHasInconsistencyIssuesFixIT => "Your database has inconsistency issues; reset the connection history to fix it.";
    }

    public static class UIResources
    {
        public static string butCancel => "Cancel";
        public static string lblDotNetRunTimeLabel => "Runtime: {0}";
        public static string mnuAutoDiscoverAutofillWeb => "Discover web login fields";
        public static string mnuAutomaticAutofillWeb => "Automatic web login fields";
        public static string mnuConvertDaldevelTerminalToPuttyRebex => "Convert terminal to external SSH client";
        public static string mnuConvertITermToSsh => "Convert external terminal to SSH";
        public static string mnuConvertPuttyRebexToDaldevelTerminal => "Convert external SSH client to terminal";
        public static string mnuConvertSshToITerm => "Convert SSH to external terminal";
        public static string mnuCustomAppleScript => "Custom script";
        public static string mnuDetectMacAddresses => "Detect MAC addresses";
        public static string BatchActionCustomAppleScriptEnvironmentVariableConnectionId => "set connectionId to \"";
        public static string BatchActionCustomAppleScriptErrorMessage => "Error: ";
        public static string BatchActionCustomAppleScriptErrorNumber => "Error number: ";
        public static string BatchActionCustomAppleScriptErrorRange => "Range: ";
        public static string BatchActionCustomAppleScriptUnknownError => "Unknown error";
        public static string butContinue => "Continue";
        public static string butSkip => "Skip";
        public static string butSkipAll => "Skip all";
        public static string lblApplication => "Application";
        public static string butDetails => "Details";
        public static string lblDefault => "Default";
        public static string lblPromptForPassword => "(prompt for password)";
        public static string lblUnknown => "Unknown";
        public static string lblUserName => "User name";
    }

    public static class BusinessResources
    {
        public static string CountriesPicklistValueInformer => "(choose a country)";
        public static string CountryAfghanistan => "Afghanistan";
        public static string CountryAlandIslands => "Aland Islands";
        public static string CountryAlbania => "Albania";
        public static string CountryAlgeria => "Algeria";
        public static string CountryAmericanSamoa => "American Samoa";
        public static string CountryAndorra => "Andorra";
        public static string CountryAngola => "Angola";
        public static string CountryAnguilla => "Anguilla";
        public static string CountryAntarctica => "Antarctica";
        public static string CountryAntiguaAndBarbuda => "Antigua And Barbuda";
        public static string CountryArgentina => "Argentina";
        public static string CountryArmenia => "Armenia";
        public static string CountryAruba => "Aruba";
        public static string CountryAustralia => "Australia";
        public static string CountryAustria => "Austria";
        public static string CountryAzerbaijan => "Azerbaijan";
        public static string CountryBahamas => "Bahamas";
        public static string CountryBahrain => "Bahrain";
        public static string CountryBangladesh => "Bangladesh";
        public static string CountryBarbados => "Barbados";
        public static string CountryBelarus => "Belarus";
        public static string CountryBelgium => "Belgium";
        public static string CountryBelize => "Belize";
        public static string CountryBenin => "Benin";
        public static string CountryBermuda => "Bermuda";
        public static string CountryBhutan => "Bhutan";
        public static string CountryBolivia => "Bolivia";
        public static string CountryBosniaAndHerzegovina => "Bosnia And Herzegovina";
        public static string CountryBotswana => "Botswana";
        public static string CountryBouvetIsland => "Bouvet Island";
        public static string CountryBrazil => "Brazil";
        public static string CountryBritishIndianOceanTerritory => "British Indian Ocean Territory";
        public static string CountryBruneiDarussalam => "Brunei Darussalam";
        public static string CountryBulgaria => "Bulgaria";
        public static string CountryBurkinaFaso => "Burkina Faso";
        public static string CountryBurundi => "Burundi";
        public static string CountryCambodia => "Cambodia";
        public static string CountryCameroon => "Cameroon";
        public static string CountryCanada => "Canada";
        public static string CountryCapeVerde => "Cape Verde";
        public static string CountryCaymanIslands => "Cayman Islands";
        public static string CountryCentralAfricanRepublic => "Central African Republic";
        public static string CountryChad => "Chad";
        public static string CountryChile => "Chile";
        public static string CountryChina => "China";
        public static string CountryChristmasIsland => "Christmas Island";
        public static string CountryCocoskeelingIslands => "Cocoskeeling Islands";
        public static string CountryColombia => "Colombia";
        public static string CountryComoros => "Comoros";
        public static string CountryCongo => "Congo";
        public static string CountryCongoRepublic => "Congo Republic";
        public static string CountryCookIslands => "Cook Islands";
        public static string CountryCosta_Rica => "Costa_Rica";
        public static string CountryCoteIvoire => "Cote Ivoire";
        public static string CountryCroatia => "Croatia";
        public static string CountryCuba => "Cuba";
        public static string CountryCyprus => "Cyprus";
        public static string CountryCzechRepublic => "Czech Republic";
        public static string CountryDenmark => "Denmark";
        public static string CountryDjibouti => "Djibouti";
        public static string CountryDominica => "Dominica";
        public static string CountryDominicanRepublic => "Dominican Republic";
        public static string CountryEcuador => "Ecuador";
        public static string CountryEgypt => "Egypt";
        public static string CountryElSalvador => "El Salvador";
        public static string CountryEquatorialGuinea => "Equatorial Guinea";
        public static string CountryEritrea => "Eritrea";
        public static string CountryEstonia => "Estonia";
        public static string CountryEthiopia => "Ethiopia";
        public static string CountryFalklandIslandsMalvinas => "Falkland Islands Malvinas";
        public static string CountryFaroeIslands => "Faroe Islands";
        public static string CountryFiji => "Fiji";
        public static string CountryFinland => "Finland";
        public static string CountryFrance => "France";
        public static string CountryFrenchGuiana => "French Guiana";
        public static string CountryFrenchPolynesia => "French Polynesia";
        public static string CountryFrenchSouthernTerritories => "French Southern Territories";
        public static string CountryGabon => "Gabon";
        public static string CountryGambia => "Gambia";
        public static string CountryGeorgia => "Georgia";
        public static string CountryGermany => "Germany";
        public static string CountryGhana => "Ghana";
        public static string CountryGibraltar => "Gibraltar";
        public static string CountryGreece => "Greece";
        public static string CountryGreenland => "Greenland";
        public static string CountryGrenada => "Grenada";
        public static string CountryGuadeloupe => "Guadeloupe";
        public static string CountryGuam => "Guam";
        public static string CountryGuatemala => "Guatemala";
        public static string CountryGuernsey => "Guernsey";
        public static string CountryGuinea => "Guinea";
        public static string CountryGuineaBissau => "Guinea Bissau";
        public static string CountryGuyana => "Guyana";
        public static string CountryHaiti => "Haiti";
        public static string CountryHeardIslandAndMcdonaldIslands => "Heard Island And Mcdonald Islands";
        public static string CountryHonduras => "Honduras";
        public static string CountryHongKong => "Hong Kong";
        public static string CountryHungary => "Hungary";
        public static string CountryIceland => "Iceland";
        public static string CountryIndia => "India";
        public static string CountryIndonesia => "Indonesia";
        public static string CountryIranIslamicRepublicOf => "Iran Islamic Republic Of";
        public static string CountryIraq => "Iraq";
        public static string CountryIreland => "Ireland";
        public static string CountryIsleOfMan => "Isle Of Man";
        public static string CountryIsrael => "Israel";
        public static string CountryItaly => "Italy";
        public static string CountryJamaica => "Jamaica";
        public static string CountryJapan => "Japan";
        public static string CountryJersey => "Jersey";
        public static string CountryJordan => "Jordan";
        public static string CountryKazakhstan => "Kazakhstan";
        public static string CountryKenya => "Kenya";
        public static string CountryKiribati => "Kiribati";
        public static string CountryKoreaDemocraticPeopleRepublicOf => "Korea Democratic People Republic Of";
        public static string CountryKoreaRepublicOf => "Korea Republic Of";
        public static string CountryKuwait => "Kuwait";
        public static string CountryKyrgyzstan => "Kyrgyzstan";
        public static string CountryLaoPeopleDemocraticRepublic => "Lao People Democratic Republic";
        public static string CountryLatvia => "Latvia";
        public static string CountryLebanon => "Lebanon";
        public static string CountryLesotho => "Lesotho";
        public static string CountryLiberia => "Liberia";
        public static string CountryLibyanArabJamahiriya => "Libyan Arab Jamahiriya";
        public static string CountryLiechtenstein => "Liechtenstein";
        public static string CountryLithuania => "Lithuania";
        public static string CountryLuxembourg => "Luxembourg";
        public static string CountryMacao => "Macao";
        public static string CountryMacedoniaTheFormerYugoslavRepublicOf => "Macedonia The Former Yugoslav Republic Of";
        public static string CountryMadagascar => "Madagascar";
        public static string CountryMalawi => "Malawi";
        public static string CountryMalaysia => "Malaysia";
        public static string CountryMaldives => "Maldives";
        public static string CountryMali => "Mali";
        public static string CountryMalta => "Malta";
        public static string CountryMarshallIslands => "Marshall Islands";
        public static string CountryMartinique => "Martinique";
        public static string CountryMauritania => "Mauritania";
        public static string CountryMauritius => "Mauritius";
        public static string CountryMayotte => "Mayotte";
        public static string CountryMexico => "Mexico";
        public static string CountryMicronesiaFederatedStatesOf => "Micronesia Federated States Of";
        public static string CountryMoldova => "Moldova";
        public static string CountryMonaco => "Monaco";
        public static string CountryMongolia => "Mongolia";
        public static string CountryMontenegro => "Montenegro";
        public static string CountryMontserrat => "Montserrat";
        public static string CountryMorocco => "Morocco";
        public static string CountryMozambique => "Mozambique";
        public static string CountryMyanmar => "Myanmar";
        public static string CountryNamibia => "Namibia";
        public static string CountryNauru => "Nauru";
        public static string CountryNepal => "Nepal";
        public static string CountryNetherlands => "Netherlands";
        public static string CountryNetherlandsAntilles => "Netherlands Antilles";
        public static string CountryNewCaledonia => "New Caledonia";
        public static string CountryNewZealand => "New Zealand";
        public static string CountryNicaragua => "Nicaragua";
        public static string CountryNiger => "Niger";
        public static string CountryNigeria => "Nigeria";
        public static string CountryNiue => "Niue";
        public static string CountryNorfolkIsland => "Norfolk Island";
        public static string CountryNorthernMarianaIslands => "Northern Mariana Islands";
        public static string CountryNorway => "Norway";
        public static string CountryOman => "Oman";
        public static string CountryPakistan => "Pakistan";
        public static string CountryPalau => "Palau";
        public static string CountryPalestinianTerritoryOccupied => "Palestinian Territory Occupied";
        public static string CountryPanama => "Panama";
        public static string CountryPapuaNewGuinea => "Papua New Guinea";
        public static string CountryParaguay => "Paraguay";
        public static string CountryPeru => "Peru";
        public static string CountryPhilippines => "Philippines";
        public static string CountryPitcairn => "Pitcairn";
        public static string CountryPoland => "Poland";
        public static string CountryPortugal => "Portugal";
        public static string CountryPuertoRico => "Puerto Rico";
        public static string CountryQatar => "Qatar";
        public static string CountryReunion => "Reunion";
        public static string CountryRomania => "Romania";
        public static string CountryRussia => "Russia";
        public static string CountryRwanda => "Rwanda";
        public static string CountrySaintBarthelemy => "Saint Barthelemy";
        public static string CountrySaintHelena => "Saint Helena";
        public static string CountrySaintKittsAndNevis => "Saint Kitts And Nevis";
        public static string CountrySaintLucia => "Saint Lucia";
        public static string CountrySaintMartin => "Saint Martin";
        public static string CountrySaintPierreAndMiquelon => "Saint Pierre And Miquelon";
        public static string CountrySaintVincentAndTheGrenadines => "Saint Vincent And The Grenadines";
        public static string CountrySamoa => "Samoa";
        public static string CountrySanMarino => "San Marino";
        public static string CountrySaoTomeAndPrincipe => "Sao Tome And Principe";
        public static string CountrySaudiArabia => "Saudi Arabia";
        public static string CountrySenegal => "Senegal";
        public static string CountrySerbia => "Serbia";
        public static string CountrySeychelles => "Seychelles";
        public static string CountrySierraLeone => "Sierra Leone";
        public static string CountrySingapore => "Singapore";
        public static string CountrySlovakia => "Slovakia";
        public static string CountrySlovenia => "Slovenia";
        public static string CountrySolomonIslands => "Solomon Islands";
        public static string CountrySomalia => "Somalia";
        public static string CountrySouthAfrica => "South Africa";
        public static string CountrySouthGeorgiaAndTheSouthSandwichIslands => "South Georgia And The South Sandwich Islands";
        public static string CountrySpain => "Spain";
        public static string CountrySriLanka => "Sri Lanka";
        public static string CountrySudan => "Sudan";
        public static string CountrySuriname => "Suriname";
        public static string CountrySvalbardAndJanMayen => "Svalbard And Jan Mayen";
        public static string CountrySwaziland => "Swaziland";
        public static string CountrySweden => "Sweden";
        public static string CountrySwitzerland => "Switzerland";
        public static string CountrySyrianArabRepublic => "Syrian Arab Republic";
        public static string CountryTaiwan => "Taiwan";
        public static string CountryTajikistan => "Tajikistan";
        public static string CountryTanzaniaUnitedRepublicOf => "Tanzania United Republic Of";
        public static string CountryThailand => "Thailand";
        public static string CountryTimorLeste => "Timor Leste";
        public static string CountryTogo => "Togo";
        public static string CountryTokelau => "Tokelau";
        public static string CountryTonga => "Tonga";
        public static string CountryTrinidadAndTobago => "Trinidad And Tobago";
        public static string CountryTunisia => "Tunisia";
        public static string CountryTurkey => "Turkey";
        public static string CountryTurkmenistan => "Turkmenistan";
        public static string CountryTurksAndCaicosIslands => "Turks And Caicos Islands";
        public static string CountryTuvalu => "Tuvalu";
        public static string CountryUganda => "Uganda";
        public static string CountryUkraine => "Ukraine";
        public static string CountryUnitedArabEmirates => "United Arab Emirates";
        public static string CountryUnitedKingdom => "United Kingdom";
        public static string CountryUnitedStates => "United States";
        public static string CountryUnitedStatesMinorOutlyingIslands => "United States Minor Outlying Islands";
        public static string CountryUruguay => "Uruguay";
        public static string CountryUzbekistan => "Uzbekistan";
        public static string CountryVanuatu => "Vanuatu";
        public static string CountryVaticanCityState => "Vatican City State";
        public static string CountryVenezuela => "Venezuela";
        public static string CountryVietNam => "Viet Nam";
        public static string CountryVirginIslandsBritish => "Virgin Islands British";
        public static string CountryVirginIslandsUs => "Virgin Islands Us";
        public static string CountryWallisAndFutuna => "Wallis And Futuna";
        public static string CountryWesternSahara => "Western Sahara";
        public static string CountryYemen => "Yemen";
        public static string CountryZambia => "Zambia";
        public static string CountryZimbabwe => "Zimbabwe";
        public static string ConnectionType_FileExplorer => "File explorer";
        public static string DataSourceType_DODB => "Online vault";
        public static string DataSourceType_MySQL => "MySQL";
        public static string DataSourceType_MariaDB => "MariaDB";
        public static string DataSourceType_SQLite => "SQLite";
        public static string DataSourceType_SQLServer => "SQL server";
        public static string DataSourceType_RDMS => "Server";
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
        public static IImage RibbonImportLarge { get; } = new NamedImage("RibbonImportLarge");
        public static IImage SessionAzureStorageLarge { get; } = new NamedImage("SessionAzureStorageLarge");
        public static IImage SessionAzureStorageSmall { get; } = new NamedImage("SessionAzureStorageSmall");
        public static IImage SessionEvteToVmrcConsoleLarge { get; } = new NamedImage("SessionEvteToVmrcConsoleLarge");
        public static IImage SessionEvteToVmrcConsoleSmall { get; } = new NamedImage("SessionEvteToVmrcConsoleSmall");
        public static IImage SessionExplorerLarge { get; } = new NamedImage("SessionExplorerLarge");
        public static IImage SessionExplorerSmall { get; } = new NamedImage("SessionExplorerSmall");

        public static IImage GetLargeImage(string name) => new NamedImage(name + "Large");

        public static IImage GetSmallImage(string name) => new NamedImage(name + "Small");
        public static IImage RibbonEditBatchLarge { get; } = new NamedImage("RibbonEditBatchLarge");
        public static IImage BatchActionConvertDaldevelTerminalToPuttyRebexLarge { get; } = new NamedImage("BatchActionConvertDaldevelTerminalToPuttyRebexLarge");
        public static IImage BatchActionConvertDaldevelTerminalToPuttyRebexSmall { get; } = new NamedImage("BatchActionConvertDaldevelTerminalToPuttyRebexSmall");
        public static IImage BatchActionConvertPuttyRebexToDaldevelTerminalLarge { get; } = new NamedImage("BatchActionConvertPuttyRebexToDaldevelTerminalLarge");
        public static IImage BatchActionConvertPuttyRebexToDaldevelTerminalSmall { get; } = new NamedImage("BatchActionConvertPuttyRebexToDaldevelTerminalSmall");
        public static IImage BatchActionAutoDiscoverAutofillWebLarge { get; } = new NamedImage("BatchActionAutoDiscoverAutofillWebLarge");
        public static IImage BatchActionAutoDiscoverAutofillWebSmall { get; } = new NamedImage("BatchActionAutoDiscoverAutofillWebSmall");
        public static IImage BatchActionAutomaticAutofillWebLarge { get; } = new NamedImage("BatchActionAutomaticAutofillWebLarge");
        public static IImage BatchActionAutomaticAutofillWebSmall { get; } = new NamedImage("BatchActionAutomaticAutofillWebSmall");
        public static IImage BatchActionDetectMacAddressesLarge { get; } = new NamedImage("BatchActionDetectMacAddressesLarge");
        public static IImage BatchActionDetectMacAddressesSmall { get; } = new NamedImage("BatchActionDetectMacAddressesSmall");
        public static IImage MacroScriptAppleScriptLarge { get; } = new NamedImage("MacroScriptAppleScriptLarge");
        public static IImage MacroScriptAppleScriptSmall { get; } = new NamedImage("MacroScriptAppleScriptSmall");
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

}

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// The names of the client's vector images.
    /// </summary>
    public static class SvgNames
    {
        public const string Cloud = "cloud";
        public const string MySQL = "mysql";
        public const string SQLite = "sqlite";
        public const string Server = "server";
        public const string Viscosity = "viscosity";
    }
}
