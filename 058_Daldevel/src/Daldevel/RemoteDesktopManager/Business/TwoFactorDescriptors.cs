using System;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using OtpNet;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TwoFactorAuthenticationType { None, GoogleAuthenticator, Yubikey, Email, Duo, Sms, AzureMFA, Radius, VascoSoap }

    public partial class TwoFactorInfo
    {
        [System.Xml.Serialization.XmlIgnore]
        public TwoFactorAuthenticationType AuthenticationType
        {
            get { return Enum.TryParse(Type, true, out TwoFactorAuthenticationType type) ? type : TwoFactorAuthenticationType.None; }
            set { Type = value.ToString(); }
        }

        /// <summary>
        /// The second factor holds its data (the shared key, the device or the account).
        /// </summary>
        public bool IsConfigured => !string.IsNullOrEmpty(Data);
    }

    /// <summary>
    /// A kind of second factor that a data source may ask for when it is opened.
    /// </summary>
    public abstract class BaseTwoFactorDescriptor
    {
        public abstract TwoFactorAuthenticationType AuthenticationType { get; }

        public virtual string Name => AuthenticationType.ToString();

        /// <summary>
        /// Asks the user for the second factor and checks it against the data source's data.
        /// Kinds whose check is made by an outside service (devices, messages, RADIUS, cloud
        /// providers) are not reachable from this client: they refuse.
        /// </summary>
        public virtual bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            UIService.ShowErrorMessage(string.Format("The two-factor authentication {0} is not available in this client.", Name));
            return false;
        }
    }

    public class NoTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.None;

        public override bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            return true;
        }
    }

    /// <summary>
    /// Time-based one-time codes (RFC 6238) from the shared key (base32) of the data source.
    /// </summary>
    public class GoogleAuthenticatorTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.GoogleAuthenticator;

        public override bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            return Validate(info.Data, dataSource?.Name);
        }

        /// <summary>
        /// The application's lock asks for a code when an authenticator key is set.
        /// </summary>
        public bool ValidateApplicationMode()
        {
            var key = Managers.LockManager.GoogleAuthenticatorKey;
            return string.IsNullOrEmpty(key) || Validate(key, Managers.ApplicationManager.ApplicationName);
        }

        private static bool Validate(string key, string name)
        {
            var code = UIService.Prompt(string.Format("Authenticator code of {0}", name));
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            var totp = new Totp(Base32Encoding.ToBytes(key));
            if (totp.VerifyTotp(code, out _, VerificationWindow.RfcSpecifiedNetworkDelay))
            {
                return true;
            }

            UIService.ShowErrorMessage("Invalid authenticator code.");
            return false;
        }
    }

    public class YubikeyTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.Yubikey;

        /// <summary>
        /// The application's lock asks for the hardware key when one is set; no such device
        /// answers on this machine.
        /// </summary>
        public bool ValidateApplicationMode()
        {
            return string.IsNullOrEmpty(Managers.LockManager.Yubikey) || ValidateDataSourceMode(null, null);
        }
    }

    public class EmailTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.Email;
    }

    public class DuoTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.Duo;
    }

    public class SmsTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.Sms;
    }

    public class AzureMFATwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.AzureMFA;
    }

    public class RadiusTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.Radius;
    }

    public class VascoSoapTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public override TwoFactorAuthenticationType AuthenticationType => TwoFactorAuthenticationType.VascoSoap;
    }
}
