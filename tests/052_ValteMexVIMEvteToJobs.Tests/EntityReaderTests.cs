using System.Linq;
using ValteMex.VIM.EvteTo.Jobs.EvteToService;
using Xunit;

namespace ValteMex.VIM.EvteTo.Jobs.Tests
{
    [Collection("vim")]
    public class EntityReaderTests
    {
        private readonly VimFixture vim;

        public EntityReaderTests(VimFixture vim)
        {
            this.vim = vim;
        }

        [Fact]
        public void HostsAndMachinesAreReadWithTheirAddresses()
        {
            var read = EvteToEntityReader.ReadEsxHostsAndVirtualMachines(vim.SdkUrl, 60000, VimFixture.User, VimFixture.Password);

            Assert.Equal(new[] { "host-10", "host-11" }, read.Item1.Select(h => h.ObjectID).OrderBy(id => id));
            Assert.Equal(4, read.Item2.Count);
            var esx02 = read.Item1.Single(h => h.ObjectID == "host-11");
            Assert.Equal(new[] { "10.0.0.12", "fd00::12" }, EvteToEntityReader.GetAddressesForEsxHost(esx02));
            Assert.Empty(EvteToEntityReader.GetConsoleAddressesForEsxHost(esx02));
            var web02 = read.Item2.Single(v => v.Name == "web02");
            Assert.Equal(new[] { "192.168.10.12", "fd00::102" }, EvteToEntityReader.GetAddressesForGuest(web02));
        }

        [Fact]
        public void ReadingWithAWrongPasswordGivesNothing()
        {
            Assert.Null(EvteToEntityReader.ReadEsxHosts(vim.SdkUrl, 60000, VimFixture.User, "wrong"));
        }
    }
}
