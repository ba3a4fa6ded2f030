/*
 * Holds one account's username, password, description and numeric ID as a data contract. It
 * serializes itself to XML through the generic serialization helper and reports a fixed URI as its
 * credential type.
 */
using System;
using ValteMex.JobEngine.Serialization;
using ValteMex.JobEngine.Security;
using System.Runtime.Serialization;

namespace ValteMex.VIM.EvteTo.Jobs
{
    /// <summary>
    /// The contract name and namespace fix the XML element identity, so renaming the class or its
    /// namespace leaves the serialized form unchanged.
    /// </summary>
    [DataContract(Name = "EvteToCredential", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class EvteToCredential : CredentialBase
    {
        /// <summary>
        /// Returned as CredentialType to tell EvteTo credentials apart from other credential kinds.
        /// </summary>
        private const string CredentialsUri = "http://www.valtemex.com/orion/2010/02/credentials#evteto";

        [DataMember(Name = "Username")]
        public string Username { get; set; }

        [DataMember(Name = "Password")]
        public string Password { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "CredentialID")]
        public Int64 CredentialID { get; set; }

        public override string ToXmlString()
        {
            try
            {
                return SerializationHelper<EvteToCredential>.ToXmlString(this);
            }
            catch (Exception)
            {
                // Any serialization exception is swallowed here, so callers get null instead of an
                // exception and must check for it.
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
