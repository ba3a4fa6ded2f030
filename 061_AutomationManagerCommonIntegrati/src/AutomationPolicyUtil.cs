using System;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using Microsoft.Win32;


namespace AutomationManagerCommonIntegration
{
    /// <summary>
    /// This class contains Helper methods
    /// </summary>
    public class AutomationPolicyUtil : IAutomationPolicyUtil
    {
        public AutomationPolicyUtil()
        {
        }

        /// <summary>
        /// This method checks whether .Net 4 framework is installed on the machine. 
        /// </summary>
        public static bool IsDotNet4Installed(ref bool isFull)
        {
            // isFull is false unless the Full key reports Install = 1.
            isFull = false;
            bool  isInstalled      = false;
            string strRegError     = string.Empty;

            // Each call closes the hive key it is passed; every call here reads
            // Registry.LocalMachine afresh.
            uint regValue = GetDWORDValue(
                        Microsoft.Win32.Registry.LocalMachine,
                        @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full",
                        "Install",
                        out strRegError);

            if (string.IsNullOrEmpty(strRegError) && regValue == 1)
            {
                isFull = true;
                isInstalled = true;
            }
            else
            {
                // Only a Client profile is checked once the Full check fails.
                regValue = GetDWORDValue(
	                            Microsoft.Win32.Registry.LocalMachine,
	                            @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client",
	                            "Install",
	                            out strRegError);

                if (string.IsNullOrEmpty(strRegError) && regValue == 1)
                {
                    // A Client-only install returns true, with isFull left false.
                    isFull = false;
                    isInstalled = true;
                }
            }

            return isInstalled;
        }

        /// <summary>
        /// This method checks whether powershell is installed on the machine
        /// </summary>
        public bool IsPowerShelllInstalled(IAgentLog logger)
        {
            // Reports whether either PowerShell version is present; the per-version flags are
            // thrown away.
            bool result = false;

            bool powerShell2 = false;
            bool powerShell1 = false;

            result = Utility.IsPowerShelllInstalledBothVersions(logger, ref powerShell1, ref powerShell2);

            return result;
        }

        /// <summary>
        /// This method gets the DWORD for a given sub registry key.
        /// </summary>
        public static uint GetDWORDValue(RegistryKey hiveKey, string strSubKey, string dwValue, out string strRegError)
        {
            // Returns 0 on any failure, so callers must check strRegError; a value that is really
            // 0 looks the same otherwise.
            object result = null;
            uint resultDWORD = 0;
            RegistryKey subKey = null;
            strRegError = null;

            try
            {
                // Open the specified subKey of the HKLM Hive
                subKey = hiveKey.OpenSubKey(strSubKey);

                // Fail the function if the specified subKey does not exist
                if (null == subKey)
                {
                    strRegError = "Cannot open the specified sub-key";
                }
                else
                {
                    // Retrieve the value of the specified value
                    result = subKey.GetValue(dwValue);

                    // Fail the function if the specified value does not exist
                    if (null == result)
                    {
                        strRegError = "Cannot open the specified value";
                    }
                    else
                    {
                        // Get the value
                        resultDWORD = UInt32.Parse(result.ToString());
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Any exception, including a null hive key, is turned into the error message and
                // never thrown on.
                strRegError = ex.Message;
            }
            finally
            {
                if (subKey != null)
                {
                    // Close the opened subKey
                    subKey.Close();
                }
                // Closes the caller's hive key too, so a key passed in cannot be used again after
                // this call.
                if (null != hiveKey)
                {
                    // Close the hive key
                    hiveKey.Close();
                }
            }

            return resultDWORD;
        }
    }

}
