using System.Configuration;
using log4net;
using log4net.Core;

namespace dradaria.agent.module.tunnel_common.util
{
	/// <summary>
	/// The tunnel loggers' level from the appSettings key TunnelLogLevel (DEBUG, INFO, WARN, ERROR ...);
	/// null when not set, so the loggers keep the level of the program's log4net configuration.
	/// </summary>
	public sealed class TunnelLoggerParameters
	{
		private static readonly TunnelLoggerParameters instance = new TunnelLoggerParameters();

		private TunnelLoggerParameters()
		{
			string name = ConfigurationManager.AppSettings["TunnelLogLevel"];
			if (!string.IsNullOrEmpty(name))
			{
				LogLevel = LogManager.GetRepository().LevelMap[name];
			}
		}

		public static TunnelLoggerParameters Instance
		{
			get { return instance; }
		}

		public Level LogLevel { get; private set; }
	}
}
