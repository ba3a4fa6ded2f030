/*
 * Reads the service folder from the registry, loads a setup assembly from that folder by
 * reflection and calls its Reconfigure method, passing the input and output package paths together
 * with URLs and a certificate hash gathered on this machine. ConfigureEMPlugin is the only public
 * entry point. It fills the path fields, then Invoke reads the SSL ports from the registry, builds
 * the site and REST URLs from the host's fully qualified name, and uses the COM configuration
 * interfaces to look up the certificate hash of the HTTPS binding on the web port. The fields
 * carry state between these steps, so they hold values only after ConfigureEMPlugin has run the
 * steps in that order.
 */
using System;
using System.IO;

namespace ConfigureEMPlugin
{
    using System.Collections.Generic;
    using System.Reflection;

    using Microsoft.Win32;

    public class PluginConfigurator
    {
        string m_strProductDir;
        string m_strAsmFullPath;
        string m_strPluginDir;
        string m_strPluginFileIn;
        string m_strPluginFileOut;
        string m_strPluginFileInFull;
        string m_strPluginFileOutFull;
        /// <summary>
        /// The URL and thumbprint fields stay null until GetDataFromRegistry fills them inside
        /// Invoke.
        /// </summary>
        string m_strSiteUrl = null;
        string m_strCertThumb = null;
        string m_strRestApiUrl = null;
        string m_strServicePath = null;

        /// <summary>
        /// strComponentFolder must contain "static" at position 8 or later; otherwise index is
        /// negative and Substring throws ArgumentOutOfRangeException. Both package names are
        /// combined with this folder, so the input and output packages sit side by side in it.
        /// </summary>
        public void ConfigureEMPlugin(string strComponentFolder, string vcPluginPackageFileIn, string vcPluginPackageFileOut)
        {
            // Cuts off the 8 characters before "static"; for example, with C:\Prod\WebRoot\static\
            // IndexOf gives 16, index is 8, and the product folder becomes C:\Prod\.
            var index = strComponentFolder.IndexOf("static") - 8;
            m_strProductDir = strComponentFolder.Substring(0, index);
            m_strPluginDir = strComponentFolder;
            m_strPluginFileIn = vcPluginPackageFileIn;
            m_strPluginFileOut = vcPluginPackageFileOut;
            m_strPluginFileInFull = Path.Combine(m_strPluginDir, m_strPluginFileIn);
            m_strPluginFileOutFull = Path.Combine(m_strPluginDir, m_strPluginFileOut);

            // The registry read must come first, because the setup assembly's path is built from
            // the service folder.
            m_strServicePath = GetServicePath();
            m_strAsmFullPath = Path.Combine(m_strServicePath, "Cyleno.Backup.Setup.dll");

            Invoke();
        }

        private void Invoke()
        {
            try
            {
                GetDataFromRegistry();

                // GetType returns null when the type name is absent from the loaded assembly, and
                // CreateInstance then throws ArgumentNullException.
                var setupAssembly = Assembly.LoadFrom(m_strAsmFullPath);
                var setupAsmNamespace = "Cyleno.Backup.Setup";
                var assemblyType = setupAssembly.GetType(setupAsmNamespace + ".RestApiReconfigurator");

                // The loaded type needs a public parameterless constructor.
                var c = Activator.CreateInstance(assemblyType);

                // Create a list of parameters
                var parameters = new List<object>();
                // The twelve values are bound by position, so their order must match the parameter
                // list of Reconfigure; the empty strings fill slots that this code leaves blank.
                parameters.Add(m_strPluginFileInFull);
                parameters.Add(m_strPluginFileOutFull);
                parameters.Add(m_strSiteUrl);
                parameters.Add("");
                parameters.Add("");
                parameters.Add(m_strCertThumb);
                parameters.Add("");
                parameters.Add(m_strRestApiUrl);
                parameters.Add("");
                parameters.Add("");
                parameters.Add("");
                parameters.Add("/static/404/reporter.html");

                var args = parameters.ToArray();

                // Invoke the method from the string with the specified arguments.
                var methodName = "Reconfigure";
                // InvokeMember looks up a method named Reconfigure whose parameters fit these
                // twelve arguments and calls it on the instance; anything thrown inside it arrives
                // wrapped in a TargetInvocationException.
                assemblyType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, c, args);
                
            }
            catch (Exception e)
            {
                // In case the above threw an exception, see if we got an inner one and rethrow so that the installer sees the error message 
                // that made this thing sail south of the border. Note that AFAIK this is only required when using dynamic loading of assemblies 
                // and doesn't affect the non-dynamic part.
                if (e.InnerException != null)
                {
                    // Unwrapping the reflection wrapper lets the installer see the target method's
                    // own exception, while exceptions without an inner one are rethrown unchanged.
                    throw e.InnerException;
                }
                else
                {
                    throw;
                }
            }
        }

