using System;
using System.Collections.Generic;
using System.Management;
using System.Security.AccessControl;

namespace FenteVio
{
    /// <summary>
    /// The security descriptor of a file share on a host (Win32_LogicalShareSecuritySetting):
    /// reads the share and its descriptor, and grants a user rights on it.
    /// </summary>
    internal class ShareSecurity
    {
        private readonly ManagementScope scope;
        private readonly string share;
        private ManagementObject shareObject;
        private ManagementBaseObject descriptor;

        public ShareSecurity(string server, string share, string user, string password)
        {
            this.share = share;
            ConnectionOptions options = string.IsNullOrEmpty(user) ? new ConnectionOptions() : new ConnectionOptions { Username = user, Password = password };
            scope = new ManagementScope(string.Format("\\\\{0}\\root\\CIMV2", server), options);
        }

        public void GetShareProperties()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Win32_Share WHERE Name='" + share.Replace("'", "\\'") + "'")))
                shareObject = WmiUtilities.GetFirstObjectFromCollection(searcher.Get());
            if (shareObject == null)
                throw new Exception("Share not found: " + share);
        }

        public void GetShareSecurityDescriptorProperties()
        {
            ManagementObject setting = new ManagementObject(scope, new ManagementPath("Win32_LogicalShareSecuritySetting.Name='" + share.Replace("'", "\\'") + "'"), null);
            ManagementBaseObject outParams = setting.InvokeMethod("GetSecurityDescriptor", null, null);
            if ((uint)outParams["ReturnValue"] != 0)
                throw new Exception("Error " + outParams["ReturnValue"] + " while reading the security descriptor of share " + share);
            descriptor = (ManagementBaseObject)outParams["Descriptor"];
        }

        /// <summary>Adds an entry for domain\user with the given rights and writes the descriptor back.</summary>
        public void AddAccessControlEntry(AceType aceType, FileSystemRights rights, string domain, string user)
        {
            ManagementBaseObject trustee = new ManagementClass(scope, new ManagementPath("Win32_Trustee"), null).CreateInstance();
            trustee["Domain"] = domain;
            trustee["Name"] = user;
            ManagementBaseObject ace = new ManagementClass(scope, new ManagementPath("Win32_ACE"), null).CreateInstance();
            ace["AccessMask"] = (uint)rights;
            ace["AceFlags"] = 0u;
            ace["AceType"] = (uint)aceType;
            ace["Trustee"] = trustee;
            var entries = new List<ManagementBaseObject>();
            if (descriptor["DACL"] != null)
                entries.AddRange((ManagementBaseObject[])descriptor["DACL"]);
            entries.Add(ace);
            descriptor["DACL"] = entries.ToArray();
            ManagementObject setting = new ManagementObject(scope, new ManagementPath("Win32_LogicalShareSecuritySetting.Name='" + share.Replace("'", "\\'") + "'"), null);
            ManagementBaseObject inParams = setting.GetMethodParameters("SetSecurityDescriptor");
            inParams["Descriptor"] = descriptor;
            ManagementBaseObject outParams = setting.InvokeMethod("SetSecurityDescriptor", inParams, null);
            if ((uint)outParams["ReturnValue"] != 0)
                throw new Exception("Error " + outParams["ReturnValue"] + " while writing the security descriptor of share " + share);
        }
    }
}
