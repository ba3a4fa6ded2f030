using System;
using System.Management;

namespace FenteVio
{
    /// <summary>Win32_ShadowCopy of a host: makes a shadow copy of a volume.</summary>
    internal class Win32ShadowCopyService
    {
        private readonly ManagementClass shadowCopy;

        public Win32ShadowCopyService(ManagementScope scope)
        {
            shadowCopy = new ManagementClass(scope, new ManagementPath(scope.Path.ToString() + ":Win32_ShadowCopy"), new ObjectGetOptions());
        }

        /// <summary>Returns the new shadow copy's ID; a failure throws with its return code.</summary>
        internal string Create(string volume, string context)
        {
            ManagementBaseObject inParams = shadowCopy.GetMethodParameters("Create");
            inParams["Volume"] = volume;
            inParams["Context"] = context;
            ManagementBaseObject outParams = shadowCopy.InvokeMethod("Create", inParams, null);
            uint ret = (uint)outParams["ReturnValue"];
            if (ret != 0)
                throw new Exception("Error " + ret + " while creating the shadow copy of volume " + volume);
            return (string)outParams["ShadowID"];
        }
    }
}
