/*
 * Maps each option of the cloud storage components to a fixed integer, with one enum per component
 * setting. Every member has an explicit value on an int base, so members convert to and from int
 * directly, and moving a line within an enum leaves its number unchanged. Many enums repeat one
 * list: the encryption algorithm enums all run from eaAES = 0 to eaXSalsa20 = 12, and the SSL
 * provider enums from sslpAutomatic = 0 to sslpInternal = 2. The access policy and redirect enums
 * likewise share values, so the same integer names the same choice across providers.
 */
namespace nsoftware.@async.CloudStorage {
    /// <summary>
    /// Names such as eaAES recur in many enums without clashing because C# scopes members to their
    /// enum type, so code must qualify them, as in DropboxEncryptionAlgorithms.eaAES. Changing a
    /// value here makes any int stored or passed earlier decode to a different member.
    /// </summary>
    public enum DropboxEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum DropboxLinkedResourceTypes : int {
        lrtFile = 0,
        lrtFolder = 1,
    }

    /// <summary>
    /// A field of this type that is never assigned holds 0, which is atUnrestricted, not
    /// atNoAccess.
    /// </summary>
    public enum DropboxResourceAccessTypes : int {
        atUnrestricted = 0,
        atReadOnly = 1,
        atLimited = 2,
        atNoAccess = 3,
    }

    public enum DropboxResourceTypes : int {
        drtFile = 0,
        drtFolder = 1,
    }

    /// <summary>
    /// sslpAutomatic is 0, so the default value of this type is sslpAutomatic.
    /// </summary>
    public enum DropboxSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum DropboxSearchKinds : int {
        dskActive = 0,
        dskDeleted = 1,
    }

    public enum DropboxSharedLinkVisibilities : int {
        lvPublic = 0,
        lvTeamOnly = 1,
        lvPassword = 2,
        lvTeamAndPassword = 3,
        lvSharedFolderOnly = 4,
    }

    /// <summary>
    /// The values are not contiguous: they run from 0 to 3 and then jump to fwSOCKS4A = 10. Casting
    /// any int from 4 to 9 to FirewallTypes compiles and runs but yields a value with no named
    /// member, and Enum.IsDefined reports false for it.
    /// </summary>
    public enum FirewallTypes : int {
        fwNone = 0,
        fwTunnel = 1,
        fwSOCKS4 = 2,
        fwSOCKS5 = 3,
        fwSOCKS4A = 10,
    }

    public enum GDriveChangeTypes : int {
        ctFile = 0,
        ctSharedDrive = 1,
    }

    /// <summary>
    /// moNone = 0, so the default of a new field of this type is moNone.
    /// </summary>
    public enum GDrivePermissionModOps : int {
        moNone = 0,
        moCreate = 1,
        moUpdate = 2,
        moDelete = 3,
    }

    /// <summary>
    /// The numbers are plain identifiers; code that compares roles with less-than or greater-than
    /// relies on an order these declarations do not define.
    /// </summary>
    public enum GDrivePermissionRoles : int {
        prReader = 0,
        prCommenter = 1,
        prWriter = 2,
        prOwner = 3,
        prFileOrganizer = 4,
        prOrganizer = 5,
    }

    public enum GDrivePermissionTypes : int {
        ptUser = 0,
        ptGroup = 1,
        ptDomain = 2,
        ptAnyone = 3,
    }

    public enum GDriveResourceTypes : int {
        gdrtFile = 0,
        gdrtFolder = 1,
    }

    /// <summary>
    /// jsNone = 0 is the default, so a status that was never assigned reads as jsNone rather than
    /// as any job outcome.
    /// </summary>
    public enum GlacierJobStatusCodes : int {
        jsNone = 0,
        jsInProgress = 1,
        jsSucceeded = 2,
        jsFailed = 3,
    }

    public enum GlacierJobTypes : int {
        jtArchiveRetrieval = 0,
        jtInventoryRetrieval = 1,
    }

    /// <summary>
    /// Unlike the status enums, 0 here is etBoth, so the default value names both event kinds
    /// instead of none.
    /// </summary>
    public enum GlacierNotifyEventTypes : int {
        etBoth = 0,
        etArchiveRetrievalCompleted = 1,
        etInventoryRetrievalCompleted = 2,
    }

