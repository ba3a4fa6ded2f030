using System;
using System.Linq;
using System.Threading;
using System.Web.Services.Protocols;
using VimSpsApi;
using Xunit;

namespace VimPbmApi.Tests
{
    [Collection("management server")]
    public class PbmServiceTests
    {
        private static readonly PbmProfileResourceType Storage = new PbmProfileResourceType { resourceType = "STORAGE" };
        private readonly ManagementServer _server;
        private readonly PbmService _pbm;
        private readonly PbmServiceInstanceContent _content;

        public PbmServiceTests(ManagementServer server)
        {
            _server = server;
            _pbm = server.Pbm();
            _content = _pbm.PbmRetrieveServiceContent(new ManagedObjectReference { type = "PbmServiceInstance", Value = "ServiceInstance" });
        }

        private static PbmCapabilitySubProfile[] Require(string diskType, bool replicated)
        {
            return new[]
            {
                new PbmCapabilitySubProfile
                {
                    capability = new[]
                    {
                        new PbmCapabilityInstance { id = "diskType", constraint = new[] { new PbmCapabilityConstraintInstance { propertyInstance = new[] { new PbmCapabilityPropertyInstance { id = "diskType", value = diskType } } } } },
                        new PbmCapabilityInstance { id = "replication", constraint = new[] { new PbmCapabilityConstraintInstance { propertyInstance = new[] { new PbmCapabilityPropertyInstance { id = "replicated", value = replicated } } } } }
                    }
                }
            };
        }

        private PbmProfileId Create(string name, string diskType, bool replicated)
        {
            return _pbm.PbmCreate(_content.profileManager, new PbmCapabilityProfileCreateSpec { name = name, resourceType = Storage, subProfiles = Require(diskType, replicated) });
        }

        private static PbmServerObjectRef Entity(string type, string key)
        {
            return new PbmServerObjectRef { objectType = type, key = key };
        }

        [Fact]
        public void ServiceContentNamesTheManagersAndAStrangeSessionIsRefused()
        {
            Assert.Equal("PbmProfileProfileManager", _content.profileManager.type);
            Assert.NotNull(_content.complianceManager);
            Assert.NotNull(_content.placementSolver);

            SoapException e = Assert.Throws<SoapException>(() => _server.Pbm("not-a-session").PbmFetchResourceType(_content.profileManager));
            Assert.Contains("SecurityError", e.Detail.OuterXml);
        }

        [Fact]
        public void ProfilesAreCreatedUpdatedReadAndDeleted()
        {
            PbmProfileId id = Create("Profiles-gold", "ssd", false);
            _pbm.PbmUpdate(_content.profileManager, id, new PbmCapabilityProfileUpdateSpec { description = "updated" });
            Assert.Contains(_pbm.PbmQueryProfile(_content.profileManager, Storage, "REQUIREMENT"), p => p.uniqueId == id.uniqueId);
            PbmProfile profile = _pbm.PbmRetrieveContent(_content.profileManager, new[] { id }).Single();
            Assert.Equal("Profiles-gold", profile.name);
            Assert.Equal("updated", profile.description);
            Assert.Equal("ssd", profile.subProfiles[0].capability[0].constraint[0].propertyInstance[0].value);

            SoapException twice = Assert.Throws<SoapException>(() => Create("Profiles-gold", "hdd", false));
            Assert.Contains("AlreadyExists", twice.Detail.OuterXml);

            PbmProfileOperationOutcome[] outcomes = _pbm.PbmDelete(_content.profileManager, new[] { id, id });
            Assert.Equal(id.uniqueId, outcomes[0].profileId.uniqueId);
            Assert.Null(outcomes[0].fault);
            Assert.NotNull(outcomes[1].fault);
            Assert.DoesNotContain(_pbm.PbmQueryProfile(_content.profileManager, Storage, null) ?? new PbmProfileId[0], p => p.uniqueId == id.uniqueId);
        }

        [Fact]
        public void VersionOneReadSendsItsAction()
        {
            PbmProfileId id = Create("Profiles-v1", "ssd", false);
            Assert.Equal("Profiles-v1", _pbm.PbmRetrieveContent_1_0(_content.profileManager, new[] { id }).Single().name);
            Assert.Equal("PbmRetrieveContent \"urn:pbm/1.0\"", _server.Server.Actions.Last());
            _pbm.PbmRetrieveContent(_content.profileManager, new[] { id });
            Assert.Equal("PbmRetrieveContent \"urn:pbm/6.5\"", _server.Server.Actions.Last());
            _pbm.PbmDelete(_content.profileManager, new[] { id });
        }

