using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The drive components' shared connection settings, on the Box engine: its proxy setting against the drive-service
    /// stand-in as a proxy that asks for an NTLM sign-in, and its firewall setting as a tunnel through which the engine
    /// talks TLS with the stand-in, whose certificate it trusts only when the SSLServerAuthentication event accepts it.
    /// </summary>
    public class DriveProxyTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public DriveProxyTests(DriveFixture fixture)
        {
            this.fixture = fixture;
            fixture.Server.RequireProxyLogin("proxyuser", "proxy-password");
        }

        private BoxApiClient Engine(string password)
        {
            BoxApiClient engine = new BoxApiClient(new DriveEvents(), new object());
            AuthCredentials proxy = fixture.Proxy();
            proxy.SetScheme(4);
            proxy.SetUserName("proxyuser");
            proxy.SetPassword(password);
            engine.SetProxySettings(proxy);
            fixture.SignIn(engine.GetOAuthConfig());
            engine.SetupOAuth();
            return engine;
        }

        [Fact]
        public void RequestPassesNtlmProxyOnlyWithItsPassword()
        {
            Assert.StartsWith("d:", Engine("proxy-password").CreateFolder("through-proxy", ""));
            Assert.Equal("proxyuser", fixture.Server.ProxyLogin);

            CryptoException error = Assert.Throws<CryptoException>(() => Engine("wrong-password").CreateFolder("refused", ""));
            Assert.Contains("407", error.Message);
        }
    
        private static BoxApiClient Tunnelled(DriveFixture service, DriveEvents events)
        {
            BoxApiClient engine = new BoxApiClient(events, new object());
            FirewallSettings2 tunnel = new FirewallSettings2();
            tunnel.SetFirewallType(1);
            tunnel.SetHost("127.0.0.1");
            tunnel.SetPort(service.Port);
            engine.SetFirewallSettings(tunnel);
            service.SignIn(engine.GetOAuthConfig());
            engine.SetupOAuth();
            return engine;
        }

        [Fact]
        public void TunnelledTlsNeedsTheServerCertificateAccepted()
        {
            using (DriveFixture service = new DriveFixture())
            {
                service.Server.Certificate = TestCertificate.Create("CN=Drive Stand-in", "CN=Drive Stand-in");
                DriveEvents events = new DriveEvents();
                Assert.StartsWith("d:", Tunnelled(service, events).CreateFolder("over-tls", ""));
                Assert.Contains("CN=Drive Stand-in", events.ServerCertificates[0]);

                DriveEvents refusing = new DriveEvents { AcceptServerCertificate = false };
                Assert.Throws<CryptoException>(() => Tunnelled(service, refusing).CreateFolder("refused", ""));
                Assert.NotEmpty(refusing.ServerCertificates);
            }
        }

        [Fact]
        public void BypassEntryAfterAWildcardLongerThanTheHostStillMatches()
        {
            const string bypass = "intranet-servers*;files.test";

            Assert.True(ProxyAuthenticator.MatchesBypassList(bypass, "files.test", 443, null));
            Assert.True(AuthCredentials.MatchesBypassList(bypass, "files.test", 443, null));
        }
    }
}
