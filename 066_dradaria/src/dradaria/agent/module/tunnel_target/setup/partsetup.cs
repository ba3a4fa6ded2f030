using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_common;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Schema;
using dradaria.agent.module.tunnel_target.https;
using log4net;
using dradaria.agent.module.tunnel_common.udp;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_target.udp;

namespace dradaria.agent.module.tunnel_target.setup
{
    /// <summary>
    /// Contract behind XmlMessageUtil; the add methods build the outgoing message and parseMessage
    /// fills the read-only properties from an incoming one.
    /// </summary>
    public interface ITunnelXMLParser
    {
        string Message {get;}
        HttpInfo HttpInfo {get;}
        ActiveTunnels ActiveTunnelsOnTheUISide {get;}        
        UDPExchangeInfo UDPExchangeInfo {get;}

        void parseMessage(string message);
        void addActiveTunnelsStatus(bool SSHstatus, bool HTTPSstatus);
        void addUDPInfo(string publicEndPoint, string privateEndPoint, string encryptionKey);        
        void addHttpInfo(string clientUUID,string targetUUID);
    }
		
	
	/// <summary>
	/// Drives target-side tunnel setup: probes SSH, builds the capability message for the UI, and
	/// starts the HTTPS tunnel when both sides allow it.
	/// </summary>
	public class TunnelSetup
    {
        private static TunnelLogger logger = new TunnelLogger(LogManager.GetLogger(typeof(TunnelSetup)));

        private UDPSocket udpSocket;
        private SupportClass.UdpClientSupport datagramSocket;
        private dradaria.agent.module.tunnel_target.udp.TargetUDPImpl targetUDP;
        private TargetHttps targetHttps;
        private ActiveTunnels agentsActiveTunnels;
        /// <summary>
        /// Set before parsing, so a later processMessage call is ignored even if the first message
        /// failed to parse.
        /// </summary>
        internal bool messageReceived = false;
			
		/// <summary>
		/// Constructor
		/// </summary>		
		public TunnelSetup()
		{			
            logger.LogLevel = TunnelLoggerParameters.Instance.LogLevel;
            agentsActiveTunnels = new ActiveTunnels();
        }
			
		
		/// <summary>
		/// Failures are only logged; udpSocket may then exist without a data socket, and
		/// datagramSocket stays null.
		/// </summary>
		public virtual void startUDPSocket()
		{
			try
			{
				udpSocket = new UDPSocket();

                //find an available port
                int port = 10000;

				// Probes upward from 10000 with no upper bound; each probe opens and closes a TCP
				// listener and a UDP client on the port.
				while(!checkIfPortAvailable(port))
				{
                    port = port + 1;
				}
				// The port is released by the probe and bound again here, so another process can
				// take it in between and make this throw.
				datagramSocket = new SupportClass.UdpClientSupport(port);
				//increase the socket receive buffer 
				datagramSocket.Client.ReceiveBufferSize = 999999999;
				datagramSocket.Client.SendBufferSize = 999999999;
			    // Zero means receive calls block with no timeout.
			    datagramSocket.Client.ReceiveTimeout = 0;
				udpSocket.addUDPDataSocket(datagramSocket);
				logger.Info("Started UDP socket with local port " + port);
			}
			catch (System.Exception e)
			{
                logger.Error(" **** ERROR **** Failed to create UDP socket because ", e);
			}
		}
		
