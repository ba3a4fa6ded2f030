using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_common.udp;
namespace dradaria.agent.module.tunnel_common.ack
{
	
	public class SentPacketsMonitor : ICommand
	{
		virtual public System.Collections.ArrayList SentPackets
		{
			get
			{
				return sentPackets;
			}
			
		}
		private bool terminated;
		
		private UDPCommonUtil udpCommonUtil;
		
		private TunnelLogger logger;
		
		private System.Collections.Queue ackPacketsQueue;
		private System.Collections.ArrayList sentPackets;
		
		private int chanceIterations;
		private int resendCounter;
		private int successfulStreamOfPackets;
		
		public SentPacketsMonitor(UDPCommonUtil IN_udpCommonUtil, TunnelLogger IN_logger)
		{
			if (IN_udpCommonUtil == null)
			{
				throw new System.ArgumentNullException("Argument can not be null UDPCommonUtil IN_udpCommonUtil");
			}
			if (IN_logger == null)
			{
				throw new System.ArgumentNullException("Argument can not be null Logger IN_logger");
			}
			
			terminated = false;
			udpCommonUtil = IN_udpCommonUtil;
			logger = IN_logger;
			
			ackPacketsQueue = new System.Collections.Queue();
			ackPacketsQueue = System.Collections.Queue.Synchronized(ackPacketsQueue);
			sentPackets = new System.Collections.ArrayList();
			sentPackets = System.Collections.ArrayList.Synchronized(sentPackets);
			
			chanceIterations = 0;
			resendCounter = 0;
			successfulStreamOfPackets = 0;
		}
		
		public void  execute()
		{
			while (!terminated)
			{
				lock (this.ackPacketsQueue)
				{
					System.Threading.Monitor.Wait(this.ackPacketsQueue, TimeSpan.FromMilliseconds(AckConstants.ACK_WAIT_TIME));
				}
				processAckPackets();
			}
		}
		
		public virtual void  addSentTunnelData(TunnelData tunnelData)
		{
			sentPackets.Add(tunnelData);
		}
		
		public virtual void addAkcPacket(TunnelData ackPacket)
		{
			this.ackPacketsQueue.Enqueue(ackPacket);
			
			lock (this.ackPacketsQueue)
			{
				System.Threading.Monitor.Pulse(this.ackPacketsQueue);
			}
		}
		
		private void processAckPackets()
		{
			
			try
			{
				while (ackPacketsQueue.Count > 0)
				{
					
					TunnelData tunnelData = (TunnelData) ackPacketsQueue.Dequeue();
					Report report = Report.parseReport(tunnelData.Buffer);
					
					for (int i = 0; i < report.Records.Count; i++)
					{
						removeAckedPacketFromSentList((string) report.Records[i]);
					}
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" **** ERROR: Failed to process Ack Tunnel Data: " + e.Message);
			}
			
			try
			{
				if (sentPackets.Count == 0)
				{
					lock (this.sentPackets)
					{
						System.Threading.Monitor.PulseAll(this.sentPackets);
						chanceIterations = 0;
					}
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed tosignal reading thread to read more data for sending, data is being read from TCP socket: " + e.Message);
			}
			
			try
			{
				if (sentPackets.Count != 0)
				{
					if (chanceIterations < AckConstants.ITERATIONS_COUNTER)
					{
						chanceIterations++;
					}
					else
					{
						System.Collections.IEnumerator iterator = sentPackets.GetEnumerator();
						while (iterator.MoveNext())
						{
							udpCommonUtil.sendDataNotEncrypted((TunnelData) iterator.Current);
							resendCounter++;
							logger.Info("Re-sending not acked packet ID: " + ((TunnelData) iterator.Current).getTunnelDataUUID + " method: " + ((TunnelData) iterator.Current).Method + " resendCounter: " + resendCounter);
						}
						successfulStreamOfPackets = 0;
						chanceIterations = 0;
						udpCommonUtil.imcrementPacketsSentInterval();
					}
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed to re-send not acked packet: " + e.Message);
			}
		}
		
		private void  removeAckedPacketFromSentList(string tunnelDataUUID)
		{
			
			try
			{
				System.Collections.IEnumerator iterator = sentPackets.GetEnumerator();
				int counter = 0;
				bool remove = false;
				while (iterator.MoveNext())
				{
					TunnelData tunnelData = (TunnelData) iterator.Current;
					if (tunnelData.getTunnelDataUUID.Equals(tunnelDataUUID))
					{
						sentPackets.TrimToSize();
						remove = true;
						break;
					}
					counter++;
				}
				if (remove)
				{
					sentPackets.RemoveAt(counter);
					if (successfulStreamOfPackets < 25)
					{
						successfulStreamOfPackets++;
					}
					if (successfulStreamOfPackets == 25)
					{
						successfulStreamOfPackets = 0;
						udpCommonUtil.decrementPacketsSentInterval();
					}
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" ERROR: Failed to remove acked packet from sent list: " + e.Message);
			}
		}
		
		public virtual void  breakCommand()
		{
			terminated = true;
		}
	}
}
