using System;
using System.Management;

namespace FenteVio
{
    /// <summary>Win32_Process of a host: starts a command line there.</summary>
    internal class Win32_Process
    {
        private readonly ManagementClass process;

        public Win32_Process(ManagementScope scope)
        {
            process = new ManagementClass(scope, new ManagementPath(scope.Path.ToString() + ":Win32_Process"), new ObjectGetOptions());
        }

        /// <summary>Returns the new process id; a failure throws with its return code.</summary>
        internal uint Create(string commandLine, string currentDirectory, ManagementBaseObject processStartupInformation)
        {
            ManagementBaseObject inParams = process.GetMethodParameters("Create");
            inParams["CommandLine"] = commandLine;
            inParams["CurrentDirectory"] = currentDirectory;
            inParams["ProcessStartupInformation"] = processStartupInformation;
            ManagementBaseObject outParams = process.InvokeMethod("Create", inParams, null);
            uint ret = (uint)outParams["ReturnValue"];
            if (ret != 0)
                throw new Exception("Error " + ret + " while starting: " + commandLine);
            return Convert.ToUInt32(outParams["ProcessId"]);
        }
    }
}
