/*
 * Integer result codes: general outcomes use small values, and policy, data provider, file and
 * upgrade failures use the 31000 range.
 */
namespace AutomationManager.Objects
{
    public static class ResultCode
    {
        /// <summary>
        /// Ok is zero and every other member is nonzero, so a nonzero test separates Ok from every
        /// other code.
        /// </summary>
        public const int Ok = 0;
        public const int UnknownError = 1;
        /// <summary>
        /// Value 2 is not assigned to any member.
        /// </summary>
        public const int AlreadyRunningLatestVersion = 3;
        public const int InstanceInitializationFailed = 4;
        public const int AlreadyInitialized = 5;
        /// <summary>
        /// The 31000-range codes are not declared in numeric order: PolicyInstanceNotFound takes
        /// 31007, while the block starts at 31001.
        /// </summary>
        public const int PolicyInstanceNotFound = 31007;
        public const int DataProviderInitializationFailed = 31001;
        public const int InitializationFailed = 31002;
        public const int PolicyIdIsNullOrEmpty = 31003;
        public const int DataProviderGetFailed = 31004;
        public const int DataProviderNotInitialized = 31005;
        public const int ExecutePolicyException = 31006;
        public const int AmpFileReadFailed = 31008;
        public const int FailedToBuildArgumentCollection = 31009;
        public const int FailedToRetrieveArgumentValue = 31010;
        public const int AmpFileVersionNotSupported = 31011;
        public const int AmpFileParametersMismatch = 31012;
        public const int PolicyCreationFailed = 31013;
        public const int PowerShellTooOld = 31014;
        public const int PolicyUpgradeRequired = 31015;
        /// <summary>
        /// These are const, so their values are copied into compiled callers, and renumbering one
        /// changes another assembly's behaviour only after that assembly is rebuilt.
        /// </summary>
        public const int PolicyUpgrade17Failed = 31016;
        public const int PolicyUpgrade20Failed = 31017;
        public const int PolicyUpgrade21Failed = 31018;
        public const int ExecutePolicyRunAsLoggedOnUserNoConsoleUser = 31018;
        public const int PolicyRequiresAdministrativeRights = 31019;
        public const int PolicyUpgrade22Failed = 31020;
        public const int PolicyUpgrade221Failed = 31021;
        public const int PolicyUpgrade23Failed = 31022;
        public const int PolicyUpgrade213Failed = 31023;
        public const int PolicyUpgrade214Failed = 31024;
        public const int PolicyUpgrade21501Failed = 31025;
        public const int PolicyUpgrade21600Failed = 31026;
        public const int PolicyUpgrade21700Failed = 31027;
        public const int PolicyUpgrade21800Failed = 31028;
        public const int PolicyUpgrade21900Failed = 31029;
    }
}