        [Fact]
        public void ProfileWithACapabilityOutsideTheCatalogueIsRefused()
        {
            PbmCapabilitySubProfile[] rules = Require("ssd", true);
            rules[0].capability[0].id = "encryption";
            SoapException e = Assert.Throws<SoapException>(() => _pbm.PbmCreate(_content.profileManager, new PbmCapabilityProfileCreateSpec { name = "Profiles-bad", resourceType = Storage, subProfiles = rules }));
            Assert.Contains("encryption", e.Message);
        }

        [Fact]
        public void CapabilityCatalogueIsReadPerVendor()
        {
            Assert.Equal("STORAGE", _pbm.PbmFetchResourceType(_content.profileManager).Single().resourceType);
            PbmCapabilityVendorNamespaceInfo vendor = _pbm.PbmFetchVendorInfo(_content.profileManager, Storage).Single().vendorNamespaceInfo.Single();
            PbmCapabilityMetadataPerCategory[] categories = _pbm.PbmFetchCapabilityMetadata(_content.profileManager, Storage, vendor.vendorUuid);
            Assert.Equal(new[] { "performance", "protection" }, categories.Select(c => c.subCategory));
            Assert.Equal("xsd:boolean", categories[1].capabilityMetadata[0].propertyMetadata[0].type);
            Assert.Single(_pbm.PbmFetchCapabilitySchema(_content.profileManager, vendor.vendorUuid, new[] { "persistence" }));

            Assert.Throws<SoapException>(() => _pbm.PbmFetchCapabilityMetadata(_content.profileManager, Storage, "no-such-vendor"));
        }

        [Fact]
        public void ComplianceComparesTheProfileWithTheDatastoreAndRollsUpTheDisks()
        {
            PbmProfileId ssd = Create("Compliance-ssd", "ssd", false);
            PbmProfileId replicated = Create("Compliance-replicated", "ssd", true);
            PbmServerObjectRef vm = Entity("virtualMachine", "vm-100");
            PbmServerObjectRef disk = Entity("virtualDiskId", "vm-100:2000");
            _pbm.PbmReconfigureVmAssociations(_content.profileManager, new[]
            {
                new PbmProfileChangeAssociationOp { entity = vm, profileId = new[] { ssd } },
                new PbmProfileChangeAssociationOp { entity = disk, profileId = new[] { replicated } }
            });

            PbmComplianceResult result = _pbm.PbmCheckCompliance(_content.complianceManager, new[] { disk }, null).Single();
            Assert.Equal("nonCompliant", result.complianceStatus);
            Assert.Equal("replicated", result.violatedPolicies.Single().expectedValue.constraint[0].propertyInstance[0].id);
            Assert.Equal("false", result.violatedPolicies.Single().currentValue.constraint[0].propertyInstance[0].value);
            Assert.Equal("compliant", _pbm.PbmCheckCompliance(_content.complianceManager, new[] { vm }, ssd).Single().complianceStatus);
            Assert.Equal("nonCompliant", _pbm.PbmFetchComplianceResult(_content.complianceManager, new[] { disk }, null).Single().complianceStatus);

            PbmRollupComplianceResult rollup = _pbm.PbmCheckRollupCompliance(_content.complianceManager, new[] { vm }).Single();
            Assert.Equal("vm-100", rollup.entity.key);
            Assert.Equal("nonCompliant", rollup.overallComplianceStatus);
            Assert.Equal(2, rollup.result.Length);
            Assert.Equal("notApplicable", _pbm.PbmCheckCompliance(_content.complianceManager, new[] { Entity("virtualMachine", "vm-101") }, null).Single().complianceStatus);
        }

        [Fact]
        public void PlacementFindsTheHubsThatOfferTheProfile()
        {
            PbmProfileId profile = Create("Placement-hdd", "hdd", true);
            Assert.Equal(new[] { "datastore-21" }, _pbm.PbmQueryMatchingHub(_content.placementSolver, null, profile).Select(h => h.hubId));

            PbmPlacementCompatibilityResult[] results = _pbm.PbmCheckCompatibilityWithSpec(_content.placementSolver,
                new[] { new PbmPlacementHub { hubType = "Datastore", hubId = "datastore-20" }, new PbmPlacementHub { hubType = "Datastore", hubId = "datastore-21" } },
                new PbmCapabilityProfileCreateSpec { name = "spec", resourceType = Storage, subProfiles = Require("ssd", false) });
            Assert.Null(results[0].error);
            Assert.Equal("replicated is true, false required", results[1].error.Last().localizedMessage);
        }

