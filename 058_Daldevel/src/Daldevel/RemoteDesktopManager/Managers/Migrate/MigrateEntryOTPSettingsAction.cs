/*
 * Moves legacy OTP settings stored in a connection's web, data entry or VPN add-on data into the
 * connection's common OTP settings, then resets the legacy fields. Migrate acts only while
 * OTP.SourceMode is still USE_EMBEDDED_DATA. Because every successful branch changes the source
 * mode, a second call on the same connection returns false at once. It returns true only when it
 * rewrote the connection, and every migrated case sets CombineMode to PasteOTPOnCurrentPassword.
 */
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers.Migrate
{
    public class MigrateEntryOTPSettingsAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (connection.OTP.SourceMode != CredentialSourceMode.USE_EMBEDDED_DATA)
                return false;

            switch (connection.ConnectionType)
            {
                case ConnectionType.Web:
                    {
                        // Web checks run in a fixed order: credential id, then private vault
                        // search string, then generator key. The first non-empty one wins. For
                        // example, a web entry with both a credential id and an OTP key becomes a
                        // credential reference, and the key is cleared without being copied.
                        if (!string.IsNullOrEmpty(connection.Web.OTPCredentialId))
                        {
                            // A private connection points at a private credential, and a shared
                            // one at a shared credential.
                            connection.OTP.SourceMode = connection.IsPrivate
                                ? CredentialSourceMode.CONNECTION_CREDENTIAL_PRIVATE
                                : CredentialSourceMode.CONNECTION_CREDENTIAL;
                            connection.OTP.ConnectionID = connection.Web.OTPCredentialId;
                            connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                            ClearOldProperties(connection.Web);
                            return true;
                        }

                        if (!string.IsNullOrEmpty(connection.Web.OTPPrivateVaultSearchString))
                        {
                            connection.OTP.SourceMode = CredentialSourceMode.USE_PRIVATE_VAULT;
                            connection.OTP.PrivateVaultSearchString = connection.Web.OTPPrivateVaultSearchString;
                            connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                            ClearOldProperties(connection.Web);
                            return true;
                        }

                        // The generator case copies the full key setup: time step, hash, code
                        // size, and the account and application names used for the QR code.
                        if (!string.IsNullOrEmpty(connection.Web.OTPKey))
                        {
                            connection.OTP.SourceMode = CredentialSourceMode.USE_GENERATOR;
                            connection.OTP.Key = connection.Web.OTPKey;
                            connection.OTP.TimeStep = connection.Web.OTPTimeStep;
                            connection.OTP.HashAlgorithm = connection.Web.OTPHashAlgorithm;
                            connection.OTP.CodeSize = connection.Web.OTPCodeSize;
                            connection.OTP.QRCodeAccountName = connection.Web.OTPAccount;
                            connection.OTP.QRCodeApplicationName = connection.Web.OTPApplication;
                            connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                            ClearOldProperties(connection.Web);
                            return true;
                        }

                        break;
                    }
                case ConnectionType.DataEntry:
                    {
                        // Data entries whose types include Telnet are left unmigrated. All also
                        // returns true for an empty ConnectionTypes list, so a data entry with no
                        // types is migrated.
                        if (connection.DataEntry.ConnectionTypes.All(x =>
                            x.DataEntryConnectionType != DataEntryConnectionType.Telnet))
                        {
                            // Uses the same order and mapping as the web case, reading the data
                            // entry's WebOTP fields.
                            if (!string.IsNullOrEmpty(connection.DataEntry.WebOTPCredentialId))
                            {
                                connection.OTP.SourceMode = connection.IsPrivate
                                    ? CredentialSourceMode.CONNECTION_CREDENTIAL_PRIVATE
                                    : CredentialSourceMode.CONNECTION_CREDENTIAL;
                                connection.OTP.ConnectionID = connection.DataEntry.WebOTPCredentialId;
                                connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                                ClearOldProperties(connection.DataEntry);
                                return true;
                            }

                            if (!string.IsNullOrEmpty(connection.DataEntry.WebOTPPrivateVaultSearchString))
                            {
                                connection.OTP.SourceMode = CredentialSourceMode.USE_PRIVATE_VAULT;
                                connection.OTP.PrivateVaultSearchString = connection.DataEntry.WebOTPPrivateVaultSearchString;
                                connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                                ClearOldProperties(connection.DataEntry);
                                return true;
                            }

                            if (!string.IsNullOrEmpty(connection.DataEntry.WebOTPKey))
                            {
                                connection.OTP.SourceMode = CredentialSourceMode.USE_GENERATOR;
                                connection.OTP.Key = connection.DataEntry.WebOTPKey;
                                connection.OTP.TimeStep = connection.DataEntry.WebOTPTimeStep;
                                connection.OTP.HashAlgorithm = connection.DataEntry.WebOTPHashAlgorithm;
                                connection.OTP.CodeSize = connection.DataEntry.WebOTPCodeSize;
                                connection.OTP.QRCodeAccountName = connection.DataEntry.WebOTPAccount;
                                connection.OTP.QRCodeApplicationName = connection.DataEntry.WebOTPApplication;
                                connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                                ClearOldProperties(connection.DataEntry);
                                return true;
                            }
                        }

                        break;
                    }
                case ConnectionType.VPN:
                    {
                        // The add-on properties are XML. Variables are replaced into a copy that
                        // is used only for the checks below.
                        if (!string.IsNullOrEmpty(connection.VPN?.AddOn?.Properties))
                        {
                            var props = Managers.VariableManager.ReplaceVariables(connection.VPN?.AddOn?.Properties, connection, 0, true);
                            // The Sophos root marker is tested first, so properties containing
                            // both markers are treated as Sophos.
                            if (props.Contains(SophosVPNConfiguration._root))
                            {
                                var cfg = SophosVPNConfiguration.FromXml(props);
                                // Only the ETS_PacketiX_OTP two-factor type with AuthUserPass and
                                // AuthStoreCredentials both set is migrated; any other setup
                                // leaves the connection unchanged and ends with false.
                                if (cfg.TwoFactorAuthenticatorType ==
                                    OpenVPNTwoFactorAuthenticatorType.ETS_PacketiX_OTP)
                                {
                                    if (cfg.AuthUserPass && cfg.AuthStoreCredentials)
                                    {
                                        // Copying the OTP of this connection credential becomes a
                                        // CONNECTION_CREDENTIAL reference to cfg.OTPConnectionID,
                                        // with no private variant chosen here. Any other OTP
                                        // source becomes PROMPT_ON_CONNECT.
                                        if (cfg.OTPSource == OpenVPNOTPSource.COPY_OTP_OF_THIS_CONNECTION_CREDENTIAL)
                                        {
                                            connection.OTP.SourceMode = CredentialSourceMode.CONNECTION_CREDENTIAL;
                                            connection.OTP.ConnectionID = cfg.OTPConnectionID;
                                        }
                                        else
                                        {
                                            connection.OTP.SourceMode = CredentialSourceMode.PROMPT_ON_CONNECT;
                                        }
                                        connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                                        // The XML rewritten here is parsed again from the stored
                                        // properties, not from the variable-replaced copy, so the
                                        // values written back come from the stored text.
                                        ClearOldProperties(connection, SophosVPNConfiguration.FromXml(connection.VPN.AddOn.Properties));

                                        return true;
                                    }
                                }
                            } else if (props.Contains(OpenVPNConfiguration._root))
                            {
                                var cfg = OpenVPNConfiguration.FromXml(props);
                                if (cfg.TwoFactorAuthenticatorType ==
                                    OpenVPNTwoFactorAuthenticatorType.ETS_PacketiX_OTP)
                                {
                                    // Applies the same conditions as the Sophos branch as nested
                                    // checks: ETS_PacketiX_OTP, AuthUserPass and
                                    // AuthStoreCredentials must all hold.
                                    if (cfg.AuthUserPass)
                                    {
                                        if (cfg.AuthStoreCredentials)
                                        {
                                            if (cfg.OTPSource == OpenVPNOTPSource.COPY_OTP_OF_THIS_CONNECTION_CREDENTIAL)
                                            {
                                                connection.OTP.SourceMode = CredentialSourceMode.CONNECTION_CREDENTIAL;
                                                connection.OTP.ConnectionID = cfg.OTPConnectionID;
                                            }
                                            else
                                            {
                                                connection.OTP.SourceMode = CredentialSourceMode.PROMPT_ON_CONNECT;
                                            }
                                            connection.OTP.CombineMode = OTPCombineMode.PasteOTPOnCurrentPassword;
                                            ClearOldProperties(connection, OpenVPNConfiguration.FromXml(connection.VPN.AddOn.Properties));
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
            }

            // Reached for other connection types and for any case above where no legacy OTP value
            // qualified; SourceMode then stays USE_EMBEDDED_DATA.
            return false;
        }

        /// <summary>
        /// Resets the legacy web OTP fields to empty strings, time step 30, six-digit codes and
        /// Sha1, so the connection keeps no legacy OTP data after migration.
        /// </summary>
        private void ClearOldProperties(WebConnection web)
        {
            web.OTPKey = string.Empty;
            web.OTPAccount = string.Empty;
            web.OTPTimeStep = 30;
            web.OTPCodeSize = OTPCodeSize.Code6Digits;
            web.OTPHashAlgorithm = OTPHashAlgorithm.Sha1;
            web.OTPApplication = string.Empty;
            web.OTPCredentialId = string.Empty;
            web.OTPPrivateVaultSearchString = string.Empty;
        }

        /// <summary>
        /// Applies the same reset to the data entry's WebOTP fields.
        /// </summary>
        private void ClearOldProperties(DataEntryConnection dataEntryConnection)
        {
            dataEntryConnection.WebOTPKey = string.Empty;
            dataEntryConnection.WebOTPAccount = string.Empty;
            dataEntryConnection.WebOTPTimeStep = 30;
            dataEntryConnection.WebOTPCodeSize = OTPCodeSize.Code6Digits;
            dataEntryConnection.WebOTPHashAlgorithm = OTPHashAlgorithm.Sha1;
            dataEntryConnection.WebOTPApplication = string.Empty;
            dataEntryConnection.WebOTPCredentialId = string.Empty;
            dataEntryConnection.WebOTPPrivateVaultSearchString = string.Empty;
        }

        /// <summary>
        /// Turns off two-factor and OTP in the Sophos configuration and serializes it back over the
        /// add-on properties.
        /// </summary>
        private void ClearOldProperties(Connection connection, SophosVPNConfiguration cfg)
        {
            cfg.TwoFactorAuthenticatorType = OpenVPNTwoFactorAuthenticatorType.NoTwoFactorAuthenticator;
            cfg.OTPSource = OpenVPNOTPSource.NoOTP;
            cfg.OTPConnectionID = string.Empty;
            connection.VPN.AddOn.Properties = cfg.ToXml();
        }

        /// <summary>
        /// Does the same reset and write-back for an OpenVPN configuration.
        /// </summary>
        private void ClearOldProperties(Connection connection, OpenVPNConfiguration cfg)
        {
            cfg.TwoFactorAuthenticatorType = OpenVPNTwoFactorAuthenticatorType.NoTwoFactorAuthenticator;
            cfg.OTPSource = OpenVPNOTPSource.NoOTP;
            cfg.OTPConnectionID = string.Empty;
            connection.VPN.AddOn.Properties = cfg.ToXml();
        }

    }
}
