using System;

using TunnelConstants        = dradaria.agent.module.tunnel_common.http.TunnelConstants;

using IImplCommon            = dradaria.agent.module.tunnel_common.interfaces.IImplCommon;
using IObserver              = dradaria.agent.module.tunnel_common.interfaces.IObserver;
using ByteReceiver           = dradaria.agent.module.tunnel_common.util.ByteReceiver;

namespace dradaria.agent.module.tunnel_common.session
{

	/// <summary>
	/// Watches one ByteReceiver for one session and passes received data or a close on to the
	/// shared client/server object.
	/// </summary>
	public sealed class ByteReceiverObserver : IObserver
	{
		/*virtual*/public void  update()
		{
			// State 0 means data is ready and state 1 means the connection closed; any other state
			// is ignored.
			int state = byteReceiver.State;
			
			// data is ready
			if (state == 0)
			{
				int data_size = byteReceiver.DataSize;
				sbyte[] buffer = byteReceiver.Buffer;
				// A null buffer in the ready state is skipped, so no response is built for it.
				if (buffer != null)
				{
					/// added created session to response builder stack.
					iImplCommon.createResponse(buffer, data_size, session);
				}
			}
			// connection is closed
			else if (state == 1)
			{
				// Checked so endAllSession runs only for a session not yet marked closed.
				if (!session.Closed)
				{
					iImplCommon.endAllSession(session);
				}
			}
			
		}
		
		/*virtual*/public void  update(System.Object object_Renamed)
		{
			// Only the parameterless update is supported; this overload always throws.
			throw new System.Exception("Currently no operations are being supported for this method in this call: ");
		}
		
		/// <summary>  The ByteReceiver that this object is observing.
		/// </summary>
		private ByteReceiver byteReceiver;
		
		/// <summary>  The session that this object is observing.
		/// </summary>
		private Session session;
		
		/// <summary>
		/// the common object for client/server
		/// </summary>
		private IImplCommon iImplCommon;
		
		/// <summary>  Default constructor for ByteReceiverObserver.
		/// 
		/// </summary>
		/// <param name="IN_receiver">The ByteReceiver to watch.
		/// </param>
		/// <param name="IN_session">
		/// </param>
		/// <param name="IN_iImplCommon">
		/// </param>
		public ByteReceiverObserver(ByteReceiver IN_receiver, Session IN_session, IImplCommon IN_iImplCommon)
		{
			// All three arguments are required and are checked in order, so only the first null
			// one is reported.
			if (IN_receiver == null)
			{
				throw new System.ArgumentNullException("Argument can not be null ByteReceiver");
			}
			else if (IN_session == null)
			{
				throw new System.ArgumentNullException("Argument can not be null Session");
			}
			else if (IN_iImplCommon == null)
			{
				throw new System.ArgumentNullException("Argument can not be null IClient");
			}
			else
			{
				iImplCommon = IN_iImplCommon;
				byteReceiver = IN_receiver;
				this.session = IN_session;
			}
		}
	}
}
