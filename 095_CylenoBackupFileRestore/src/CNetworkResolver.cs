/*
 * Finds the production network a file-restore host should use, as an INetInfo. Hyper-V hosts go
 * through a proxy-appliance resolver whose options give a network name and VLAN id. Other hosts
 * open a SOAP connection and look up the default standard port group, falling back to an
 * undefined-network value when none is found.
 */
using CDBHost = Cyleno.Backup.Model.CDBHost;
using CHost = Cyleno.Backup.Core.Common.CHost;
using HvNetInfo = Cyleno.Backup.Model.HvNetInfo;
using INetInfo = Cyleno.Backup.Model.INetInfo;
using INetworkId = Cyleno.Backup.Model.INetworkId;
using ViNetInfo = Cyleno.Backup.Model.ViNetInfo;
using Cyleno.Backup.ViSoap;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.HyperV.VirtualLab;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
	public class CNetworkResolver
	{
		public static INetInfo Resolve(CHost host)
		{
			if (!host.IsHvHost())
			{
				return new ViNetInfo(Resolve4Vi(host.Info));
			}
			return Resolve4Hv(host.Info);
		}

		private static HvNetInfo Resolve4Hv(CDBHost hostInfo)
		{
			var resolver = new CHvProxyApplianceConnectionToProductionResolver(hostInfo);
			// Options is read only after Resolve has run on the same resolver.
			resolver.Resolve();
			return new HvNetInfo(resolver.Options.ProductionNetworkName, resolver.Options.ProductionNetworkVLanId);
		}

		private static INetworkId Resolve4Vi(CDBHost hostInfo)
		{
            // The connection targets the host returned by GetSoapConnHost, while the port group
            // lookup still passes the original host's reference.
            CDBHost info = CHost.GetSoapConnHost(hostInfo).Info;
            using (ISoapConnectionBase soapConnection = CClientSoapConnection.Create(info.Id))
            {
                PortGroupInfo pg = CNetworkFinder.FindDefaultStandardPortGroup(soapConnection, hostInfo.Reference);
                if (pg != null)
                {
                    return new CViNetworkInfo(pg.Name);
                }
            }
            return new CViUndefinedNetwork();
		}
	}
}