		/// <summary>
		/// stunAddresses is not read here. Returns null if building the message throws.
		/// </summary>
		public virtual XmlMessageUtil constructXMLMessageForUI(string stunAddresses, string IN_serverIP)
		{
			try
			{  
				// The Info calls below are gated on the warn level, so they are logged only when
				// warn is enabled.
				if(logger != null && logger.IsWarnEnabled)
				{
					logger.Info("Starting to construct XML message for UI.");
				}	
				
				XmlMessageUtil xmlMessage = new XmlMessageUtil(logger);
                LogManager.GetLogger("RemoteControlGlobalTrace").Info("Starting SSH test.");
				if(logger != null && logger.IsWarnEnabled)
				{
					logger.Info("Starting to check if server port accessible.");
				}	

                //set default value:
                bool sshAvailable = false;

                //2021-08-02 RMM SSH OUTPUT continually hangs! propose a logic to wait max 5 seconds           
                try
                {
                    // The probe runs on its own thread so a hanging connect cannot block setup
                    // past the timeout.
                    Thread th = new Thread(() =>
                    {
                        // Written from the worker thread; if the join times out, the caller reads
                        // whatever value is there at that moment, normally false.
                        sshAvailable = checkIfServerPortAccessible(IN_serverIP, 22 /*port*/);

                        LogManager.GetLogger("RemoteControlGlobalTrace").InfoFormat("SSH result:{0}.", sshAvailable);

                        if (logger != null && logger.IsWarnEnabled)
                        {
                            logger.Info("After SSH check:" + sshAvailable);
                        }
                    });
                   
                    // The probe starts before the timeout file is read, so the file read counts
                    // against the wait.
                    th.Start();

                    //Try to read realtime setting from file:
                    int timeout = 5;
                    try
                    {
                        // The config folder is a sibling of the application folder, e.g. the app
                        // in X\bin reads X\config.
                        System.IO.DirectoryInfo parentDir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent;
                        string parameterFilePath = Path.Combine(parentDir.FullName, "config", "SshDetectionTimeout_Seconds.cfg");
                        if (File.Exists(parameterFilePath))
                        {
                            if (logger != null && logger.IsWarnEnabled)
                            {
                                logger.Info("Reading:" + parameterFilePath);
                            }

                            string[] data = File.ReadAllLines(parameterFilePath);
                            // Only the first line counts, in whole seconds; a bad or empty file
                            // leaves the default of 5 because the exception is caught below.
                            timeout = int.Parse(data[0].Trim());
                            if (logger != null && logger.IsWarnEnabled)
                            {
                                logger.Info("SSH detection timeout:" + timeout.ToString());
                            }
                        }
                    }
                    catch (Exception e4)
                    {
                        if (logger != null && logger.IsWarnEnabled)
                        {
                            logger.Info("Error reading SshDetectionTimeout file:" + e4.Message);
                        }
                    }

                    //Check for timeout:
                    bool res = th.Join(timeout * 1000);
                    // On timeout sshAvailable stays at its value at that moment; setup carries on
                    // without waiting further.
                    if (!res)
                    {
                        if (logger != null && logger.IsWarnEnabled)
                        {
                            logger.Error("checkIfServerPortAccessible=>Timeout happened; waited:" + timeout);
                        }
                    }
                }
                catch (Exception e5)
                {
                    if (logger != null && logger.IsWarnEnabled)
                    {
                        logger.Error(string.Format("checkIfServerPortAccessible failed:{0}",e5.Message));
                    }
                }

                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Info("SSH available?" + sshAvailable);
                }

				if(logger != null && logger.IsWarnEnabled)
				{
					logger.Info("Finished checking if server port accessible.");
				}	

				// UDP is always reported as unavailable to this side.
				agentsActiveTunnels.setSSHavailability = sshAvailable;
				agentsActiveTunnels.setUDPavailability = false;
                //Read the config file
                string tunnelConfigFile = Path.Combine(new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "config", "tunnel_setup.cfg");

                // When present, this file overrides the probe result for both the message and this
                // side's own tunnel flags.
                if (File.Exists(tunnelConfigFile))
                {
                    logger.Info("Reading special tunnel config from:" + tunnelConfigFile);
                    //SSH, UPD, HTTPS
                    string[] data = File.ReadAllLines(tunnelConfigFile);
                    bool value;                    
                    // Line order is SSH, UDP, HTTPS; the UDP line is skipped. An unparsable line
                    // gives false, but a file with fewer than three lines throws and the method
                    // returns null.
                    bool.TryParse(data[0].Trim(), out value);
                    bool sshOnUiSide =value;

                    bool.TryParse(data[2].Trim(), out value);
                    bool httpsOnUiSide=value;

                    logger.Info("UI side SSH available: " + sshOnUiSide + " ,HTTPS available:" + httpsOnUiSide);
                
                
                    xmlMessage.addActiveTunnelsStatus(sshOnUiSide, httpsOnUiSide);
                
                    //Active tunnel status added programmaticaly
                    agentsActiveTunnels.setSSHavailability = sshOnUiSide;
                    agentsActiveTunnels.setUDPavailability = false;
                    agentsActiveTunnels.setHTTPSavailability = httpsOnUiSide;                
                }                
                else
                {
                    // Without the file, HTTPS is always offered, and this side's HTTPS flag is
                    // left at the value ActiveTunnels starts with.
                    xmlMessage.addActiveTunnelsStatus(sshAvailable, true);
                    logger.Info("SSH available: " + sshAvailable + " ,HTTPS available: TRUE");
                }
					
				if(logger != null && logger.IsWarnEnabled)
				{
					logger.Info("Finished constructing XML message for UI.");
				}	
									
				return xmlMessage;
			}
            catch (Exception t)
			{
				logger.Error("ERROR: Failed to construct XML message: " + t.Message + " " + t );  			
			}
			return null;
		}
		