        [Fact]
        public void AssociationsAreReplacedAndQueriedBothWays()
        {
            PbmProfileId first = Create("Associations-first", "ssd", false);
            PbmProfileId second = Create("Associations-second", "hdd", false);
            PbmServerObjectRef vm = Entity("virtualMachine", "vm-101");
            _pbm.PbmReconfigureVmAssociations(_content.profileManager, new[] { new PbmProfileChangeAssociationOp { entity = vm, profileId = new[] { first } } });
            _pbm.PbmReconfigureVmAssociations(_content.profileManager, new[] { new PbmProfileChangeAssociationOp { entity = vm, profileId = new[] { second } } });

            Assert.Equal(second.uniqueId, _pbm.PbmQueryAssociatedProfile(_content.profileManager, vm).Single().uniqueId);
            Assert.Equal("vm-101", _pbm.PbmQueryAssociatedEntity(_content.profileManager, second, "virtualMachine").Single().key);
            Assert.Empty(_pbm.PbmQueryAssociatedEntity(_content.profileManager, first, null));
            PbmQueryProfileResult[] results = _pbm.PbmQueryAssociatedProfiles(_content.profileManager, new[] { vm, Entity("virtualMachine", "vm-999") });
            Assert.Null(results[0].fault);
            Assert.Equal("vm-999", results[1].@object.key);
            Assert.NotNull(results[1].fault);

            Assert.Throws<SoapException>(() => _pbm.PbmReconfigureVmAssociations(_content.profileManager, new[] { new PbmProfileChangeAssociationOp { entity = vm, profileId = new[] { new PbmProfileId { uniqueId = "gone" } } } }));
            Assert.Equal(second.uniqueId, _pbm.PbmQueryAssociatedProfile(_content.profileManager, vm).Single().uniqueId);
        }

        [Fact]
        public void DefaultProfilesAreAssignedFoundAndReset()
        {
            PbmPlacementHub vsan = new PbmPlacementHub { hubType = "vsan", hubId = "vsanDatastore-1" };
            PbmPlacementHub hdd = new PbmPlacementHub { hubType = "Datastore", hubId = "datastore-21" };
            PbmProfileId profile = Create("Defaults-replicated", "ssd", true);
            Assert.Contains(_pbm.PbmFindApplicableDefaultProfile(_content.profileManager, new[] { vsan }), p => p.name == "Defaults-replicated");
            Assert.DoesNotContain(_pbm.PbmFindApplicableDefaultProfile(_content.profileManager, new[] { vsan, hdd }) ?? new PbmProfile[0], p => p.name == "Defaults-replicated");

            _pbm.PbmAssignDefaultRequirementProfile(_content.profileManager, profile, new[] { vsan, hdd });
            Assert.Equal(profile.uniqueId, _pbm.PbmQueryDefaultRequirementProfile(_content.profileManager, hdd).uniqueId);
            PbmDefaultProfileInfo defaults = _pbm.PbmQueryDefaultRequirementProfiles(_content.profileManager, new[] { vsan, hdd }).Single();
            Assert.Equal("Defaults-replicated", defaults.defaultProfile.name);
            Assert.Equal(2, defaults.datastores.Length);

            _pbm.PbmResetVSanDefaultProfile(_content.profileManager);
            Assert.Null(_pbm.PbmQueryDefaultRequirementProfile(_content.profileManager, vsan));
            _pbm.PbmResetDefaultRequirementProfile(_content.profileManager, profile);
            Assert.Null(_pbm.PbmQueryDefaultRequirementProfile(_content.profileManager, hdd));
        }

        [Fact]
        public void SpaceStatisticsListTheProfilesTheDatastoreOffers()
        {
            PbmProfileId ssd = Create("Space-ssd", "ssd", false);
            PbmProfileId hdd = Create("Space-hdd", "hdd", false);
            PbmDatastoreSpaceStatistics stats = _pbm.PbmQuerySpaceStatsForStorageContainer(_content.profileManager, Entity("datastore", "datastore-20"), new[] { ssd, hdd }).Single();
            Assert.Equal(ssd.uniqueId, stats.profileId);
            Assert.Equal(1048576 - 983040, stats.physicalUsedInMB);
        }

        [Fact]
        public void AsyncFormHandsTheResultToTheCompletedEvent()
        {
            PbmProfileId id = Create("Async-ssd", "ssd", false);
            PbmRetrieveContentCompletedEventArgs done = null;
            ManualResetEvent signal = new ManualResetEvent(false);
            _pbm.PbmRetrieveContentCompleted += (sender, e) => { done = e; signal.Set(); };
            _pbm.PbmRetrieveContentAsync(_content.profileManager, new[] { id });
            Assert.True(signal.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal("Async-ssd", done.Result.Single().name);
        }
    }
}
