/*
 * Converts between an in-memory OpenVPNConfiguration and an OpenVPN client config file, together
 * with the certificate and key files it names. Export writes configFile.ovpn into a folder, along
 * with the stored CA, cert, key, TLS key and PKCS12 bytes. It first strips those file names with
 * RemoveIllegalPathCharacters, so the config lines and the files written beside them use the same
 * names. Import reads a .ovpn file line by line and splits each line with SplitOvpnLine. It maps
 * known directives onto global or per-host fields, loads the referenced files into byte arrays,
 * and keeps unknown directives as extra lines that Export later appends verbatim. Both methods
 * report outcomes through UIService and return null when they catch a failure.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using RemoteDesktopManager.AddOn.Properties;

namespace RemoteDesktopManager.AddOn
{
    public static class OpenVPNHelper
    {
        /// <summary>
        /// Returns the full path of the written configFile.ovpn, or null when any step throws. The
        /// passed configuration is changed in place: ConfigFile and the five file-name properties
        /// are overwritten with their new values before anything is written.
        /// </summary>
        public static string Export(OpenVPNConfiguration openvpnConfig, string path, bool showResult)
        {
            try
            {
                // Creates the folder and any missing parents. An existing folder is simply reused.
                DirectoryInfo info = Directory.CreateDirectory(path);

                openvpnConfig.ConfigFile = Path.Combine(path, "configFile.ovpn");

                // Names are sanitized before any config line is written, so each ca, cert, key,
                // tls-auth and pkcs12 line names exactly the file later created under path. A null
                // name becomes empty, and then both its line and its file are skipped. For
                // example, a CA name of certs\ca.crt becomes certsca.crt, which keeps every
                // written file directly inside path.
                openvpnConfig.CAFileName = RemoveIllegalPathCharacters(openvpnConfig.CAFileName);
                openvpnConfig.CertFileName = RemoveIllegalPathCharacters(openvpnConfig.CertFileName);
                openvpnConfig.KeyFileName = RemoveIllegalPathCharacters(openvpnConfig.KeyFileName);
                openvpnConfig.TLSKey = RemoveIllegalPathCharacters(openvpnConfig.TLSKey);
                openvpnConfig.PKCS12FileName = RemoveIllegalPathCharacters(openvpnConfig.PKCS12FileName);

                // Append is false, so a config file left in the same folder by an earlier export
                // is replaced rather than extended.
                StreamWriter writeFile = new StreamWriter(openvpnConfig.ConfigFile, false);

                writeFile.WriteLine("client");

                // Each host with a non-empty Host yields a remote line followed by its own
                // options. Entries with an empty Host are skipped entirely, options included.
                for (int i = 0; i < openvpnConfig.HostConfigurations.Count; i++)
                {
                    if (!string.IsNullOrEmpty(openvpnConfig.HostConfigurations[i].Host))
                    {
                        writeFile.WriteLine("remote " + openvpnConfig.HostConfigurations[i].Host + ' ' + openvpnConfig.HostConfigurations[i].Port.ToString());

                        // The protocol line follows a fixed precedence: a per-host HTTP proxy
                        // forces tcp, else the host's own Proto is used, else the global Protocol.
                        // For example, a host with HttpProxyHost set and Proto udp still gets
                        // proto tcp.
                        if (!string.IsNullOrEmpty(openvpnConfig.HostConfigurations[i].HttpProxyHost))
                        {
                            writeFile.WriteLine("proto tcp");
                        }
                        else if (!string.IsNullOrEmpty(openvpnConfig.HostConfigurations[i].Proto))
                        {
                            writeFile.WriteLine("proto " + openvpnConfig.HostConfigurations[i].Proto);
                        }
                        else if (!string.IsNullOrEmpty(openvpnConfig.Protocol))
                        {
                            writeFile.WriteLine("proto " + openvpnConfig.Protocol);
                        }

                        // Numeric options are written only when greater than zero, so zero and
                        // negative values produce no line.
                        if (openvpnConfig.HostConfigurations[i].LPort > 0)
                        {
                            writeFile.WriteLine("lport " + openvpnConfig.HostConfigurations[i].LPort.ToString());
                        }

                        if (openvpnConfig.HostConfigurations[i].ConnectRetry > 0)
                        {
                            writeFile.WriteLine("connect-retry " + openvpnConfig.HostConfigurations[i].ConnectRetry.ToString());
                        }

                        if (openvpnConfig.HostConfigurations[i].ConnectRetryMax > 0)
                        {
                            writeFile.WriteLine("connect-retry-max " + openvpnConfig.HostConfigurations[i].ConnectRetryMax.ToString());
                        }

                        // http-proxy needs both a proxy host and a positive port. A host with a
                        // proxy name but port 0 gets proto tcp above, yet no http-proxy line.
                        if (!string.IsNullOrEmpty(openvpnConfig.HostConfigurations[i].HttpProxyHost))
                        {
                            if (openvpnConfig.HostConfigurations[i].HttpProxyHostPort > 0)
                            {
                                writeFile.WriteLine("http-proxy " + openvpnConfig.HostConfigurations[i].HttpProxyHost + ' ' + openvpnConfig.HostConfigurations[i].HttpProxyHostPort.ToString());
                            }
                        }

                        // The timeout and the retry flag are written whether or not a proxy host
                        // is set.
                        if (openvpnConfig.HostConfigurations[i].HttpProxyTimeout > 0)
                        {
                            writeFile.WriteLine("http-proxy-timeout " + openvpnConfig.HostConfigurations[i].HttpProxyTimeout.ToString());
                        }

                        if (openvpnConfig.HostConfigurations[i].HttpProxyRetry)
                        {
                            writeFile.WriteLine("http-proxy-retry");
                        }

                        // socks-proxy follows the same host-and-positive-port rule as http-proxy.
                        if (!string.IsNullOrEmpty(openvpnConfig.HostConfigurations[i].SocksProxyHost))
                        {
                            if (openvpnConfig.HostConfigurations[i].SocksProxyHostPort > 0)
                            {
                                writeFile.WriteLine("socks-proxy " + openvpnConfig.HostConfigurations[i].SocksProxyHost + ' ' + openvpnConfig.HostConfigurations[i].SocksProxyHostPort.ToString());
                            }
                        }

                        if (openvpnConfig.HostConfigurations[i].SocksProxyRetry)
                        {
                            writeFile.WriteLine("socks-proxy-retry");
                        }

                        if (openvpnConfig.HostConfigurations[i].NoBind)
                        {
                            writeFile.WriteLine("nobind");
                        }

                        if (openvpnConfig.HostConfigurations[i].AllowFloat)
                        {
                            writeFile.WriteLine("float");
                        }
                    }
                }

                // The options from here on are global and are written once, after all host blocks.
                if (!string.IsNullOrEmpty(openvpnConfig.Device))
                {
                    writeFile.WriteLine("dev " + openvpnConfig.Device);
                }

                if (!string.IsNullOrEmpty(openvpnConfig.DeviceNode))
                {
                    writeFile.WriteLine("dev-node " + openvpnConfig.DeviceNode);
                }

                // A global HTTP proxy forces tcp. Otherwise the global Protocol is written here
                // only when there are no host configurations at all, since the loop above then
                // wrote no proto line. When hosts exist, even hosts with an empty Host, the global
                // Protocol reaches the file only through the per-host fallback.
                if (!string.IsNullOrEmpty(openvpnConfig.HttpProxy))
                {
                    writeFile.WriteLine("proto tcp");
                }
                else if (!string.IsNullOrEmpty(openvpnConfig.Protocol))
                {
                    if (openvpnConfig.HostConfigurations.Count == 0)
                    {
                        writeFile.WriteLine("proto " + openvpnConfig.Protocol);
                    }
                }

                if (openvpnConfig.RemoteRandom)
                {
                    writeFile.WriteLine("remote-random");
                }

                if (!string.IsNullOrEmpty(openvpnConfig.ResolveRetry))
                {
                    writeFile.WriteLine("resolv-retry " + openvpnConfig.ResolveRetry);
                }

                // The global nobind is written in addition to any per-host nobind lines above.
                if (openvpnConfig.NoBind)
                {
                    writeFile.WriteLine("nobind");
                }

                if (openvpnConfig.PersistKey)
                {
                    writeFile.WriteLine("persist-key");
                }

                if (openvpnConfig.PersistTun)
                {
                    writeFile.WriteLine("persist-tun");
                }

                // Unlike the per-host port, the global proxy port is a string, so only its
                // emptiness is checked.
                if (!string.IsNullOrEmpty(openvpnConfig.HttpProxy))
                {
                    if (!string.IsNullOrEmpty(openvpnConfig.HttpProxyPort))
                    {
                        writeFile.WriteLine("http-proxy " + openvpnConfig.HttpProxy + ' ' + openvpnConfig.HttpProxyPort);
                    }
                }

                if (openvpnConfig.HttpProxyRetry)
                {
                    writeFile.WriteLine("http-proxy-retry");
                }

                if (openvpnConfig.MuteReplayWarnings)
                {
                    writeFile.WriteLine("mute-replay-warnings");
                }

                if (openvpnConfig.NSCertType)
                {
                    writeFile.WriteLine("ns-cert-type server");
                }

                // A TLSType of 1 or less is written after the file name as the key direction; any
                // larger value writes tls-auth without one. Import stores 2 when the line had no
                // direction. For example, TLSType 1 gives tls-auth, the quoted name, then 1, while
                // TLSType 2 gives tls-auth and the quoted name only.
                if (!string.IsNullOrEmpty(openvpnConfig.TLSKey))
                {
                    if (openvpnConfig.TLSType <= 1)
                    {
                        writeFile.WriteLine("tls-auth " + ProcessArgumentBuilder.QuoteString(openvpnConfig.TLSKey) + ' ' + openvpnConfig.TLSType.ToString());
                    }
                    else
                    {
                        writeFile.WriteLine("tls-auth " + ProcessArgumentBuilder.QuoteString(openvpnConfig.TLSKey));
                    }
                }

                if (!string.IsNullOrEmpty(openvpnConfig.Cipher))
                {
                    writeFile.WriteLine("cipher " + openvpnConfig.Cipher);
                }

                if (openvpnConfig.CompLZO)
                {
                    writeFile.WriteLine("comp-lzo");
                }

                if (openvpnConfig.Verb > 0)
                {
                    writeFile.WriteLine("verb " + openvpnConfig.Verb.ToString());
                }

                if (openvpnConfig.Mute > 0)
                {
                    writeFile.WriteLine("mute " + openvpnConfig.Mute.ToString());
                }

                if (openvpnConfig.ExplicitExitNotify)
                {
                    writeFile.WriteLine("explicit-exit-notify");
                }

                if (openvpnConfig.AuthUserPass)
                {
                    writeFile.WriteLine("auth-user-pass");
                }

                if (!string.IsNullOrEmpty(openvpnConfig.AuthRetry))
                {
                    writeFile.WriteLine("auth-retry " + openvpnConfig.AuthRetry);
                }

                // UsePKCS12 chooses between a single pkcs12 line and the ca, cert and key lines.
                // Only the config text depends on this flag, because the steps below save every
                // stored file that has both a name and bytes.
                if (openvpnConfig.UsePKCS12)
                {
                    if (!string.IsNullOrEmpty(openvpnConfig.PKCS12FileName))
                    {
                        writeFile.WriteLine("pkcs12 " + ProcessArgumentBuilder.QuoteString(openvpnConfig.PKCS12FileName));
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(openvpnConfig.CAFileName))
                    {
                        writeFile.WriteLine("ca " + ProcessArgumentBuilder.QuoteString(openvpnConfig.CAFileName));
                    }

                    if (!string.IsNullOrEmpty(openvpnConfig.CertFileName))
                    {
                        writeFile.WriteLine("cert " + ProcessArgumentBuilder.QuoteString(openvpnConfig.CertFileName));
                    }

                    if (!string.IsNullOrEmpty(openvpnConfig.KeyFileName))
                    {
                        writeFile.WriteLine("key " + ProcessArgumentBuilder.QuoteString(openvpnConfig.KeyFileName));
                    }
                }

                // Unrecognized lines kept by Import are appended verbatim at the end, skipping
                // empty entries. A null list throws here, which leads to the catch and a null
                // return.
                if (openvpnConfig.AdditionalParameters.Count > 0)
                {
                    foreach (string line in openvpnConfig.AdditionalParameters)
                    {
                        if (!string.IsNullOrEmpty(line))
                            writeFile.WriteLine(line);
                    }
                }

                // The config file is closed before the companion files are written. Those files go
                // next to it under the sanitized names already used in the config lines.
                writeFile.Close();


                // A file is written only when both its name and its bytes are present. A name
                // without bytes leaves the config pointing at a file this method does not create.
                if (!string.IsNullOrEmpty(openvpnConfig.CAFileName))
                {
                    if (openvpnConfig.CAFileData != null)
                    {
                        File.WriteAllBytes(Path.Combine(path, openvpnConfig.CAFileName), openvpnConfig.CAFileData);
                    }
                }

                if (!string.IsNullOrEmpty(openvpnConfig.CertFileName))
                {
                    if (openvpnConfig.CertFileData != null)
                    {
                        File.WriteAllBytes(Path.Combine(path, openvpnConfig.CertFileName), openvpnConfig.CertFileData);
                    }
                }

                if (!string.IsNullOrEmpty(openvpnConfig.KeyFileName))
                {
                    if (openvpnConfig.KeyFileData != null)
                    {
                        File.WriteAllBytes(Path.Combine(path, openvpnConfig.KeyFileName), openvpnConfig.KeyFileData);
                    }
                }

                // The TLS key bytes are held in TLSKeyFile, while TLSKey holds their file name.
                if (!string.IsNullOrEmpty(openvpnConfig.TLSKey))
                {
                    if (openvpnConfig.TLSKeyFile != null)
                    {
                        File.WriteAllBytes(Path.Combine(path, openvpnConfig.TLSKey), openvpnConfig.TLSKeyFile);
                    }
                }

                if (!string.IsNullOrEmpty(openvpnConfig.PKCS12FileName))
                {
                    if (openvpnConfig.PKCS12FileData != null)
                    {
                        File.WriteAllBytes(Path.Combine(path, openvpnConfig.PKCS12FileName), openvpnConfig.PKCS12FileData);
                    }
                }

                // showResult marks an interactive export, so success is announced together with
                // the folder path.
                if (showResult)
                {
                    UIService.ShowMessage(string.Format(OpenVPNResources.ConfigExportedToX, path));
                }

                return openvpnConfig.ConfigFile;
            }
            catch (Exception e)
            {
                // The same flag picks the error text. An interactive export names the folder and
                // mentions permissions; a non-interactive one reports that temporary files for a
                // connection could not be created. In both cases the exception is logged and null
                // is returned.
                if (showResult)
                {
                    UIService.ShowErrorMessage(OpenVPNResources.CouldNotExportConfigurationMakeSureYouHavePermission + path, false);
                }
                else
                {
                    bool result = UIService.ShowErrorMessage(OpenVPNResources.CouldNotCreateTempFilesForConnection, false);
                }

                bool logResult = LogService.LogError(e);

                return null;
            }
        }

        /// <summary>
        /// Parses an OpenVPN client config into a new configuration and reads every referenced key
        /// or certificate file into memory. It returns null after showing an error when parsing
        /// throws or the first host has no address. The reader is opened before the try, so a
        /// missing or unreadable file throws to the caller instead of being reported here.
        /// </summary>
        public static OpenVPNConfiguration Import(string readFile)
        {
            OpenVPNConfiguration config = new OpenVPNConfiguration();
            // Both lists are created up front, so remote lines and unknown lines can be added
            // without null checks.
            config.HostConfigurations = new List<OpenVPNConnection>();
            config.AdditionalParameters = new List<string>();

            // Tabs and other control characters become spaces, so SplitOvpnLine, which splits only
            // on spaces, also separates tab-delimited tokens.
            Regex removeControls = new Regex(@"[\r\n\t\f\v]", RegexOptions.None);

            // firstHost is true while inside a host block, which allow-pull-fqdn opens and pull
            // closes. hostIndex is the number of pull lines seen so far, and it selects the
            // HostConfigurations entry that the block's options go to. Outside a block, per-host
            // directives such as proto, lport or nobind set the global fields instead.
            bool firstHost = false;
            int hostIndex = 0;

            // Only its DirectoryName is used, as the base folder for relative file references.
            FileInfo ovpnFileInfo = new FileInfo(readFile);

            StreamReader sr = File.OpenText(readFile);

            try
            {
                String line;

                while ((line = sr.ReadLine()) != null)
                {
                    line = removeControls.Replace(line, " ");  //Remove control chars
                    line = line.Trim();

                    if (!string.IsNullOrEmpty(line))
                    {
                        // Lines beginning with # or ; are comments and are dropped. A # that comes
                        // after a directive is not stripped; it becomes an extra token.
                        if (line.Substring(0, 1) == "#")
                        {
                            continue;
                        }
                        else if (line.Substring(0, 1) == ";")
                        {
                            continue;
                        }
                        else
                        {
                            string[] parameters = SplitOvpnLine(line);

                            // A missing argument puts parameters[1] or parameters[2] out of range,
                            // and a non-numeric one makes Convert.ToInt32 throw. Either error ends
                            // the import in the catch below.
                            string param = parameters[0];

                            switch (param)
                            {
                                // Opens a host block: an empty connection is added, and the
                                // block's following lines, including its remote, fill it in.
                                case ("allow-pull-fqdn"):
                                    firstHost = true;
                                    config.HostConfigurations.Add(new OpenVPNConnection());
                                    break;
                                // Any ns-cert-type line sets the flag whatever its argument, and
                                // Export writes it back as ns-cert-type server.
                                case ("ns-cert-type"):
                                    config.NSCertType = true;
                                    break;
                                case ("mute-replay-warnings"):
                                    config.MuteReplayWarnings = true;
                                    break;
                                case ("verb"):
                                    config.Verb = Convert.ToInt32(parameters[1]);
                                    break;
                                case ("explicit-exit-notify"):
                                    config.ExplicitExitNotify = true;
                                    break;
                                case ("auth-user-pass"):
                                    config.AuthUserPass = true;
                                    break;
                                case ("auth-retry"):
                                    if (!string.IsNullOrEmpty(parameters[1]))
                                    {
                                        config.AuthRetry = parameters[1];
                                    }
                                    break;
                                case ("float"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].AllowFloat = true;
                                    }
                                    else
                                    {
                                        config.AllowFloat = true;
                                    }
                                    break;
                                // A second character of ':' marks a drive-qualified path such as
                                // C:\vpn\client.p12, which is read as is. Any other name is
                                // resolved against the .ovpn file's folder, so client.p12 next to
                                // D:\vpn\a.ovpn is read from D:\vpn\client.p12. A one-character
                                // name makes Substring throw, which ends in the catch. The stored
                                // name keeps any folder part until Export strips it.
                                case ("pkcs12"):
                                    config.PKCS12FileName = parameters[1];

                                    if (parameters[1].Substring(1, 1) == ":")
                                    {
                                        config.PKCS12FileData = File.ReadAllBytes(parameters[1]);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(parameters[1]))
                                            config.PKCS12FileData = File.ReadAllBytes(Path.Combine(ovpnFileInfo.DirectoryName, parameters[1]));
                                    }

                                    // A pkcs12 line switches Export to the pkcs12 form, which
                                    // suppresses any ca, cert and key lines read from the same
                                    // file.
                                    config.UsePKCS12 = true;
                                    break;
                                case ("cipher"):
                                    config.Cipher = parameters[1];
                                    break;
                                case ("mute"):
                                    config.Mute = Convert.ToInt32(parameters[1]);
                                    break;
                                // Same rule as pkcs12: a drive-qualified path is read directly,
                                // otherwise the name is resolved against the config file's folder.
                                case ("key"):
                                    config.KeyFileName = parameters[1];
                                    if (parameters[1].Substring(1, 1) == ":")
                                    {
                                        config.KeyFileData = File.ReadAllBytes(parameters[1]);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(parameters[1]))
                                            config.KeyFileData = File.ReadAllBytes(Path.Combine(ovpnFileInfo.DirectoryName, parameters[1]));
                                    }
                                    break;
                                case ("tls-auth"):
                                    config.TLSKey = parameters[1];
                                    if (parameters[1].Substring(1, 1) == ":")
                                    {
                                        config.TLSKeyFile = File.ReadAllBytes(parameters[1]);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(parameters[1]))
                                            config.TLSKeyFile = File.ReadAllBytes(Path.Combine(ovpnFileInfo.DirectoryName, parameters[1]));
                                    }
                                    // Without a direction argument TLSType is set to 2, which
                                    // Export treats as no direction. For example, tls-auth ta.key
                                    // 1 stores 1, and tls-auth ta.key stores 2.
                                    config.TLSType = parameters.Length > 2 ? Convert.ToInt32(parameters[2]) : 2;
                                    break;
                                case ("ca"):
                                    config.CAFileName = parameters[1];
                                    if (parameters[1].Substring(1, 1) == ":")
                                    {
                                        config.CAFileData = File.ReadAllBytes(parameters[1]);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(parameters[1]))
                                            config.CAFileData = File.ReadAllBytes(Path.Combine(ovpnFileInfo.DirectoryName, parameters[1]));
                                    }
                                    break;
                                case ("cert"):
                                    config.CertFileName = parameters[1];
                                    if (parameters[1].Substring(1, 1) == ":")
                                    {
                                        config.CertFileData = File.ReadAllBytes(parameters[1]);
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(parameters[1]))
                                            config.CertFileData = File.ReadAllBytes(Path.Combine(ovpnFileInfo.DirectoryName, parameters[1]));
                                    }
                                    break;
                                case ("dev"):
                                    config.Device = parameters[1];
                                    break;
                                case ("dev-node"):
                                    config.DeviceNode = parameters[1];
                                    break;
                                case ("comp-lzo"):
                                    config.CompLZO = true;
                                    break;
                                case ("http-proxy-retry"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].HttpProxyRetry = true;
                                    }
                                    else
                                    {
                                        config.HttpProxyRetry = true;
                                    }

                                    break;
                                case ("proto"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].Proto = parameters[1];
                                    }
                                    else
                                    {
                                        config.Protocol = parameters[1];
                                    }
                                    break;
                                // The port defaults to 1194 when the line gives only a host:
                                // remote host yields 1194, and remote host 443 yields 443. Inside
                                // a block the address fills the entry that allow-pull-fqdn opened;
                                // outside one, each remote line appends a new connection.
                                case ("remote"):
                                    int port = 1194;
                                    if (parameters.Length > 2)
                                    {
                                        port = Convert.ToInt32(parameters[2]);
                                    }

                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].Host = parameters[1];
                                        config.HostConfigurations[hostIndex].Port = port;
                                    }
                                    else
                                    {
                                        config.HostConfigurations.Add(new OpenVPNConnection(parameters[1], port));
                                    }
                                    break;
                                case ("remote-random"):
                                    config.RemoteRandom = true;
                                    break;
                                case ("resolv-retry"):
                                    config.ResolveRetry = parameters[1];
                                    break;
                                case ("lport"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].LPort = Convert.ToInt32(parameters[1]);
                                    }
                                    else
                                    {
                                        config.LocalPort = Convert.ToInt32(parameters[1]);
                                    }
                                    break;
                                case ("http-proxy-timeout"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].HttpProxyTimeout = Convert.ToInt32(parameters[1]);
                                    }
                                    else
                                    {
                                        config.HttpProxyTimeout = Convert.ToInt32(parameters[1]);
                                    }
                                    break;
                                // The per-host proxy port is parsed to an int, while the global
                                // one is kept as the raw string.
                                case ("http-proxy"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].HttpProxyHost = parameters[1];
                                        config.HostConfigurations[hostIndex].HttpProxyHostPort = Convert.ToInt32(parameters[2]);
                                    }
                                    else
                                    {
                                        config.HttpProxy = parameters[1];
                                        config.HttpProxyPort = parameters[2];
                                    }
                                    break;
                                case ("socks-proxy-retry"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].SocksProxyRetry = true;
                                    }
                                    else
                                    {
                                        config.SocksProxyRetry = true;
                                    }
                                    break;
                                case ("socks-proxy"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].SocksProxyHost = parameters[1];
                                        config.HostConfigurations[hostIndex].SocksProxyHostPort = Convert.ToInt32(parameters[2]);
                                    }
                                    else
                                    {
                                        config.SocksProxy = parameters[1];
                                        config.SocksProxyPort = parameters[2];
                                    }
                                    break;
                                case ("nobind"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].NoBind = true;
                                    }
                                    else
                                    {
                                        config.NoBind = true;
                                    }
                                    break;
                                case ("persist-key"):
                                    config.PersistKey = true;
                                    break;
                                case ("persist-tun"):
                                    config.PersistTun = true;
                                    break;
                                // continue moves on to the next input line. Export writes client
                                // itself as its first line.
                                case ("client"):
                                    continue;
                                case ("connect-retry"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].ConnectRetry = Convert.ToInt32(parameters[1]);
                                    }
                                    else
                                    {
                                        config.ConnectRetry = Convert.ToInt32(parameters[1]);
                                    }
                                    break;
                                case ("connect-retry-max"):
                                    if (firstHost)
                                    {
                                        config.HostConfigurations[hostIndex].ConnectRetryMax = Convert.ToInt32(parameters[1]);
                                    }
                                    else
                                    {
                                        config.ConnectRetryMax = Convert.ToInt32(parameters[1]);
                                    }
                                    break;
                                // Closes the current host block and advances hostIndex, so the
                                // next block writes to the following entry.
                                case ("pull"):
                                    firstHost = false;
                                    hostIndex++;
                                    break;
                                // Unknown directives are kept verbatim for Export only when
                                // outside a host block; inside one they are dropped.
                                default:
                                    if (!firstHost)
                                    {
                                        config.AdditionalParameters.Add(line);
                                    }
                                    break;
                            }
                        }
                    }
                }

                // The config name is the first host's address, or the imported file's path when
                // there is no host entry. It is null only when the first entry has no Host, such
                // as a block opened by allow-pull-fqdn without a remote line, and that case is
                // reported as a failed import.
                if (config.HostConfigurations.Count > 0)
                {
                    config.Name = config.HostConfigurations[0].Host;
                }
                else
                {
                    config.Name = readFile;
                }

                if (config.Name == null)
                {
                    UIService.ShowErrorMessage(OpenVPNResources.ImportFailedVerifyThatAtLeastOneRemoteLineExistsInTheFileAndTryAgain, false);
                    sr.Close();
                    return null;
                }

                UIService.ShowMessage(OpenVPNResources.ImportSuccessful);
                sr.Close();

                return config;
            }
            catch (Exception e)
            {
                // The reader is closed between the two error dialogs. The first shows a generic
                // message and the second the full exception text.
                bool logResult = UIService.ShowErrorMessage(OpenVPNResources.ImportFailedPleaseReportThisErrorToUs, false);
                sr.Close();
                UIService.ShowErrorMessage(e.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Removes every character the platform rejects in file names, directory separators
        /// included, and turns null into an empty string so callers can test the result with
        /// IsNullOrEmpty. For example, keys/client.key becomes keysclient.key.
        /// </summary>
        public static string RemoveIllegalPathCharacters(string path)
        {
            if (path == null)
            {
                path = string.Empty;
            }

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                path = path.Replace(c.ToString(), string.Empty);
            }

            return path;
        }

        public static void SendCredentials(OpenVPNConfiguration configuration, OpenVPNCredentialsParameters parameters)
        {
        }

        /// <summary>
        /// Splits a directive line on spaces while keeping double-quoted text as one token, then
        /// removes the quotes. Spaces inside quotes are held as '?' during the split and restored
        /// afterwards. For example, ca "my ca.crt" becomes the tokens ca and my ca.crt. Consecutive
        /// spaces produce empty tokens.
        /// </summary>
        private static string[] SplitOvpnLine(string line)
        {
            bool inside = false;
            string chipotle = "";

            foreach (Char element in line)
            {
                // Each quote toggles the in-quote state, so an unclosed quote keeps the rest of
                // the line in one token.
                if (element == '"')
                    inside = !inside;
                if (inside && element == ' ')
                {
                    chipotle = chipotle + "?";
                }
                else
                {
                    chipotle = chipotle + element;
                }

            }
            String[] test = chipotle.Split(' ');
            for (int i = 0; i < test.Length; i++)
            {
                // Restores the held spaces and removes the quote characters from each token.
                test[i] = test[i].Replace('?', ' ').Replace("\"", "");
            }
            return test;
        }
    }
}