		public virtual bool checkIfPortAvailable(int port)
		{
			
			
			// Only logs a bad port and carries on; the constructors below then throw and the
			// method returns false.
			if(port < 0 || port > 65536)
			{
				logger.Error(" *** ERROR: Invalid start port: " + port);
			}
			TcpListener tcpListener = null;
			SupportClass.UdpClientSupport udpConnection = null;
			try
			{
				// Binds the TCP listener to the first address of the host name only, not to all
				// interfaces.
				TcpListener tcpListenerTemp = new TcpListener(Dns.GetHostByName(Dns.GetHostName()).AddressList[0], port);
				tcpListenerTemp.Start();
				// Assigned only after Start succeeds, so finally stops only a listener that was
				// actually started.
				tcpListener = tcpListenerTemp;
				
				// The UDP port must be free as well, since the chosen port is later used for UDP.
				udpConnection = new SupportClass.UdpClientSupport(port);
				return true;
			}			
            catch (Exception)
			{
				//port is not available; continue with the loop
			}
			finally
			{
				// On success both probes are closed here as well, so a true result still leaves
				// the port unbound.
				if(udpConnection != null)
				{
					udpConnection.Close();
				}
				if(tcpListener != null)
				{
					try
					{
						tcpListener.Stop();
					}
					catch(System.IO.IOException)
					{}
				}
			}
			return false;
		}

