using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The lock's options: the values encrypted under the application password, and the lock
    /// settings of older options files.
    /// </summary>
    public partial class Option
    {
        public string[] EncryptedDataSources { get; set; }

        [XmlIgnore]
        public string[] EncryptedDataSourcesPlain { get; set; }

        public string TwoFactorDuo { get; set; }

        public string EncryptedTwoFactorDuo { get; set; }

        [XmlIgnore]
        public string EncryptedTwoFactorDuoPlain { get; set; }

        [XmlIgnore]
        public string EncryptedTwoFactorYubiKeyPlain { get; set; }

        [XmlIgnore]
        public string EncryptedTwoFactorGoogleAuthenticatorPlain { get; set; }

        /// <summary>
        /// The data sources of an options file of an older version, with their lock settings.
        /// </summary>
        [XmlIgnore]
        public BaseConnectionDataSource[] DataSourcesLegacy { get; set; } = new BaseConnectionDataSource[0];

        /// <summary>
        /// The refresh tokens of this client are kept as the sign-in service gave them, not under
        /// the master key: a new key leaves them as they are.
        /// </summary>
        public void RekeyLucidRefreshTokens(byte[] oldKey, byte[] newKey)
        {
        }
    }
}
