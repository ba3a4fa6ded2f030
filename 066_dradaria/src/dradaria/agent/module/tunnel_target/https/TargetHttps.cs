using System;
using System.Threading;
using log4net;

using dradaria.agent.module.tunnel_common;
using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.util;

namespace dradaria.agent.module.tunnel_target.https
{
	/// <summary>
	/// The HTTPS tunnel of the target: start polls the tunnel server with keep-alive packets until stop,
	/// and hands each reply to the routing of a handler that owns no application connection, which
	/// opens a handler per session the server announces.
	/// </summary>
	public class TargetHttps : ITargetHttps, ITunnel
	{
		/// <summary>Milliseconds between two polls of the server.</summary>
		public const int POLL_INTERVAL = 100;

		private static TunnelLogger logger = new TunnelLogger(LogManager.GetLogger(typeof(TargetHttps)));

		private readonly TunnelProperties tunnelProperties;
		private readonly HttpsHandler routingHandler;
		private volatile bool started;
		private volatile bool stopped;
		private volatile bool stopping;
		private DateTime lastUpdated = DateTime.Now;

		public TargetHttps(TunnelProperties IN_tunnelProperties)
		{
			if (IN_tunnelProperties == null)
			{
				throw new System.ArgumentNullException("Argument can not be null TunnelProperties");
			}
			tunnelProperties = IN_tunnelProperties;
			Session routingSession = new Session(TunnelData.GenerateCompleteSessionUUID(tunnelProperties.getTARGET_UUID(), tunnelProperties.getCLIENT_UUID()));
			routingHandler = new HttpsHandler(routingSession, SessionManager.Instance, tunnelProperties);
		}

		public void start()
		{
			started = true;
			logger.Info("HTTPS tunnel target polling " + tunnelProperties.ServerURLSecure + " for " + tunnelProperties.TargetHost + ":" + tunnelProperties.TargetPort);
			while (!stopping)
			{
				TargetDataSubmitter submitter = new TargetDataSubmitter(TunnelDataUtil.createKeepAliveTunnelData(), this);
				submitter.execute();
				if (submitter.State == 0 && !stopping)
				{
					lastUpdated = DateTime.Now;
					processResponse(submitter.HttpResponse);
				}
				Thread.Sleep(POLL_INTERVAL);
			}
			stopped = true;
		}

		/// <summary>
		/// Ends every session and the polling; the tunnel leaves the TunnelManager.
		/// </summary>
		public void stop()
		{
			if (stopping)
			{
				return;
			}
			stopping = true;
			logger.Info("Stopping HTTPS tunnel target.");
			foreach (Session session in SessionManager.Instance.SessionList)
			{
				if (session.Handler != null)
				{
					session.Handler.shutdown();
				}
			}
			routingHandler.shutdown();
			if (!started)
			{
				stopped = true;
			}
			TunnelManager.Instance.UnRegister(this);
		}

		public bool isStarted() { return started; }
		public bool isStopped() { return stopped; }

		public DateTime LastUpdated
		{
			get { return lastUpdated; }
		}

		public void processResponse(object response)
		{
			routingHandler.processResponse(response);
		}

		public void createResponse(sbyte[] buffer, int dataSize, Session session)
		{
			routingHandler.createResponse(buffer, dataSize, session);
		}

		public void endAllSession(Session session)
		{
			if (session.Handler != null)
			{
				session.Handler.shutdown();
			}
		}

		public TargetIdentification TargetIdentification { get { return routingHandler.TargetIdentification; } }
		public ClientIdentification ClientIdentification { get { return routingHandler.ClientIdentification; } }
		public TunnelProperties PropertiesLoader { get { return tunnelProperties; } }
		public TunnelLogger getLogger() { return logger; }

		public void startReceivingHTTPSPackets() { }
		public void setRegisteredWithServer(bool registrationWithServer) { }
		public void submitDataToApplication(Session session) { }
		public void startSessionWithApplication(Session session) { }
	}
}