    /// <summary>
    /// Has the same thirteen members and values as DropboxEncryptionAlgorithms, so converting
    /// eaTwofish from one to the other through int gives eaTwofish, because it is 9 in both.
    /// </summary>
    public enum GoogleDriveEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    /// <summary>
    /// lrsAllDrives = 3 is the highest member; no member is defined for 4 or above.
    /// </summary>
    public enum GoogleDriveListResourcesScopes : int {
        lrsUser = 0,
        lrsDomain = 1,
        lrsSharedDrive = 2,
        lrsAllDrives = 3,
    }

    public enum GoogleDriveSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    /// <summary>
    /// ptNone is 6, the last member, not 0; the default of a new field of this type is ptPrivate.
    /// </summary>
    public enum GoogleStorageAccessPolicies : int {
        ptPrivate = 0,
        ptPublicRead = 1,
        ptPublicReadWrite = 2,
        ptAuthenticatedRead = 3,
        ptBucketOwnerRead = 4,
        ptBucketOwnerFullControl = 5,
        ptNone = 6,
    }

    public enum GoogleStorageEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    /// <summary>
    /// frNever = 0, so the default value of this type is frNever.
    /// </summary>
    public enum GoogleStorageFollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    public enum GoogleStorageSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum HDFSResourceTypes : int {
        hrtFile = 0,
        hrtDirectory = 1,
        hrtSymLink = 2,
    }

    /// <summary>
    /// amNone = 0 is the default, and amOAuth = 5 is the highest defined value.
    /// </summary>
    public enum HadoopDFSAuthMechanisms : int {
        amNone = 0,
        amSimple = 1,
        amBasic = 2,
        amNTLM = 3,
        amNegotiate = 4,
        amOAuth = 5,
    }

    public enum HadoopDFSEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum HadoopDFSSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum IBMStorageAccessPolicies : int {
        ptPrivate = 0,
        ptPublicRead = 1,
        ptPublicReadWrite = 2,
        ptAuthenticatedRead = 3,
        ptBucketOwnerRead = 4,
        ptBucketOwnerFullControl = 5,
        ptNone = 6,
    }

    public enum IBMStorageEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum IBMStorageFollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    public enum IBMStorageSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum LinodeAccessPolicies : int {
        ptPrivate = 0,
        ptPublicRead = 1,
        ptPublicReadWrite = 2,
        ptAuthenticatedRead = 3,
        ptBucketOwnerRead = 4,
        ptBucketOwnerFullControl = 5,
        ptNone = 6,
    }

    public enum LinodeEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum LinodeFollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    public enum LinodeSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum OAuthClientProfiles : int {
        ocpApplication = 0,
        ocpWeb = 1,
        ocpDevice = 2,
        ocpMobile = 3,
        ocpJWT = 4,
    }

    public enum OAuthFollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    public enum OAuthGrantTypes : int {
        ogtAuthorizationCode = 0,
        ogtImplicit = 1,
        ogtPassword = 2,
        ogtClientCredentials = 3,
        ogtAdminConsent = 4,
    }

    public enum OAuthSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    /// <summary>
    /// Agrees with OAuthGrantTypes on 0 to 3, so converting through int turns ogtPassword = 2 into
    /// cogtPassword = 2. ogtAdminConsent = 4 has no counterpart here and becomes an undefined
    /// OAuthSettingsGrantTypes value.
    /// </summary>
    public enum OAuthSettingsGrantTypes : int {
        cogtAuthorizationCode = 0,
        cogtImplicit = 1,
        cogtPassword = 2,
        cogtClientCredentials = 3,
    }

    /// <summary>
    /// Four levels from dsNormal = 0 to dsExceeded = 3 that match SharePointDocumentLibraryStates
    /// member for member, so 2 is dsCritical in one and splsCritical in the other.
    /// </summary>
    public enum OneDriveDriveStates : int {
        dsNormal = 0,
        dsNearing = 1,
        dsCritical = 2,
        dsExceeded = 3,
    }

    public enum OneDriveDriveTypes : int {
        oddtPersonal = 0,
        oddtBusiness = 1,
        oddtDocumentLibrary = 2,
    }

    public enum OneDriveEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum OneDriveResourceTypes : int {
        odrtFile = 0,
        odrtFolder = 1,
    }

