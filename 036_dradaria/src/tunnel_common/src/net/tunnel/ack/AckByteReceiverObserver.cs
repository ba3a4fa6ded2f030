using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common;

namespace tunnel_common.src.net.tunnel.ack
{
	public sealed class AckByteReceiverObserver : IObserver
	{
		private AckByteReceiver byteReceiver;
		private Session session;
		private IImplCommon iImplCommon;
		
		public AckByteReceiverObserver(AckByteReceiver IN_receiver, Session IN_session, IImplCommon IN_iImplCommon)
		{
			
			if (IN_receiver == null)
			{
				throw new System.ArgumentNullException("Argument can not be null ByteReceiver");
			}
			if (IN_session == null)
			{
				throw new System.ArgumentNullException("Argument can not be null Session");
			}
			if (IN_iImplCommon == null)
			{
				throw new System.ArgumentNullException("Argument can not be null IClient");
			}
			iImplCommon = IN_iImplCommon;
			byteReceiver = IN_receiver;
			session = IN_session;
		}
		
		public void  update()
		{
			int state = byteReceiver.State;
			if (state == TunnelConstants.FAILED)
			{
				int dataSize = byteReceiver.DataSize;
				sbyte[] buffer = byteReceiver.Buffer;
				if (buffer != null)
				{
					
					iImplCommon.createResponse(buffer, dataSize, session);
				}
			}
			else if (state == TunnelConstants.SUCCESS)
			{
				if (!session.Closed)
				{
					iImplCommon.endAllSession(session);
				}
			}
		}
		
		public void  update(System.Object object_Renamed)
		{
			throw new System.Exception("Currently no operations are being supported for this method in this call:  in class: TargetUDPByteReceiver");
		}
	}
}
