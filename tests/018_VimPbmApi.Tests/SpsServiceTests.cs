using System.Linq;
using System.Web.Services.Protocols;
using VimSpsApi;
using Xunit;

namespace VimPbmApi.Tests
{
    [Collection("management server")]
    public class SpsServiceTests
    {
        private static readonly ManagedObjectReference Manager = new ManagedObjectReference { type = "SpsServiceManager", Value = "SpsServiceManager" };
        private readonly SpsService _sps;

        public SpsServiceTests(ManagementServer server)
        {
            _sps = server.Sps();
        }

        private static ManagedObjectReference Datastore(string id)
        {
            return new ManagedObjectReference { type = "Datastore", Value = id };
        }

        [Fact]
        public void LabelCapabilitiesAreCreatedQueriedAndDestroyed()
        {
            ManagedObjectReference label = _sps.CreateCustomLabelCapability(Manager, "Labels-silver", "second tier");
            Assert.Equal("second tier", _sps.QueryStorageLabelCapabilityInformation(label).description);
            Assert.Contains(_sps.QueryLabelCapabilityInfo(Manager), c => c.label == "Labels-silver");
            SoapException twice = Assert.Throws<SoapException>(() => _sps.CreateCustomLabelCapability(Manager, "Labels-silver", null));
            Assert.Contains("AlreadyExists", twice.Detail.OuterXml);

            _sps.DestroyCapability(label);
            SoapException gone = Assert.Throws<SoapException>(() => _sps.QueryStorageLabelCapabilityInformation(label));
            Assert.Contains("ManagedObjectNotFound", gone.Detail.OuterXml);
        }

        [Fact]
        public void DatastoreCarriesOneLabelAndMustBeInTheInventory()
        {
            ManagedObjectReference first = _sps.CreateCustomLabelCapability(Manager, "Association-a", null);
            ManagedObjectReference second = _sps.CreateCustomLabelCapability(Manager, "Association-b", null);
            _sps.AssociateDatastore(first, Datastore("datastore-20"));
            _sps.AssociateDatastore(second, Datastore("datastore-20"));

            Assert.Equal(second.Value, _sps.QueryDatastoreCapability(Manager, Datastore("datastore-20")).Value);
            Assert.Null(_sps.QueryStorageLabelCapabilityInformation(first).datastore);
            Assert.Throws<SoapException>(() => _sps.AssociateDatastore(first, Datastore("datastore-99")));
        }

        [Fact]
        public void StorageProfilesRequireExistingLabels()
        {
            _sps.CreateCustomLabelCapability(Manager, "Profiles-gold", null);
            SpsStorageProfile profile = _sps.CreateStorageProfile(Manager, new SpsStorageProfileLabelConfigSpec { name = "Profiles-Gold", annotation = "a", customLabel = new[] { "Profiles-gold" } });
            ManagedObjectReference profileRef = new ManagedObjectReference { type = profile.type, Value = profile.Value };
            _sps.UpdateStorageProfile(profileRef, new SpsStorageProfileLabelConfigSpec { name = "Profiles-Gold tier", annotation = "b", customLabel = new[] { "Profiles-gold" } });

            StorageProfileConfigInfo config = _sps.QueryStorageProfileConfig(profileRef);
            Assert.Equal("Profiles-Gold tier", config.name);
            Assert.Equal("Profiles-gold", config.profile.policy.Single().policyOption.id);
            Assert.Contains(_sps.QueryProfile(Manager), p => p.Value == profile.Value);
            Assert.Throws<SoapException>(() => _sps.DestroyCapability(_sps.QueryLabelCapabilityInfo(Manager).Where(c => c.label == "Profiles-gold")
                .Select(c => new ManagedObjectReference { type = c.capability.type, Value = c.capability.Value }).Single()));
            SoapException unknown = Assert.Throws<SoapException>(() => _sps.CreateStorageProfile(Manager, new SpsStorageProfileLabelConfigSpec { name = "Profiles-x", customLabel = new[] { "no-such-label" } }));
            Assert.Contains("no-such-label", unknown.Message);

            _sps.DestroyStorageProfile(profileRef);
            Assert.DoesNotContain(_sps.QueryProfileConfigInfo(Manager) ?? new StorageProfileConfigInfo[0], c => c.name == "Profiles-Gold tier");
        }
    }
}
