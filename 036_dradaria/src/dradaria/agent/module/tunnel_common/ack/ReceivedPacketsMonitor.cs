using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_common.udp;
namespace dradaria.agent.module.tunnel_common.ack
{
	
	public class ReceivedPacketsMonitor : ICommand
	{
		private bool terminated;
		
		private UDPCommonUtil udpCommonUtil;
		
		private System.Collections.Queue receivedPackets;
		
		private TunnelLogger logger;
		
		private volatile int counterOfAddedNumbers;
		
		public ReceivedPacketsMonitor(UDPCommonUtil IN_udpCommonUtil, TunnelLogger IN_logger)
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
			receivedPackets = new System.Collections.Queue();
			receivedPackets = System.Collections.Queue.Synchronized(receivedPackets);
			logger = IN_logger;
		}
		
		public virtual void  addReceivedPacket(TunnelData tunnelData)
		{
			this.receivedPackets.Enqueue(tunnelData.getTunnelDataUUID);
			if (this.receivedPackets.Count >= AckConstants.MAX_NUMBER_OF_PACKETS_FOR_ACKING)
			{
				lock (this.receivedPackets)
				{
					System.Threading.Monitor.Pulse(this.receivedPackets);
				}
			}
		}
		
		public void  execute()
		{
			while (!terminated)
			{
				lock (this.receivedPackets)
				{
					System.Threading.Monitor.Wait(this.receivedPackets, TimeSpan.FromMilliseconds(AckConstants.WAIT_BEFORE_ACK_REPORT_SUBMIT));
				}
				
				createAckReports();
			}
		}
		
		private void  createAckReports()
		{
			try
			{
				counterOfAddedNumbers = 0;
				Report ackReport = new Report();
				
				while (receivedPackets.Count != 0)
				{
					string tunnelDataUUID = (string) receivedPackets.Dequeue();
					if (tunnelDataUUID != null)
					{
						ackReport.addRecord(tunnelDataUUID);
						counterOfAddedNumbers++;
						
						if (counterOfAddedNumbers == AckConstants.MAX_NUMBER_OF_PACKETS_FOR_ACKING)
						{
							submitAckReport(ackReport);
							ackReport = new Report();
							counterOfAddedNumbers = 0;
						}
						else if (receivedPackets.Count == 0)
						{
							submitAckReport(ackReport);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed to construct ACK report because: " + e.Message);
			}
		}
		
		private void  submitAckReport(Report ackReport)
		{
			try
			{
				string UUID = System.Guid.NewGuid() + ":" + System.Guid.NewGuid() + ":" + System.Guid.NewGuid();
				TunnelData ackTunnelData = TunnelDataUtil.createTunnelDataWithReport(ackReport, dradaria.agent.module.tunnel_common.session.TunnelDataUtil.TDATA_ACK, UUID);
				udpCommonUtil.sendAckEncrypted(ackTunnelData);
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed to submit ack report: " + e.Message);
			}
		}
		
		public virtual void  breakCommand()
		{
			terminated = true;
		}
	}
}
