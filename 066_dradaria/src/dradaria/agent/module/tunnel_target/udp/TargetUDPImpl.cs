using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using log4net;

using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common.encryption;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.udp;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_target.setup;
using tunnel_common.src.net.tunnel.ack;

namespace dradaria.agent.module.tunnel_target.udp
{
	/// <summary>
	/// The UDP tunnel of the target: exchanges encrypted, acknowledged packets with the client's end
	/// named in the UI's message (its public end point, else its private one). An OPEN from the client
	/// connects a session to the local application; what the application sends goes back as SEND
	/// packets; a CLOSE from either side ends the session.
	/// </summary>
	public class TargetUDPImpl : IImplCommon, ITunnel
	{
		private static TunnelLogger logger = new TunnelLogger(LogManager.GetLogger(typeof(TargetUDPImpl)));

		private readonly UDPSocket udpSocket;
		private readonly UDPCommonUtil udpCommonUtil;
		private readonly AckManager ackManager;
		private readonly TunnelProperties tunnelProperties;
		private readonly TunnelDataUtil tunnelDataUtil = new TunnelDataUtil();
		private readonly SessionManager sessionManager = SessionManager.Instance;
		private volatile bool started;
		private volatile bool stopped;
		private volatile bool stopping;
		private DateTime lastUpdated = DateTime.Now;

		public TargetUDPImpl(UDPSocket IN_udpSocket, UDPExchangeInfo IN_exchangeInfo, TunnelProperties IN_tunnelProperties)
		{
			udpSocket = IN_udpSocket;
			tunnelProperties = IN_tunnelProperties;
			string endPoint = string.IsNullOrEmpty(IN_exchangeInfo.PublicEndPoint) ? IN_exchangeInfo.PrivateEndPoint : IN_exchangeInfo.PublicEndPoint;
			int colon = endPoint.LastIndexOf(':');
			IPEndPoint peer = new IPEndPoint(IPAddress.Parse(endPoint.Substring(0, colon)), Int32.Parse(endPoint.Substring(colon + 1)));
			Encryption encryption = new Encryption(SupportClass.ToByteArray(IN_exchangeInfo.EncryptionKey), EcncryptionConstants.NUMBER_OF_BITS_FOR_ENC);
			udpCommonUtil = new UDPCommonUtil(udpSocket.DataSocket, peer, encryption.TunnelDataEncryptor, logger);
			ackManager = new AckManager(udpCommonUtil, logger);
		}

		/// <summary>Starts receiving the client's packets on a thread of its own.</summary>
		public void start()
		{
			started = true;
			logger.Info("UDP tunnel target started for " + tunnelProperties.TargetHost + ":" + tunnelProperties.TargetPort);
			Thread receiver = new Thread(receive);
			receiver.IsBackground = true;
			receiver.Name = "TargetUDPReceiver";
			receiver.Start();
		}

		private void receive()
		{
			while (!stopping)
			{
				TunnelData tunnelData;
				try
				{
					tunnelData = udpCommonUtil.receiveData(ackManager);
				}
				catch (Exception e)
				{
					if (!stopping)
					{
						logger.Error(" *** ERROR: UDP receive failed: " + e.Message);
					}
					break;
				}
				lastUpdated = DateTime.Now;
				try
				{
					process(tunnelData);
				}
				catch (Exception e)
				{
					logger.Error(" *** ERROR: Failed to process " + tunnelData.GetMethodNameToString() + " for " + tunnelData.CompleteSessionUUID + ": " + e.Message);
				}
			}
			stopped = true;
		}

		private void process(TunnelData tunnelData)
		{
			string sessionUUID = tunnelData.CompleteSessionUUID;
			if (tunnelData.Method == TunnelData.CLOSE_ALL_SESSIONS)
			{
				foreach (Session each in sessionManager.SessionList)
				{
					endLocalSession(each);
				}
				return;
			}
			if (tunnelData.Method != TunnelData.OPEN && tunnelData.Method != TunnelData.SEND && tunnelData.Method != TunnelData.CLOSE)
			{
				return;
			}
			Session session = sessionManager.getSession(sessionUUID);
			if (session == null)
			{
				if (tunnelData.Method == TunnelData.CLOSE)
				{
					return;
				}
				session = startSessionWithApplication(sessionUUID);
			}
			if (tunnelData.Method != TunnelData.OPEN)
			{
				session.putData(tunnelData);
				submitDataToApplication(session);
			}
		}

		/// <summary>
		/// Connects a new session to the application and starts reading it; a session the application
		/// refuses is closed again towards the client.
		/// </summary>
		private Session startSessionWithApplication(string sessionUUID)
		{
			Session session = new Session(sessionUUID);
			sessionManager.putSession(session);
			try
			{
				session.Socket = new TcpClient(tunnelProperties.TargetHost, tunnelProperties.TargetPort);
			}
			catch (Exception e)
			{
				logger.Error(" *** ERROR: Failed to connect to the application " + tunnelProperties.TargetHost + ":" + tunnelProperties.TargetPort + ": " + e.Message);
				endAllSession(session);
				return session;
			}
			logger.Info("Session " + sessionUUID + " connected to the application.");
			AckByteReceiver byteReceiver = new AckByteReceiver(session.Socket.GetStream(), ackManager.getSentPacketsMonitor().SentPackets, udpCommonUtil);
			byteReceiver.register1(new AckByteReceiverObserver(byteReceiver, session, this));
			udpCommonUtil.getThreadPool.forceCommand(byteReceiver);
			return session;
		}

		/// <summary>Writes the session's packets to the application in their order.</summary>
		private void submitDataToApplication(Session session)
		{
			lock (session)
			{
				while (!session.Closed && session.hasNextTunnelData())
				{
					TunnelData tunnelData = session.NextTunnelData;
					if (tunnelData.Method == TunnelData.CLOSE)
					{
						endLocalSession(session);
						return;
					}
					byte[] bytes = SupportClass.ToByteArray(tunnelData.Buffer);
					session.Socket.GetStream().Write(bytes, 0, bytes.Length);
					session.clearBusy();
				}
			}
		}

		private void send(TunnelData tunnelData)
		{
			ackManager.recordSentPacket(tunnelData);
			udpCommonUtil.sendDataEncrypted(tunnelData);
		}

		public void createResponse(sbyte[] buffer, int dataSize, Session session)
		{
			send(tunnelDataUtil.createSendTunnelData(buffer, dataSize, session));
		}

		/// <summary>Ends the session here and tells the client.</summary>
		public void endAllSession(Session session)
		{
			if (session.Closed)
			{
				return;
			}
			endLocalSession(session);
			send(tunnelDataUtil.createCloseTunnelData(session));
		}

		private void endLocalSession(Session session)
		{
			session.close();
			if (session.Socket != null)
			{
				session.Socket.Close();
			}
			sessionManager.removeSession(session);
			logger.Info("Session " + session.SessionUUID + " ended.");
		}

		public void stop()
		{
			if (stopping)
			{
				return;
			}
			foreach (Session session in sessionManager.SessionList)
			{
				if (session.Handler == null)
				{
					endAllSession(session);
				}
			}
			stopping = true;
			udpCommonUtil.getThreadPool.shutdown();
			udpSocket.close();
			if (!started)
			{
				stopped = true;
			}
		}

		public bool isStarted() { return started; }
		public bool isStopped() { return stopped; }

		public DateTime LastUpdated
		{
			get { return lastUpdated; }
		}
	}
}
