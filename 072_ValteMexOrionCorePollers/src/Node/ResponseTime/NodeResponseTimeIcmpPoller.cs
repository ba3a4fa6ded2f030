/*
 * Polls a node's up status and response time over ICMP. DoPoll validates the incoming settings
 * into PollerSettings, then hands the poller itself, as an INodeResponseTimePoller, to a servant
 * that returns the NodeStatusAndResponseTimeResult. Through that interface the servant can reach
 * the settings, target address, cancel flag, progress service and PollStatusAndResponseTime, which
 * calls Echo and builds the result. PollerSettings must be set before PollStatusAndResponseTime
 * runs, because it reads the polled-data setting; the progress service exists only after
 * Initialize.
 */
using System;
using System.Net;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.ICMP;


namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
	public class NodeResponseTimeIcmpPoller : IcmpPollerBase, INodeResponseTimePoller, IPollerInit
	{
		public static readonly string PollerType = "N.StatusAndResponseTime.ICMP.SendEcho";
		public static readonly string PollerTypeResponse = "N.ResponseTime.ICMP.Native";
		public static readonly string PollerTypeStatus = "N.Status.ICMP.Native";

		public static readonly string[] SubPollerTypes = {PollerTypeResponse, PollerTypeStatus};

		private readonly INodeResponseTimePollerServant _pollerServant;

		#region Constructors

		public NodeResponseTimeIcmpPoller() : this(new NodeResponseTimePollerServant())
		{
		}

		/// <summary>
		/// Lets another servant be supplied; null is rejected here so DoPoll never calls through a
		/// null servant.
		/// </summary>
		internal NodeResponseTimeIcmpPoller(INodeResponseTimePollerServant pollerServant)
		{
			if (pollerServant == null)
				throw new ArgumentNullException("pollerServant");
		    _pollerServant = pollerServant;
		}

		#endregion

		#region PollerBase

		// Polling the device
		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			PollerSettings = SettingsHelper.ValidatePollerSettings<NodeResponseTimePollerSettings>(pollerSettings);

			if (log.IsDebugEnabled)
			    log.DebugFormat("Job for {0} starting ...", Settings.TargetIP);

		    NodeStatusAndResponseTimeResult result = _pollerServant.Poll(this);

			if (log.IsDebugEnabled)
				log.DebugFormat("Job for {0} finished.", Settings.TargetIP);

			return result;
		}

		public override PollerDescription Description
		{
			get
			{
				return new PollerDescription
				{
					PollerType = PollerType,
					ProgressType = typeof (NodeResponseTimeProgress).Name,
					ResultType = typeof (NodeStatusAndResponseTimeResult).Name
				};
			}
		}


		/// <summary>
		/// Creates instance of <see cref="NodeStatusAndResponseTimeResult"/>.
		/// </summary>
		protected override PollerResultBase CreateResultInstance()
		{
			return new NodeStatusAndResponseTimeResult();
		}

		#endregion

		#region INodeResponseTimePoller Members

		public NodeResponseTimePollerSettings PollerSettings { get; private set; }

		public IPAddress TargetIP
		{
			get { return Settings.TargetIP; }
			// Writes through to Settings.TargetIP rather than keeping a separate value.
			set { Settings.TargetIP = value; }
		}

		bool INodeResponseTimePoller.CancelPending
		{
			get { return CancelPending; }
		}

		public IPollerProgressService PollerProgressService { get; private set; }

		/// <summary>
		/// An IcmpResponseException becomes -1, with its error number kept in NoResponseErrorCode;
		/// any other exception propagates. Error is cleared only when the echo succeeds. Returns
		/// false exactly when the value handed to BuildResult is -1.
		/// </summary>
		public bool PollStatusAndResponseTime(NodeStatusAndResponseTimeResult result)
		{
		    int pingStatistics;
			try
			{
				pingStatistics = (int)Echo();
				result.Error = null;
			}
			catch (Orion.Pollers.Framework.ICMP.IcmpResponseException ex)
			{
				pingStatistics = -1;
				result.NoResponseErrorCode = ex.ErrorNumber;
			}
			NodeStatusAndResponseTimeHelper.BuildResult(result, pingStatistics, PollerSettings.PolledData);
            return pingStatistics != -1; // lost packets
		}

		public void Initialize(IServiceProvider provider)
		{
			// Stores whatever the provider returns, cast to IPollerProgressService; until this
			// runs the property is null.
			PollerProgressService = (IPollerProgressService) provider.GetService(typeof(IPollerProgressService));
		}

		#endregion
	}
}
