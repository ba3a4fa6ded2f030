using System;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_common.udp;
namespace dradaria.agent.module.tunnel_common.ack
{
	
	public class AckManager
	{
		private SentPacketsMonitor sentPacketsMonitor;
		private ReceivedPacketsMonitor receivedPacketsMonitor;
		
		private TunnelLogger logger;
		
		public AckManager(UDPCommonUtil IN_udpCommonUtil, TunnelLogger IN_logger)
		{
			if (IN_logger == null)
			{
				throw new System.ArgumentNullException("Argument can not be null Logger IN_logger");
			}
			if (IN_udpCommonUtil == null)
			{
				throw new System.ArgumentNullException("Argument can not be null UDPCommonUtil: IN_udpCommonUtil");
			}
			
			this.logger = IN_logger;
			
			this.sentPacketsMonitor = new SentPacketsMonitor(IN_udpCommonUtil, IN_logger);
			this.receivedPacketsMonitor = new ReceivedPacketsMonitor(IN_udpCommonUtil, IN_logger);
			
			IN_udpCommonUtil.getThreadPool.forceCommand(sentPacketsMonitor);
			IN_udpCommonUtil.getThreadPool.forceCommand(receivedPacketsMonitor);
		}
		
		public virtual SentPacketsMonitor getSentPacketsMonitor()
		{
			return sentPacketsMonitor;
		}
		
		public virtual void  recordReceivedPacket(TunnelData tunnelData)
		{
			try
			{
				if (tunnelData.Method == dradaria.agent.module.tunnel_common.session.TunnelDataUtil.TDATA_ACK)
				{
					this.sentPacketsMonitor.addAkcPacket(tunnelData);
				}
				else
				{
					this.receivedPacketsMonitor.addReceivedPacket(tunnelData);
				}
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed to record received packet. Error: " + e.Message);
			}
		}
		
		public virtual void  recordSentPacket(TunnelData tunnelData)
		{
			try
			{
				sentPacketsMonitor.addSentTunnelData(tunnelData);
			}
			catch (System.Exception e)
			{
				logger.Error(" *** ERROR: Failed to record sent packet. Error: " + e.Message);
			}
		}
	}
}
