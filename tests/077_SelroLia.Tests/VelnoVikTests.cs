using Xunit;

namespace SelroLia.Tests
{
    /// <summary>
    /// The policy and device jobs of 026_VelnoVik, called through its COM interface by the example host.
    /// </summary>
    public class VelnoVikTests : MailServer
    {
        private string Host(string arguments)
        {
            return Start("VelnoVikExample.exe", arguments).Replace("\r", "");
        }

        [Fact]
        public void PolicyIsCreatedChangedAppliedAndRemoved()
        {
            string guid = Host("newpolicy Strict 8").Split('\n')[0];
            Assert.Equal("OK\n", Host("setpolicy Strict 10"));
            Assert.StartsWith("Strict " + guid + " default=False minpasswordlength=10 passwordenabled=True", Host("policy Strict"));
            Assert.Equal("OK\n", Host("apply bob Strict"));
            Assert.Contains("6d1c9e22-8a47-4b3f-b2e5-7f0a9c4d5e02 " + guid, Host("applied"));
            Assert.Contains("policy=Strict", Host("devices"));

            Assert.Equal("OK\n", Host("removepolicy Strict"));
            Assert.Equal("5e6f7a8b-9c0d-4e1f-a2b3-c4d5e6f7a8b9\nOK\n", Host("policies"));
        }

        [Fact]
        public void ExistingPolicyNameIsRefused()
        {
            Assert.Contains("ERROR InvalidArgument: The ActiveSync mailbox policy 'Default' already exists.", Host("newpolicy Default 4"));
        }

        [Fact]
        public void DevicesAreListedWipedAndRemoved()
        {
            Assert.Contains("  ANDC1A2B3C Phone MobileOS 14 lastsync=1797273600 wiperequest=0", Host("devices"));
            Assert.Equal("OK\n", Host("wipe ANDC1A2B3C"));
            Assert.DoesNotContain("wiperequest=0", Host("devices"));
            Assert.Equal("OK\n", Host("cancelwipe ANDC1A2B3C"));
            Assert.Contains("wiperequest=0", Host("devices"));

            Assert.Equal("OK\n", Host("removedevice ANDC1A2B3C"));
            Assert.DoesNotContain("ANDC1A2B3C", Host("devices"));
            Assert.Contains("ERROR ObjectNotFound", Host("wipe ANDC1A2B3C"));
        }

        [Fact]
        public void AllowedAndBlockedDevicesAndActiveSyncAreSetPerUser()
        {
            Assert.Equal("OK\n", Host("whitelist alice ANDC1A2B3C XYZ"));
            Assert.Equal("ANDC1A2B3C\nXYZ\nOK\n", Host("whitelist alice"));
            Assert.Equal("OK\n", Host("blacklist bob BAD1"));
            Assert.Equal("BAD1\nOK\n", Host("blacklist bob"));
            Assert.Equal("False\nOK\n", Host("enabled carol"));
            Assert.Equal("OK\n", Host("enable carol true"));
            Assert.Equal("True\nOK\n", Host("enabled carol"));
        }
    }
}
