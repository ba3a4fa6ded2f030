/*
 * Holds data for one discovered node: its address, the service URI and its id, product name and
 * version, infrastructure type, whether login succeeded, a list of credential ids and an optional
 * passed credential id.
 */
using System;
using System.Collections.Generic;

using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.EvteTo.Jobs
{
    public class EvteToNodeInfo
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts any value, including null.
        /// </summary>
        private List<long> usedCredentialsIds = new List<long>();
        public List<long> UsedCredentialsIds
        {
            get { return usedCredentialsIds; }
            set { usedCredentialsIds = value; }
        }
        public int NodeID;
        public string IP;
        public long VMServiceURIID;
        public string ServiceURI;
        public string ProductName;
        public string ProductVersion;
        public InfrastructureType InfrastructureType;
        public bool SuccessfullyLogged;
        public Int64? CredentialPassedId;
    }
}
