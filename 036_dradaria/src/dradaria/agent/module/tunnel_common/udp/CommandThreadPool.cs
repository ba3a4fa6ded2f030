using System.Collections;
using System.Threading;
using dradaria.agent.module.tunnel_common.interfaces;

namespace dradaria.agent.module.tunnel_common.udp
{
	/// <summary>
	/// Runs the commands of one tunnel, each on its own background thread; shutdown breaks off those
	/// still running.
	/// </summary>
	public class CommandThreadPool
	{
		private readonly ArrayList commands = ArrayList.Synchronized(new ArrayList());

		/// <summary>Starts the command at once, whatever else runs.</summary>
		public virtual void forceCommand(ICommand command)
		{
			commands.Add(command);
			Thread thread = new Thread(() =>
			{
				try
				{
					command.execute();
				}
				finally
				{
					commands.Remove(command);
				}
			});
			thread.IsBackground = true;
			thread.Name = "TunnelCommand:" + command.GetType().Name;
			thread.Start();
		}

		public virtual void shutdown()
		{
			foreach (ICommand command in commands.ToArray())
			{
				try
				{
					command.breakCommand();
				}
				catch (System.Exception)
				{
				}
			}
		}
	}
}
