using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.udp;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common;
using System.Collections;

namespace tunnel_common.src.net.tunnel.ack
{
	
	public sealed class AckByteReceiver: ICommand, ISubject
	{
		public System.Collections.Queue Queue
		{
			get
			{
				return queue;
			}
			
		}
		public sbyte[] Buffer
		{
			get
			{
				return (sbyte[]) queue.Dequeue();
			}
			
		}
		public int DataSize
		{
			get
			{
				return dataSize;
			}
			
		}
		public int State
		{
			get
			{
				return state;
			}
			
		}
		private System.IO.Stream inputStream;
		private System.Collections.Queue queue;
		private int dataSize;
		private int state;
		private ISubject subject;
		private TunnelLogger logger;
		
		private System.Collections.ArrayList sentPacketsArrayList;
		private bool firstPacketWasSubmitted;
		
		private UDPCommonUtil udpCommonUtil;
		private Object objectTempObj = new Object();
		public AckByteReceiver(System.IO.Stream IN_inputStream, System.Collections.ArrayList IN_sentPacketsArrayList, UDPCommonUtil IN_udpCommonUtil)
		{
			if (IN_inputStream == null)
			{
				throw new System.ArgumentNullException("Argument can not be null IN_inputStream");
			}
			
			this.inputStream = IN_inputStream;
			state = TunnelConstants.FAILED;
			this.subject = new dradaria.agent.module.tunnel_common.util.SubjectImpl();
			queue = new System.Collections.Queue();
			queue = System.Collections.Queue.Synchronized(queue);
			sentPacketsArrayList = IN_sentPacketsArrayList;
			firstPacketWasSubmitted = false;
			this.udpCommonUtil = IN_udpCommonUtil;
		}
		
		public void  execute()
		{
			int packetCounter = 0;
			try
			{
				while (true)
				{
					
					if (udpCommonUtil.SentInterval > 0)
					{
						try
						{
							int sentInterval;
							lock (objectTempObj )
							{
								sentInterval = udpCommonUtil.SentInterval;
								System.Threading.Monitor.Wait(objectTempObj, TimeSpan.FromMilliseconds(sentInterval));
							}
						}
						catch (System.Exception e)
						{
							if (logger != null)
								logger.Error(" **** ERROR: AckByteReceiver: SpinWait interrupte. Error: " + e.Message);
						}
					}
					
					sbyte[] buffer = new sbyte[TunnelConstants.BUFSIZE];
					dataSize = SupportClass.ReadInput(inputStream, buffer, 0, buffer.Length);
					if (logger != null)
						logger.Info("ByteReceiver:Read data of size from app:" + dataSize);
					
					if (dataSize <= 0)
					{
						break;
					}
					else
						queue.Enqueue(buffer);
					
					notify1();
					
					if (packetCounter == AckConstants.MAX_NUMBER_OF_PACKETS_FOR_ACKING)
					{
						lock(this.sentPacketsArrayList)
						{
							System.Threading.Monitor.Wait(this.sentPacketsArrayList);
							packetCounter = 0;
						}
					}else{
						if(firstPacketWasSubmitted == false){
							firstPacketWasSubmitted = true;
						}	
					}
					
					packetCounter++;
				}
			}
			catch (System.Exception e)
			{
				if (logger != null)
					logger.Info("ByteReceiver: failure:" + e.Message);
			}
			
			state = TunnelConstants.SUCCESS;
			notify1();
		}
		
		public void  breakCommand()
		{
			try
			{
				inputStream.Close();
			}
			catch (System.IO.IOException)
			{
			}
		}
		
		public void  notify1()
		{
			subject.notify1();
		}
		
		public void  register1(IObserver observer)
		{
			if (observer == null)
			{
				throw new System.ArgumentNullException("Argument can not be null observer");
			}
			subject.register1(observer);
		}
		
		public void  removeObservers1()
		{
			subject.removeObservers1();
		}
		
		public void  removeObserver1(IObserver observer)
		{
			if (observer == null)
			{
				throw new System.ArgumentNullException("Argument can not be null observer");
			}
			subject.removeObserver1(observer);
		}
	}
}
