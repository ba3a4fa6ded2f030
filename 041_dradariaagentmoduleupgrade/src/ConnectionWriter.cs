/*
 * Writes the current appliance and server connection settings as XML to a file two folders above
 * the bin folder, named by deployment type. The constructor opens an XmlTextWriter on that path.
 * Write traces each value, emits a Connection root with one child per setting plus a UTC update
 * time, then closes the writer and logs the file back. Each value is read again from the
 * ApplianceConfig and ServerConfig singletons every time it is used.
 */
using log4net;
using System.Xml;
using dradaria.agent.framework;
using System;
using dradaria.agent.framework.util;
using System.IO;

namespace dradaria.agent.module.upgrade
{
    internal class ConnectionWriter
    {
        public ConnectionWriter(AgentLog logger)
        {
            _logger = logger;
            // The writer opens here, so the target file is created or truncated as soon as the
            // object is built, before Write runs; because Write closes it, each instance can
            // produce the file only once.
            _writer = new XmlTextWriter(GetLocation(), null);
        }

        public void Write()
        {
            try
            {
                _logger.TraceFormat("ConnectionWriter.Writer: Write connection string to {0}",  GetLocation());
                // Log the required field values for debugging
                _logger.TraceFormat("ApplianceVersion [{0}]", GetApplianceVersion());
                _logger.TraceFormat("GetApplianceID [{0}]", GetApplianceID());
                _logger.TraceFormat("GetServerIP [{0}]", GetServerIP());
                _logger.TraceFormat("GetPort [{0}]", GetPort());
                _logger.TraceFormat("GetProtocol [{0}]",GetProtocol());
                _logger.TraceFormat("GetProxy [{0}]", GetProxy());
                // WriteStartDocument emits the XML declaration; the Connection root opened in
                // WriteConnection is never ended there and is closed by WriteEndDocument, which
                // ends every open element.
                _writer.WriteStartDocument();
                WriteConnection();
                _writer.WriteEndDocument();
                _writer.Flush();
                _writer.Close();

                // The file is read back after Close so the trace log shows exactly what landed on
                // disk.
                if (!File.Exists(GetLocation()))
                {
                    _logger.TraceFormat("ConnectionWriter.Writer: File  [{0}] NOT FOUND AFTER WRITE", GetLocation());
                }
                else
                {
                    _logger.TraceFormat("ConnectionWriter.Writer: wrote: [{0}]", File.ReadAllText(GetLocation()));
                }
            }
            catch (Exception)
            {
                _logger.TraceFormat("ConnectionWriter.Writer:Exception {0}", GetLocation());
                // On any failure the writer is closed so the file handle is released, and the bare
                // throw passes the original exception and stack to the caller.
                _writer.Close(); // Ensure writer is closed in case of an exception
                throw; // Re-throw the exception to handle it upstream
            }
            // Reached only when writing succeeded, since the catch block always rethrows.
            _logger.TraceFormat("ConnectionWriter.Writer:Finsihed Writing connection string {0}", GetLocation());
        }

        private void WriteConnection()
        {
            // Children are written in a fixed order: ApplianceVersion, ApplianceID, ServerIP,
            // Port, Protocol, Proxy, UpdateTime.
            _writer.WriteStartElement("Connection");
            _writer.WriteStartElement("ApplianceVersion", "");
            _writer.WriteString(GetApplianceVersion());
            _writer.WriteEndElement();
            _writer.WriteStartElement("ApplianceID", "");
            _writer.WriteString(GetApplianceID());
            _writer.WriteEndElement();
            _writer.WriteStartElement("ServerIP", "");
            _writer.WriteString(GetServerIP());
            _writer.WriteEndElement();
            _writer.WriteStartElement("Port", "");
            _writer.WriteString(GetPort());
            _writer.WriteEndElement();
            _writer.WriteStartElement("Protocol", "");
            _writer.WriteString(GetProtocol());
            _writer.WriteEndElement();
            _writer.WriteStartElement("Proxy", "");
            // When no proxy is configured the Proxy element is still written, just with no text,
            // so readers always find all seven children.
            if (IsProxy())
            {
                _writer.WriteString(GetProxy());
            }
            _writer.WriteEndElement();
            _writer.WriteStartElement("UpdateTime", "");
            // The "u" pattern gives a sortable UTC form, yyyy-MM-dd HH:mm:ssZ.
            _writer.WriteString(DateTime.UtcNow.ToString("u"));
            _writer.WriteEndElement();
        }
        
        private string GetLocation()
        {
            // Example: a bin folder at C:\X\A\bin gives parentDi C:\X\A, so the file goes to
            // C:\X\ConnectionString_Agent.xml.
            DirectoryInfo di = new DirectoryInfo(Utility.GetBinFolder());
            DirectoryInfo parentDi = di.Parent;
            if (ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.N_ABLE_AGENT)
            {
                return Path.Combine(parentDi.Parent.FullName, "ConnectionString_Agent.xml");
            }
            else
            {
                return Path.Combine(parentDi.Parent.FullName, "ConnectionString_Probe.xml");
            }
        }

        private string GetApplianceVersion()
        {
            return ApplianceConfig.Instance.ApplianceVersion;
        }

        private string GetApplianceID()
        {
            return ApplianceConfig.Instance.ApplianceID.ToString();
        }

        private string GetServerIP()
        {
            return ServerConfig.Instance.ServerIP;
        }

        private string GetPort()
        {
            return ServerConfig.Instance.Port.ToString();
        }

        private string GetProtocol()
        {
            return ServerConfig.Instance.Protocol;
        }

        /// <summary>
        /// Only null counts as no proxy; an empty string still takes the IsProxy branch and writes
        /// empty text.
        /// </summary>
        private bool IsProxy()
        {
            if(ServerConfig.Instance.Proxy != null)
            {
                return true;
            }
            return false;
        }
        
        private string GetProxy()
        {
            return ServerConfig.Instance.Proxy;
        }

        private AgentLog _logger;
        private XmlTextWriter _writer;
    }
}
