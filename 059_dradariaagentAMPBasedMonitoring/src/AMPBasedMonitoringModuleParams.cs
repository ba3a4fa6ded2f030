/*
 * Holds the settings of one monitoring task. PopulateParameters fills them from the request's
 * parameter hashtable, and the scan details code reads them through properties when it builds the
 * execution parameters and remediation limits. PopulateParameters must run before the properties
 * carry task values; until then the strings are null or empty and the length is 0. The two size
 * limits are not part of the hashtable and keep their defaults unless a caller sets them.
 */
using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;

using AutomationManagerCommonIntegration;

namespace dradaria.agent.AMPBasedMonitoring
{
    public class AMPBasedMonitoringModuleParams : IAMPBasedMonitoringModuleParams
    {
        #region Fields

        private string m_username;
        private string m_password;
        /// <summary>
        /// Starts empty rather than null, so the execution parameters get an empty string when the
        /// key is absent or its value is blank.
        /// </summary>
        private string m_ampParameters = string.Empty;
        private string m_ampPolicyID;
        private string m_scriptFileDigest = string.Empty;
        /// <summary>
        /// Stays 0 when the key is missing or its value fails to convert.
        /// </summary>
        private int m_scriptFileLength;

        /// <summary>
        /// 5*1024*1024 = 5,242,880; this is copied into the remediation parameters as the
        /// uncompressed output file limit.
        /// </summary>
        private int m_uncompressedLimitSize = 5*1024*1024; //Default value 5 MB
        private int m_outputLimitSize = 500; //Default value 500 chars

        #endregion

        #region Methods

        /// <summary>
        /// Reads each known key from the hashtable into its field and logs what it read. The policy
        /// ID is required: without it MissingParameterException is thrown, after username, password
        /// and parameters have already been stored. A non-string value under the username,
        /// password, parameters or policy ID key makes the cast throw out of this method. Errors on
        /// the script length and digest are logged and swallowed instead, leaving those fields
        /// unchanged.
        /// </summary>
        public void PopulateParameters(Hashtable hashtable, IAgentLog logger)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info(("Parsing service parameters."));
            }
            if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.USERNAME_KEY))
            {
                m_username = (string)hashtable[AMPBasedMonitoringModuleConstants.USERNAME_KEY];
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Parameter: {0} Value: {1}",
                        AMPBasedMonitoringModuleConstants.USERNAME_KEY, m_username);
                }
            }

            if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.PASSWORD_KEY))
            {
                m_password = (string)hashtable[AMPBasedMonitoringModuleConstants.PASSWORD_KEY];
                if (logger.IsInfoEnabled)
                {
                    // Only a mask is logged in place of the password value.
                    logger.InfoFormat("Parameter: {0} Value: ********** ",
                        AMPBasedMonitoringModuleConstants.PASSWORD_KEY);
                }
            }

            if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.AMP_PARAMETERS))
            {
                string ampParametersEncoded = (string)hashtable[AMPBasedMonitoringModuleConstants.AMP_PARAMETERS];
                if (!String.IsNullOrEmpty(ampParametersEncoded))
                {
                    // The value arrives Base64 encoded and is decoded as UTF-8 text; a null or
                    // empty value leaves the field at string.Empty.
                    m_ampParameters = Utility.Base64DecodeUTF8(ampParametersEncoded);
                }

                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Parameter: {0} Value: {1}",
                        AMPBasedMonitoringModuleConstants.AMP_PARAMETERS, m_ampParameters);
                }
            }

            if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.AMP_POLICY_ID))
            {
                m_ampPolicyID = (string)hashtable[AMPBasedMonitoringModuleConstants.AMP_POLICY_ID];
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Parameter: {0} Value: {1}",
                        AMPBasedMonitoringModuleConstants.AMP_POLICY_ID, m_ampPolicyID);
                }
            }
            else
            {
                // Thrown with a localized message; Execute catches this type and answers with
                // error code 102.
                throw new MissingParameterException(NLocalMsg.Get_Exception_String("AMP_MONITORING_SERVICE", 2));
            }

            try
            {
                if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_LENGTH))
                {
                    // Convert.ToInt32 accepts numeric strings and numeric types. A value such as
                    // "abc" throws FormatException, which the catch logs while the length stays 0.
                    m_scriptFileLength = Convert.ToInt32(hashtable[AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_LENGTH]);
                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Parameter: {0} Value: {1}", AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_LENGTH,
                            m_scriptFileLength);
                    }
                }
            }
            catch(Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat(" *** ERROR *** Failed to read AMP Policy file length. Error: {0}",
                        ex.Message);
                }
            }

            // A separate try, so a bad length value does not prevent the digest from being read.
            try
            {
                if (hashtable.ContainsKey(AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_DIGEST))
                {
                    m_scriptFileDigest = (string)hashtable[AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_DIGEST];
                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Parameter: {0} Value: {1}", AMPBasedMonitoringModuleConstants.AMP_SCRIPT_FILE_DIGEST,
                            m_scriptFileDigest);
                    }
                }
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorFormat(" *** ERROR *** Failed to read AMP Policy file digest. Error: {0}",
                        ex.Message);
                }
            }

            if (logger.IsInfoEnabled)
            {
                logger.Info(("Finished parsing service parameters."));
            }
        }

        #endregion

        #region Properties

        public string Username
        {
            get { return m_username; }
            set { m_username = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public string AMPParameters
        {
            get { return m_ampParameters; }
            set { m_ampParameters = value; }
        }

        public string AmpPolicyID
        {
            get { return m_ampPolicyID; }
            set { m_ampPolicyID = value; }
        }

        public int UncompressedLimitSize
        {
            get { return m_uncompressedLimitSize; }
            set { m_uncompressedLimitSize = value; }
        }

        public int OutputLimitSize
        {
            get { return m_outputLimitSize; }
            set { m_outputLimitSize = value; }
        }

        public string ScriptFileDigest
        {
            get { return m_scriptFileDigest; }
            set { m_scriptFileDigest = value; }
        }

        public int ScriptFileLength
        {
            get { return m_scriptFileLength; }
            set { m_scriptFileLength = value; }
        }

        #endregion
    }
}
