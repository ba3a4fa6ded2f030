using System;
using log4net;
using log4net.Core;

namespace dradaria.agent.module.tunnel_common.util
{
	/// <summary>
	/// The tunnel classes' logger over log4net; LogLevel sets the level of its log4net logger.
	/// </summary>
	public class TunnelLogger
	{
		private readonly ILog log;

		public TunnelLogger(ILog IN_log)
		{
			if (IN_log == null)
			{
				throw new System.ArgumentNullException("Argument can not be null IN_log");
			}
			log = IN_log;
		}

		public bool IsDebugEnabled { get { return log.IsDebugEnabled; } }
		public bool IsInfoEnabled { get { return log.IsInfoEnabled; } }
		public bool IsWarnEnabled { get { return log.IsWarnEnabled; } }
		public bool IsErrorEnabled { get { return log.IsErrorEnabled; } }

		/// <summary>
		/// The level of this logger; null takes its parent's.
		/// </summary>
		public Level LogLevel
		{
			get { return ((log4net.Repository.Hierarchy.Logger) log.Logger).Level; }
			set { ((log4net.Repository.Hierarchy.Logger) log.Logger).Level = value; }
		}

		public void Debug(string message) { log.Debug(message); }
		public void Info(string message) { log.Info(message); }
		public void Warn(string message) { log.Warn(message); }
		public void Error(string message) { log.Error(message); }
		public void Error(string message, Exception e) { log.Error(message, e); }
	}
}
