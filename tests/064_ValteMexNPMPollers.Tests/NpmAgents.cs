using System.IO;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Tests;
using Xunit;

namespace ValteMex.NPM.Pollers.Tests
{
    /// <summary>snmpd, and snmpsimd with the devices of records/: one community each (wlc, ap, firewall, switch).</summary>
    public sealed class NpmAgents : Agents
    {
        public NpmAgents() : base(Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "records"), "*.snmprec")
            .ToDictionary(f => Path.GetFileNameWithoutExtension(f), File.ReadAllText))
        {
        }
    }

    [CollectionDefinition("npm-agents")]
    public class NpmAgentsCollection : ICollectionFixture<NpmAgents>
    {
    }
}
