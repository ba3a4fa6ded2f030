/*
 * Property bag for running one automation policy: its ids, XML payload with length and digest,
 * parameter text, credentials as an AmCredential or as separate user, domain and password, and
 * run-mode flags.
 */
using System;
using System.Xml.Schema;

namespace AutomationManager.Objects
{
    public class AutomationPolicyParameters
    {
        public Guid PolicyId { get; set; }
        public string PayloadXml { get; set; }
        public string Parameters { get; set; }
        public AmCredential Credential { get; set; }
        public int PayloadLength { get; set; }
        public string PayloadDigest { get; set; }
        public string User { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
        public bool RunAsLoggedOnUser { get; set; }
        public bool IsRedirected { get; set; }
        public Guid PolicyInstanceId { get; set; }
    }
}
