using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.interfaces;

namespace dradaria.agent.module.tunnel_common.util
{
	/// <summary>
	/// Reads an application's stream and tells its observers of each block read (State 0, Buffer and
	/// DataSize) and of the end of the stream (State 1).
	/// </summary>
	public sealed class ByteReceiver : ICommand, ISubject
	{
		private readonly System.IO.Stream inputStream;
		private readonly ISubject subject = new SubjectImpl();
		private sbyte[] buffer;
		private int dataSize;
		private int state;

		public ByteReceiver(System.IO.Stream IN_inputStream)
		{
			if (IN_inputStream == null)
			{
				throw new System.ArgumentNullException("Argument can not be null IN_inputStream");
			}
			inputStream = IN_inputStream;
		}

		public sbyte[] Buffer { get { return buffer; } }
		public int DataSize { get { return dataSize; } }
		public int State { get { return state; } }

		public void execute()
		{
			try
			{
				while (true)
				{
					sbyte[] read = new sbyte[TunnelConstants.BUFSIZE];
					int size = SupportClass.ReadInput(inputStream, read, 0, read.Length);
					if (size <= 0)
					{
						break;
					}
					buffer = read;
					dataSize = size;
					notify1();
				}
			}
			catch (System.Exception)
			{
			}
			state = 1;
			notify1();
		}

		public void breakCommand()
		{
			inputStream.Close();
		}

		public void notify1() { subject.notify1(); }
		public void register1(IObserver observer) { subject.register1(observer); }
		public void removeObserver1(IObserver observer) { subject.removeObserver1(observer); }
		public void removeObservers1() { subject.removeObservers1(); }
	}
}
