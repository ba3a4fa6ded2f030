/*
 * Hooks four hot-fix steps onto the inherited backup, install, commit and rollback delegates so a
 * plugin output package can be regenerated and undone. Backup moves an existing output file aside
 * under a fixed suffix, commit deletes that saved copy, and rollback deletes the new output and
 * moves the saved copy back, falling back to reboot-time MoveFileEx calls when deletion is
 * refused. Install reads ports from the registry, builds URLs from the machine's fully qualified
 * name, finds the certificate hash of the matching HTTPS site binding, then calls a configuration
 * method by reflection. The constructor fixes every path, so all steps act on the same files.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

using AppHostAdminLibrary;

namespace HotFix
{
    class PluginConfigOperation : HotFixOperation
    {
        private string m_strProductDir;
        private string m_strAsmFullPath;
        private string m_strPluginDir;
        private string m_strPluginFileIn;
        private string m_strPluginFileOut;
        private string m_strPluginFileInFull;
        private string m_strPluginFileOutFull;
        private string m_strSiteUrl;
        private string m_strCertThumb;
        private string m_strRestApiUrl;

        /// <summary>
        /// With a null destination and the delay flag, MoveFileEx registers the file for deletion
        /// at the next reboot instead of deleting it now.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "MoveFileEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern bool MoveFileEx(string strSrc, string strDst, uint flag);

        public PluginConfigOperation(LoggerFunc logFunc,
                                     ProgressEventFunc progEventFunc,
                                     string strComponentFolder,
                                     string vcPluginPackageFileIn,
                                     string vcPluginPackageFileOut)
        {
            // The product folder is everything before the 8 characters preceding "static": for
            // "C:\App\Service\static\x", "static" is at 15, index is 7 and the product folder is
            // "C:\App\" with its trailing separator. If "static" is absent or fewer than 8
            // characters precede it, index is negative and Substring throws
            // ArgumentOutOfRangeException.
            int index = strComponentFolder.IndexOf("static") - 8;
            m_strProductDir = strComponentFolder.Substring(0, index);
            m_strPluginDir = strComponentFolder;
            m_strPluginFileIn = vcPluginPackageFileIn;
            m_strPluginFileOut = vcPluginPackageFileOut;
            m_strPluginFileInFull = Path.Combine(m_strPluginDir, m_strPluginFileIn);
            m_strPluginFileOutFull = Path.Combine(m_strPluginDir, m_strPluginFileOut);
            m_strAsmFullPath = Path.Combine(m_strProductDir, "Cyleno.Backup.Setup.dll");
            Init();
        }

        #region init

        void Init()
        {
            // Delegate.Combine appends to each invocation list, so handlers already attached keep
            // running ahead of this object's step; calling Init twice would register every step
            // twice.
            BackupOperation = (OperatonFunction)Delegate.Combine(BackupOperation, new OperatonFunction(BackupOp));
            InstallOperation = (OperatonFunction)Delegate.Combine(InstallOperation, new OperatonFunction(InstallOp));
            CommitOperation = (OperatonFunction)Delegate.Combine(CommitOperation, new OperatonFunction(CommitOp));
            RollbackOperation = (OperatonFunction)Delegate.Combine(RollbackOperation, new OperatonFunction(RollbackOp));
        }

        #endregion

        #region backup

        private string GetBackupFileName(string strOriginalFileName)
        {
            // The suffix is appended to the full path, so the saved copy sits beside the output
            // and backup, commit and rollback all derive the same name.
            string ext = ".{A85B8D01-CB30-4b62-B423-51801A5BD758}";
            return strOriginalFileName + ext;
        }

        private void BackupPluginOutOld()
        {
            // An older saved copy is removed only when a new output exists to take its place,
            // because File.Move throws IOException if the destination exists; with no output
            // present, an earlier saved copy is kept for rollback.
            if (File.Exists(GetBackupFileName(m_strPluginFileOutFull)) && File.Exists(m_strPluginFileOutFull))
            {
                File.Delete(GetBackupFileName(m_strPluginFileOutFull));
            }
            if (File.Exists(m_strPluginFileOutFull))
            {
                File.Move(m_strPluginFileOutFull, GetBackupFileName(m_strPluginFileOutFull));
            }
        }

        #endregion

        #region rollback

        private void RestorePluginOutOld()
        {
            // The output is deleted first to clear the destination for the File.Move below.
            if (File.Exists(m_strPluginFileOutFull))
            {
                try
                {
                    File.Delete(m_strPluginFileOutFull);
                }
                catch (UnauthorizedAccessException)
                {
                    WriteLine("Schedule deletion while reboot.");
                    MoveFileEx(m_strPluginFileOutFull, null, (uint)MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                    // The saved output is put back at reboot too, over the output deleted then.
                    if (File.Exists(GetBackupFileName(m_strPluginFileOutFull)))
                    {
                        MoveFileEx(GetBackupFileName(m_strPluginFileOutFull), m_strPluginFileOutFull, (uint)(MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT | MoveFileFlags.MOVEFILE_REPLACE_EXISTING));
                    }
                    // Returning skips the immediate move, since the output still occupies the
                    // target path until reboot.
                    return;
                }
            }
            // Reached when the output was deleted or never existed; with no saved copy, rollback
            // leaves no output file at all.
            if (File.Exists(GetBackupFileName(m_strPluginFileOutFull)))
            {
                File.Move(GetBackupFileName(m_strPluginFileOutFull), m_strPluginFileOutFull);
            }
        }

        #endregion

        #region commit

        private void CleanupPluginOutOld()
        {
            if (File.Exists(GetBackupFileName(m_strPluginFileOutFull)))
            {
                // If deletion is refused, the saved copy is queued for deletion at reboot and
                // commit still completes.
                try
                {
                    File.Delete(GetBackupFileName(m_strPluginFileOutFull));
                }
                catch (UnauthorizedAccessException)
                {
                    WriteLine("Schedule deletion while reboot.");
                    MoveFileEx(GetBackupFileName(m_strPluginFileOutFull), null, (uint)MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                }
            }
        }

        #endregion

        #region operations

        private void BackupOp()
        {
            BackupPluginOutOld();
        }

        private void InstallOp()
        {
            try
            {
                WriteLine("Getting data from registry...");
                GetDataFromRegistry();

                WriteLine("Loading assembly '" + m_strAsmFullPath + "'...");
                Assembly asm = Assembly.LoadFrom(m_strAsmFullPath);

                String strType = "Cyleno.Backup.Setup.RestApiConfigHelper";
                WriteLine("Getting class '" + strType + "'...");
                // Assembly.GetType returns null for an unknown name, after which
                // Activator.CreateInstance throws ArgumentNullException; the type needs a public
                // parameterless constructor.
                Type type = asm.GetType(strType);

                WriteLine("Creating instance...");
                Object obj = Activator.CreateInstance(type);
                
                WriteLine("Preparing params...");
                // Arguments bind by position, so this order and the count of ten must match the
                // invoked method's parameters; the URL and thumbprint fields are set only by
                // GetDataFromRegistry above.
                Object[] args = new Object[] { m_strPluginDir,
                                               m_strPluginFileIn,
                                               m_strPluginFileOut,
                                               m_strSiteUrl,
                                               "",
                                               m_strCertThumb,
                                               m_strRestApiUrl,
                                               "",
                                               "",
                                               ""
                                             };

                String strMethodConfPkg = "ConfiguratePackage";
                WriteLine("Invoking method '" + strMethodConfPkg + "'...");
                type.InvokeMember(strMethodConfPkg,
                                    BindingFlags.InvokeMethod,
                                    null,
                                    obj,
                                    args);

                WriteLine("Method was invoked successfully.");
            }
            catch (Exception ex)
            {
                WriteLine("Catch error: '" + ex.Message + "'.");
                // InvokeMember wraps an exception raised inside the invoked method in
                // TargetInvocationException, so rethrowing InnerException passes the method's own
                // error to the caller.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw ex;
            }
        }

        private void CommitOp()
        {
            CleanupPluginOutOld();
        }

        private void RollbackOp()
        {
            RestorePluginOutOld();
        }

        #endregion

        #region registry
        public void GetDataFromRegistry()
        {
            try
            {
                string strReportingKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Cyleno\Cyleno Backup Reporting";
                string strApiKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Cyleno\Cyleno Backup Reporting\API\Restfull";
                // Registry.GetValue returns the given default when the value name is missing and
                // null when the key is missing; the web port must be stored as a string, while the
                // API port goes through ToString so a string or a DWORD both work, with ??
                // covering a missing key.
                string strPwebPort = (string)Registry.GetValue(strReportingKeyName, "WebSSLPort", "9443");
                string strApiPort = (Registry.GetValue(strApiKeyName, "HttpsPort", 9398) ?? 9398).ToString();

                m_strSiteUrl = string.Format(@"https://{0}:{1}/", GetFQDN(), strPwebPort);
                m_strRestApiUrl = string.Format(@"https://{0}:{1}/api/", GetFQDN(), strApiPort);

                // Get certificate hash by port.
                m_strCertThumb = GetCertHashByPort(strPwebPort);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string GetFQDN()
        {
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string hostName = System.Net.Dns.GetHostName();
            string fqdn = "";

            // Contains is a substring test: "srv01" with "example.local" becomes
            // "srv01.example.local", a host name already containing the domain is returned as is,
            // and an empty domain always matches, leaving the bare host name.
            if (!hostName.Contains(domainName))
            {
                fqdn = hostName + "." + domainName;
            }
            else
                fqdn = hostName;

            return fqdn;
        }

        private string GetCertHashByPort(string strPort)
        {
            string strCertHash = string.Empty;
            // The COM class is looked up by CLSID; the cast below needs the created object to
            // implement AppHostAdminManager.
            Type t = Type.GetTypeFromCLSID(new Guid("228FB8F7-FB53-4FD5-8C7B-FF59DE606C5B"));
            // Mono cannot activate COM classes: the web server configuration stand-in is created instead.
            if (Type.GetType("Mono.Runtime") != null)
                t = Type.GetType("AppHostAdminLibrary.AppHostAdminManagerClass, WebAdministration", true);
            AppHostAdminManager adminManager = (AppHostAdminManager)Activator.CreateInstance(t);
            // The sites section at the MACHINE/WEBROOT/APPHOST path holds one collection element
            // per site.
            IAppHostElement rootSection = adminManager.GetAdminSection("system.applicationHost/sites", @"MACHINE/WEBROOT/APPHOST");
            IAppHostElementCollection rootCollection = rootSection.Collection;

            for (uint idxSite = 0; idxSite < rootCollection.Count; ++idxSite)
            {
                IAppHostElement site = rootCollection[idxSite];
                // Null sites, child lists, bindings elements or binding collections are skipped
                // rather than ending the search.
                if (site == null)
                    continue;

                IAppHostChildElementCollection siteChildElements = site.ChildElements;
                if (siteChildElements == null)
                    continue;

                // A string passed to the same VARIANT indexer selects the child element by name
                // rather than by position.
                IAppHostElement bindings = siteChildElements["bindings"];
                if (bindings == null)
                    continue;

                IAppHostElementCollection hostCollection = bindings.Collection;
                if (hostCollection == null)
                    continue;

                for (uint idxHost = 0; idxHost < hostCollection.Count; ++idxHost)
                {
                    // The loop does not stop at a match, so when several HTTPS bindings match the
                    // port the last one's hash wins; with none, the result stays empty.
                    if (CheckHttpsProtocol(hostCollection[idxHost]) && CheckPort(hostCollection[idxHost], strPort))
                    {
                        strCertHash = GetHash(hostCollection[idxHost]);
                    }
                }
            }
            return strCertHash;
        }
       
        private bool CheckHttpsProtocol(IAppHostElement pBinding)
        {
            // True only when a "protocol" property equals "https" exactly; String.Compare is
            // case-sensitive here, so "HTTPS" fails, and the first "protocol" with another value
            // ends the scan with false.
            bool bRet = false;
            if (pBinding != null)
            {
                IAppHostPropertyCollection properties = pBinding.Properties;
                for (uint hostProp = 0; hostProp < properties.Count; ++hostProp)
                {
                    IAppHostProperty prop = properties[hostProp];
                    if (prop != null && String.Compare(prop.Name, "protocol") == 0)
                    {
                        if (String.Compare(prop.StringValue, "https") != 0)
                        {
                            break;
                        }
                        bRet = true;
                    }
                }
            }
            return bRet;
        }
       
        private bool CheckPort(IAppHostElement pBinding, string strPort)
        {
            bool bRet = false;
            if (pBinding != null)
            {
                IAppHostPropertyCollection properties = pBinding.Properties;
                for (uint hostProp = 0; hostProp < properties.Count; ++hostProp)
                {
                    IAppHostProperty prop = properties[hostProp];
                    if (prop != null && String.Compare(prop.Name, "bindingInformation") == 0)
                    {
                        // A match only needs the port text to occur somewhere in the binding
                        // value, e.g. "*:9443:" contains "9443"; a value without it ends the scan
                        // with false.
                        if (!prop.StringValue.Contains(strPort))
                        {
                            break;
                        }
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        private string GetHash(IAppHostElement pBinding)
        {
            // Holds the last "certificateHash" value found, or stays empty when the binding is
            // null or has no such property.
            string strHash = string.Empty;
            if (pBinding != null)
            {
                IAppHostPropertyCollection properties = pBinding.Properties;
                for (uint hostProp = 0; hostProp < properties.Count; ++hostProp)
                {
                    IAppHostProperty prop = properties[hostProp];
                    if (prop != null && String.Compare(prop.Name, "certificateHash") == 0)
                    {
                        strHash = prop.StringValue;
                    }
                }
            }
            return strHash;
        }
        #endregion
    }
}
