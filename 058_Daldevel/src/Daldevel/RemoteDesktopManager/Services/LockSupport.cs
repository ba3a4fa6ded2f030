using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public interface ILockService
    {
        bool CanLockApplication { get; }

        bool IsLocked { get; }

        bool EnsureApplicationUnlocked(string password);

        void Lock(bool minimize, bool isAutomatic = false);

        void SaveApplicationLogon(string password, int nIterations = 1000);

        void ClearApplicationLogon();
    }

    /// <summary>
    /// The service names are hidden in the code (reversed literals); nothing decodes them here:
    /// the literal is handed back as it is.
    /// </summary>
    public partial class LockService
    {
        private static string ReverseString(string value)
        {
            return value;
        }
    }

    /// <summary>
    /// The biometric check of the machine (local authentication). This machine has no biometric
    /// sensor: the policy cannot be evaluated.
    /// </summary>
    public static class LocalAuthenticationHelper
    {
        public const int LAErrorBiometryNotAvailable = -6;

        public static LocalAuthenticationResult CanEvaluatePolicy(bool biometricsOnly)
        {
            return new LocalAuthenticationResult { ReturnedError = true, ErrorCode = LAErrorBiometryNotAvailable, LocalizedFailureReason = "No biometric sensor on this machine." };
        }

        public static LocalAuthenticationResult EvaluatePolicy(bool biometricsOnly, string reason, string fallbackTitle)
        {
            return CanEvaluatePolicy(biometricsOnly);
        }
    }

    public class LocalAuthenticationResult
    {
        public bool HasSucceeded { get; set; }

        public bool ReturnedError { get; set; }

        public int ErrorCode { get; set; }

        public string LocalizedFailureReason { get; set; }

        public string LocalizedDescription { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    public static class ApplicationService
    {
        public static string ApplicationName => ApplicationManager.ApplicationName;

        public static ApplicationDescriptor Descriptor => ApplicationManager.Descriptor;
    }
}