        private string GetServicePath()
        {
            var strServicePath = string.Empty;
            // Both the key and its ServicePath value must exist: OpenSubKey or GetValue returns
            // null otherwise, and the ToString call then throws.
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\Cyleno Backup Reporting")) { 
                strServicePath = key.GetValue("ServicePath").ToString();
            }
            return strServicePath;
        }

        private void GetDataFromRegistry()
        {
            const string reporterKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Cyleno\\Cyleno Backup Reporting";
            const string restKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Cyleno\\Cyleno Backup Reporting\\API\\Restfull";

            // Registry.GetValue returns the supplied default only when the key exists and the
            // value does not; a missing key gives null. The ?? on the REST port covers that case
            // as well, so apiSSLPort is never null.
            var webSSLPort = (string)Registry.GetValue(reporterKey, "WebSSLPort", "9443");
            var apiSSLPort = (Registry.GetValue(restKey, "HttpsPort", 9398) ?? 9398).ToString();

            m_strSiteUrl = string.Format("https://{0}:{1}/", GetFQDN(), webSSLPort);
            m_strRestApiUrl = string.Format("https://{0}:{1}/api/", GetFQDN(), apiSSLPort);
            // The thumbprint is looked up by the web SSL port, not the REST port, so it comes from
            // the binding that serves the site URL.
            m_strCertThumb = GetCertHashByPort(webSSLPort);
        }

        private string GetFQDN()
        {
            var domainName = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var hostName = System.Net.Dns.GetHostName();
            var strFQDN = "";
            // The domain is appended only when the host name does not already contain it: host
            // "srv01" with domain "corp.local" gives "srv01.corp.local".
            if (!hostName.Contains(domainName)) strFQDN = hostName + "." + domainName;
            else strFQDN = hostName;
            return strFQDN;
        }

        private string GetCertHashByPort(string strPort)
        {
            var strHash = string.Empty;

            //AppHostAdminLibrary reference - AppHostAdminLibrary.dll - is registered with the TypeLibID attribute through the Launcher dll
            var pTypeID = new Guid("228FB8F7-FB53-4FD5-8C7B-FF59DE606C5B");
            // Creating the type and casting it to AppHostAdminManager performs a COM
            // QueryInterface for that interface's GUID; if the class is not registered, creation
            // fails at CreateInstance.
            var adminType = Type.GetTypeFromCLSID(pTypeID);
            // Mono cannot activate COM classes: the web server configuration stand-in is created instead.
            if (Type.GetType("Mono.Runtime") != null)
                adminType = Type.GetType("AppHostAdminLibrary.AppHostAdminManagerClass, WebAdministration", true);
            AppHostAdminLibrary.AppHostAdminManager mgr = (AppHostAdminLibrary.AppHostAdminManager)Activator.CreateInstance(adminType);
            // Reads the sites section at server level, where Collection holds one element per
            // site.
            var sitesSection = mgr.GetAdminSection(@"system.applicationHost/sites", @"MACHINE/WEBROOT/APPHOST");
            var sites = sitesSection.Collection;

            for (uint i = 0; i < sites.Count; i++)
            {
                var site = sites[i];
                if (site == null) continue;

                var siteChildCollection = site.ChildElements;
                if (siteChildCollection == null) continue;
                
                // The same VARIANT indexer that takes uint positions in the loops also takes a
                // name here, to fetch the site's bindings child element.
                var siteChild = siteChildCollection["bindings"];
                if (siteChild == null) continue;

                var bindings = siteChild.Collection;
                if (bindings == null) continue;

                for (uint j = 0; j < bindings.Count; j++)
                {
                    // Every binding of every site is checked, and strHash is overwritten on each
                    // match, so the last matching binding wins; with no match the method returns
                    // an empty string.
                    if (CheckHttpsProtocol(bindings[j]) && CheckPort(bindings[j], strPort))
                    {
                        strHash = GetHash(bindings[j]);
                    }
                }
            }

            return strHash;
        }

        /// <summary>
        /// True only when the binding has a protocol property whose value is "https" under a
        /// case-sensitive compare, so "HTTPS" fails; a binding with no protocol property yields
        /// false, and the break ends the scan at the first protocol value that is not https.
        /// </summary>
        private bool CheckHttpsProtocol(AppHostAdminLibrary.IAppHostElement pBinding)
        {
            bool retVal = false;
            if (pBinding != null)
            {
                var properties = pBinding.Properties;
                for (uint i = 0; i < properties.Count; i++)
                {
                    var property = properties[i];
                    if (property != null)
                    {
                        if (string.Compare(property.Name, "protocol") == 0)
                        {
                            if (string.Compare(property.StringValue, "https") != 0) break;
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Passes when the bindingInformation text contains strPort anywhere as a substring; for
        /// example, "*:9443:" contains "9443". A binding with no such property yields false.
        /// </summary>
        private bool CheckPort(AppHostAdminLibrary.IAppHostElement pBinding, string strPort)
        {
            bool retVal = false;
            if (pBinding != null)
            {
                var properties = pBinding.Properties;
                for (uint i = 0; i < properties.Count; i++)
                {
                    var property = properties[i];
                    if (property != null)
                    {
                        if (string.Compare(property.Name, "bindingInformation") == 0)
                        {
                            if (!property.StringValue.Contains(strPort)) break;
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the certificateHash text, or empty when the binding has none; if the property
        /// appears more than once, the last value is kept.
        /// </summary>
        private string GetHash(AppHostAdminLibrary.IAppHostElement pBinding)
        {
            string retVal = string.Empty;
            if (pBinding != null)
            {
                var properties = pBinding.Properties;
                for (uint i = 0; i < properties.Count; i++)
                {
                    var property = properties[i];
                    if (property != null)
                    {
                        if (string.Compare(property.Name, "certificateHash") == 0)
                        {
                            retVal = property.StringValue;
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
