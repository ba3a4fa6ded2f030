using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using dradaria.agent.module.tunnel_common;
using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common.encryption;
using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_target.https;
using dradaria.agent.module.tunnel_target.setup;
using dradaria.agent.module.tunnel_target.udp;
using TunnelServer;
using Xunit;

namespace dradaria.tunnel.Tests
{
    [Collection("remote control")]
    public class TunnelTests
    {
        [Fact]
        public void HttpsTunnelSetUpForTheUiCarriesBytesBothWays()
        {
            int httpPort = Loopback.FreePort(), clientPort = Loopback.FreePort();
            using (Loopback application = new Loopback())
            using (new HttpsRelay(httpPort, clientPort))
            {
                TunnelSetup setup = new TunnelSetup();
                TunnelProperties properties = new TunnelProperties { ServerURLSecure = "http://127.0.0.1:" + httpPort + "/tunnel/", TargetHost = "127.0.0.1", TargetPort = application.EchoPort };
                setup.processMessage("<TunnelSetup><ActiveTunnels SSH=\"false\" HTTPS=\"true\"/><HttpInfo ClientUUID=\"c1\" TargetUUID=\"t1\"/></TunnelSetup>", properties);
                try
                {
                    Assert.Equal("t1", properties.getTARGET_UUID());
                    Assert.True(TunnelManager.Instance.ConnectionsInProgress);
                    using (TcpClient technician = new TcpClient("127.0.0.1", clientPort))
                    {
                        Assert.Equal("ping through https", Loopback.RoundTrip(technician, "ping through https", 20000));
                        Assert.Equal("second block", Loopback.RoundTrip(technician, "second block", 20000));
                    }
                    Assert.True(setup.isHTTPStarted());
                }
                finally
                {
                    setup.stopHTTPunnel();
                }
                Assert.False(TunnelManager.Instance.ConnectionsInProgress);
            }
        }

        [Fact]
        public void UdpTunnelResendsThePacketThatWasLost()
        {
            int udpPort = Loopback.FreeUdpPort(), clientPort = Loopback.FreePort();
            string key = EcncryptionConstants.generateRandomKey();
            using (Loopback application = new Loopback())
            {
                TunnelSetup setup = new TunnelSetup();
                setup.startUDPSocket();
                int targetPort = ((IPEndPoint)setup.UdpSocket.DataSocket.Client.LocalEndPoint).Port;
                TargetUDPImpl target = new TargetUDPImpl(setup.UdpSocket, new UDPExchangeInfo("127.0.0.1:" + udpPort, "", key),
                    new TunnelProperties { TargetHost = "127.0.0.1", TargetPort = application.EchoPort });
                int resentBefore = Statistics.getNumberOfResentDataPackets();
                target.start();
                using (new UdpClientEnd(udpPort, clientPort, new IPEndPoint(IPAddress.Loopback, targetPort), key, 1))
                using (TcpClient technician = new TcpClient("127.0.0.1", clientPort))
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    Assert.Equal("ping through udp", Loopback.RoundTrip(technician, "ping through udp", 30000));
                    Assert.True(watch.ElapsedMilliseconds > 5000, "answer came before the resend: " + watch.ElapsedMilliseconds);
                    Assert.True(Statistics.getNumberOfResentDataPackets() > resentBefore);
                    Assert.Equal("after the loss", Loopback.RoundTrip(technician, "after the loss", 5000));
                }
                target.stop();
            }
        }
    }

    [CollectionDefinition("remote control", DisableParallelization = true)]
    public class RemoteControlCollection : ICollectionFixture<AgentFixture>
    {
    }
}