        /// <summary>
        /// Check if remote port is reachable.
        /// </summary>
        /// <param name="ipAddress"> IP address of remote server</param>
        /// <param name="port">Port to test</param>
        /// <returns>true if port is accessible, false if port is not.</returns>
        public virtual bool checkIfServerPortAccessible(string ipAddress, int port)
        {
            // 65536 passes this check but is outside the valid port range, so TcpClient throws and
            // false is returned.
            if (port < 0 || port > 65536)
            {
                logger.Error(" *** ERROR: Invalid start port: " + port);
                return false;
            }
            TcpClient tcpClient = null;
            try
            {
                //create socket:
                tcpClient = new TcpClient(ipAddress,port);
                
                //if we can connect:
                if (tcpClient.Connected)
                {
                    logger.Info(" *** SSH Good ***");
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Info("checkIfServerPortAccessible: Socket error:" + e.Message);
            }
            finally
            {
                if (tcpClient != null)
                {
                    try
                    {
                        tcpClient.Close();
                    }
                    catch (Exception e1)
                    {
                        logger.Info("checkIfServerPortAccessible: Socket close error:" + e1.Message);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles only the first message per instance; HTTPS starts only if the UI side and this
        /// side both allow HTTPS and HttpInfo is present.
        /// </summary>
        public virtual void processMessage(string message, TunnelProperties tunnelProperties)
        {
            if (!messageReceived)
            {
                XmlMessageUtil xmlUtil = new XmlMessageUtil(logger);

                logger.Info("Entering processMessage method in TunnelSetup class.");

                messageReceived = true;
                //get NAT traversal info
                try
                {
                    // After a parse failure the properties below are expected to stay null, which
                    // skips the tunnel start.
                    xmlUtil.parseMessage(message);

                    logger.Info("Finished parsing XML message from UI.");

                }
                catch (Exception e)
                {
                    logger.Error(" **** ERROR: Failed to extract tunnel information from the XML message : " + e.Message + " Message: " + message);
                }

                ActiveTunnels ActiveTunnelsOnTheUISide = null;

                if (xmlUtil.ActiveTunnelsOnTheUISide != null)
                {
                    ActiveTunnelsOnTheUISide = xmlUtil.ActiveTunnelsOnTheUISide;
                }

                HttpInfo httpInfo = null;
                // Set HTTPS info
                if (xmlUtil.HttpInfo != null)
                {
                    httpInfo = xmlUtil.HttpInfo;
                    // The UUIDs must be set before TargetHttps is created from these properties.
                    tunnelProperties.setTARGET_UUID(httpInfo.TargetUUID);
                    tunnelProperties.setCLIENT_UUID(httpInfo.ClientUUID);
                }

                //Processes messages based on input, rather than embedded defaults
                if (ActiveTunnelsOnTheUISide != null && ActiveTunnelsOnTheUISide.isHTTPSAvailable && agentsActiveTunnels.isHTTPSAvailable && httpInfo != null)
                {
                    try
                    {
                        logger.Info("START HTTPS TUNNEL ");

                        targetHttps = new TargetHttps(tunnelProperties);

                        // start runs on its own thread, so the catch below does not see errors
                        // thrown inside start.
                        ThreadStart threadStart = new ThreadStart(() =>
                        {
                            targetHttps.start();                            
                        });
                        Thread th = new Thread(threadStart)
                        {
                            Name = "HttpsStartThread"
                        };
                        th.Start();

                        // Registered right after the thread starts, before start has necessarily
                        // finished.
                        TunnelManager.Instance.Register(targetHttps);

                        logger.Info("HTTPS TUNNEL STARTED");

                    }
                    catch (Exception e)
                    {
                        logger.Error("  **** ERROR: Failed to start HTTPS tunnel: " + e.Message + " " + e );
                    }
                }
                else
                {
                    // This branch also runs when the UI side refused HTTPS or sent no HttpInfo.
                    logger.Info("HTTPS tunnel is not available on the Agent side.");
                }
            }
        }
		
		public virtual UDPSocket UdpSocket
		{
			get
			{
				return udpSocket;
			}			
		}

        public TunnelLogger Logger
        {
            get
            {
                return logger;
            }
        }

        public virtual TargetHttps TargetHttps
		{
			get
			{
				return targetHttps;
			}			
		}

        public virtual dradaria.agent.module.tunnel_target.udp.TargetUDPImpl TargetUDP
		{
			get
			{
				return targetUDP;
			}			
		}		
		
		/// <summary>
		/// Returns null when building the message fails.
		/// </summary>
		public virtual string Message(string IN_stunAddresses, string IN_serverIP)
		{
			XmlMessageUtil xmlMessage = constructXMLMessageForUI(IN_stunAddresses, IN_serverIP);
			if(xmlMessage != null)
			{
				return xmlMessage.Message;
			}
			return null;
		}
		
		/// <summary>
		/// Setting the field to null makes a second stop call do nothing.
		/// </summary>
		public virtual void  stopUDPTunnel()
		{
			if(targetUDP != null)
			{
				targetUDP.stop();
				targetUDP = null;
			}			
		}
		
		public void  stopHTTPunnel()
		{			
			if(targetHttps != null)
			{
				targetHttps.stop();
				targetHttps = null;
			}			
		}

        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public bool isHTTPStarted()
        {
            return targetHttps != null && targetHttps.isStarted();
        }
        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public bool isHttpsStopped()
        {
            return targetHttps == null || targetHttps.isStopped();
        }
        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public DateTime lastUpdatedHttps()
        {
            return targetHttps != null ? targetHttps.LastUpdated : DateTime.MinValue;
        }
        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public bool isUDPStarted()
        {
            return targetUDP != null && targetUDP.isStarted();
        }
        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public bool isUDPStopped()
        {
            return targetUDP == null || targetUDP.isStopped();
        }
        /// <summary>
        /// Passthrough function to ITunnel
        /// </summary>
        /// <returns></returns>
        public DateTime lastUpdatedUDP()
        {            
            return targetUDP != null ? targetUDP.LastUpdated : DateTime.MinValue;
        }
    }

    //************************************************************************
    //XML Message Handler:

    /// <summary>
    /// Create and parse XML messages.
    /// Goal: Encapsulate all XML handling here. 
    /// </summary>
    public class XmlMessageUtil
    {
        private ITunnelXMLParser parser;
        
        /// <summary>
        /// C'tor. 
        /// </summary>
        /// <param name="IN_logger">TunnelLogger</param>
        public XmlMessageUtil(TunnelLogger IN_logger)
        {
            try
            {
                //If more versions of this Agent must be supported, then implement
                //another version of the parser class.
                parser = new XMLDocumentParser(IN_logger);
            }
            catch (Exception e)
            {
                            throw e;
            }
        }

        public virtual void addUDPInfo(System.String publicEndPoint, System.String privateEndPoint, System.String encryptionKey)
        {
            parser.addUDPInfo(publicEndPoint, privateEndPoint, encryptionKey);            
        }

        // For signaling active tunnel support availability
        public virtual void addActiveTunnelsStatus(System.Boolean SSHstatus, System.Boolean HTTPSstatus)
        {
            parser.addActiveTunnelsStatus(SSHstatus, HTTPSstatus);
        }

        public void addHttpInfo(string clientUUID, string targetUUID)
        {
            parser.addHttpInfo(clientUUID, targetUUID);
        }

        /// <summary>
        /// Parse an XML message.
        /// </summary>
        public virtual void parseMessage(System.String message)
        {
            parser.parseMessage(message);
        }

        public virtual System.String Message
        {
            get
            {
                return parser.Message;
            }
        }

        public virtual HttpInfo HttpInfo
        {
            get
            {
                return parser.HttpInfo;
            }
        }

        // For active tunnel status info from the UI
        public virtual ActiveTunnels ActiveTunnelsOnTheUISide
        {
            get
            {
                return parser.ActiveTunnelsOnTheUISide;
            }
        }

        public virtual UDPExchangeInfo UDPExchangeInfo
        {
            get
            {
                return parser.UDPExchangeInfo; 
                
            }
        }
	}
}
