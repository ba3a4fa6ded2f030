/*
 * Wraps a list of EvteToCredential objects as one credential, serialized whole through the same
 * helper and tagged with its own URI.
 */
using ValteMex.JobEngine.Security;
using ValteMex.JobEngine.Serialization;
using System;
using System.Collections.Generic;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToCredentialSet : CredentialBase
    {
        /// <summary>
        /// This URI differs from the single credential's, so the two kinds report different
        /// CredentialType values.
        /// </summary>
        private const string CredentialsUri = "http://www.valtemex.com/orion/2010/02/credentials#vmwareset";

        public List<EvteToCredential> Data { get; set; }

        public override string ToXmlString()
        {
            try
            {                
                return SerializationHelper<EvteToCredentialSet>.ToXmlString(this);
            }
            catch (Exception)
            {
                // Failures yield null, as in EvteToCredential.
                return null;
            }
        }

        public override string CredentialType
        {
            get
            {
                return CredentialsUri;
            }
        }
    }
}
