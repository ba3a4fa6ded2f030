using System.Collections;
using dradaria.agent.module.tunnel_common.interfaces;

namespace dradaria.agent.module.tunnel_common.util
{
	/// <summary>
	/// The observers of one subject; notify1 calls each one's update on the caller's thread.
	/// </summary>
	public class SubjectImpl : ISubject
	{
		private readonly ArrayList observers = ArrayList.Synchronized(new ArrayList());

		public void register1(IObserver observer)
		{
			observers.Add(observer);
		}

		public void removeObserver1(IObserver observer)
		{
			observers.Remove(observer);
		}

		public void removeObservers1()
		{
			observers.Clear();
		}

		public void notify1()
		{
			foreach (IObserver observer in observers.ToArray())
			{
				observer.update();
			}
		}
	}
}