    public enum OneDriveSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    /// <summary>
    /// authNone is 3 rather than 0, so a field of this type left unset holds authBasic, not
    /// authNone.
    /// </summary>
    public enum ProxyAuthSchemes : int {
        authBasic = 0,
        authDigest = 1,
        authProprietary = 2,
        authNone = 3,
        authNtlm = 4,
        authNegotiate = 5,
    }

    /// <summary>
    /// psAutomatic = 0 is the default, and psTunnel = 3 is the highest value.
    /// </summary>
    public enum ProxySSLTypes : int {
        psAutomatic = 0,
        psAlways = 1,
        psNever = 2,
        psTunnel = 3,
    }

    public enum S3AccessPolicies : int {
        ptPrivate = 0,
        ptPublicRead = 1,
        ptPublicReadWrite = 2,
        ptAuthenticatedRead = 3,
        ptBucketOwnerRead = 4,
        ptBucketOwnerFullControl = 5,
        ptNone = 6,
    }

    /// <summary>
    /// cmNone = 0, so the default value of this type names no compression.
    /// </summary>
    public enum S3CompressionMethods : int {
        cmNone = 0,
        cmDeflate = 1,
        cmZlib = 2,
        cmGzip = 3,
    }

    public enum S3EncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum S3FollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    public enum S3SSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    /// <summary>
    /// Values run from 0 to 12 without gaps and then jump to spCustom = 255, so any int from 13 to
    /// 254 casts to a value that matches no member.
    /// </summary>
    public enum S3ServiceProviders : int {
        spAmazonS3 = 0,
        spDigitalOcean = 1,
        spGoogleStorage = 2,
        spWasabi = 3,
        spBackblazeB2 = 4,
        spHuawei = 5,
        spAlibaba = 6,
        spIBM = 7,
        spOracle = 8,
        spLinode = 9,
        spCloudflareR2 = 10,
        spSeagateLyveCloud = 11,
        spOortDSS = 12,
        spCustom = 255,
    }

    public enum ShareFileEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    /// <summary>
    /// Five item kinds numbered 0 to 4, with sfitFile as the default.
    /// </summary>
    public enum ShareFileItemTypes : int {
        sfitFile = 0,
        sfitFolder = 1,
        sfitLink = 2,
        sfitNote = 3,
        sfitSymbolicLink = 4,
    }

    /// <summary>
    /// sflalAnonymous = 0 is the default value of this type.
    /// </summary>
    public enum ShareFileLinkAccessLevels : int {
        sflalAnonymous = 0,
        sflalUserInfo = 1,
        sflalEmployeesAndClients = 2,
        sflalEmployeesOnly = 3,
    }

    public enum ShareFileLinkTypes : int {
        sfltSend = 0,
        sfltRequest = 1,
    }

    public enum ShareFileSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    public enum SharePointDocumentLibraryStates : int {
        splsNormal = 0,
        splsNearing = 1,
        splsCritical = 2,
        splsExceeded = 3,
    }

    public enum SharePointEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum SharePointResourceTypes : int {
        sprtFile = 0,
        sprtFolder = 1,
    }

    public enum SharePointSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

    /// <summary>
    /// Has the same seven members and values as S3AccessPolicies, from ptPrivate = 0 to ptNone = 6.
    /// </summary>
    public enum WasabiAccessPolicies : int {
        ptPrivate = 0,
        ptPublicRead = 1,
        ptPublicReadWrite = 2,
        ptAuthenticatedRead = 3,
        ptBucketOwnerRead = 4,
        ptBucketOwnerFullControl = 5,
        ptNone = 6,
    }

    public enum WasabiEncryptionAlgorithms : int {
        eaAES = 0,
        eaBlowfish = 1,
        eaCAST = 2,
        eaDES = 3,
        eaIDEA = 4,
        eaRC2 = 5,
        eaRC4 = 6,
        eaTEA = 7,
        eaTripleDES = 8,
        eaTwofish = 9,
        eaRijndael = 10,
        eaChaCha = 11,
        eaXSalsa20 = 12,
    }

    public enum WasabiFollowRedirects : int {
        frNever = 0,
        frAlways = 1,
        frSameScheme = 2,
    }

    /// <summary>
    /// Last of the SSL provider enums; like the others it uses 0, 1 and 2 for sslpAutomatic,
    /// sslpPlatform and sslpInternal.
    /// </summary>
    public enum WasabiSSLProviders : int {
        sslpAutomatic = 0,
        sslpPlatform = 1,
        sslpInternal = 2,
    }

}
