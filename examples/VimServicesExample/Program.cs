// Example caller of the storage profile (019), storage policy (018) and inventory tag (065) clients against the
// servers named by the PbmUrl, SpsUrl and DataserviceUrl settings (the stand-in in stubs/Vim25Server): logs in
// through the vim25 client (050) at Url and hands its session cookie to the three services. Arguments: [user] [password].
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using InventoryServiceApi;
using VimPbmApi;
using VimSpsApi;
using Vim = VimApi;

namespace VimServicesExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = ConfigurationManager.AppSettings["Url"];
            Vim.VimService vim = new Vim.VimService { Url = url, CookieContainer = new CookieContainer() };
            Vim.ServiceContent content = vim.RetrieveServiceContent(new Vim.ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            try
            {
                vim.Login(content.sessionManager, args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["UserName"], args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Password"], null);
            }
            catch (SoapException e)
            {
                Console.WriteLine("Login refused: " + e.Message);
                return 1;
            }
            string cookie = vim.CookieContainer.GetCookies(new Uri(url)).Cast<Cookie>().First().Value;

            try
            {
                StorageProfiles(new SpsService { Url = ConfigurationManager.AppSettings["SpsUrl"], vcSessionCookieValue = new VimSpsApi.vcSessionCookie { Value = cookie } });
                StoragePolicies(new PbmService { Url = ConfigurationManager.AppSettings["PbmUrl"], vcSessionCookieValue = new VimPbmApi.vcSessionCookie { Value = cookie } });
                Tags(new DataserviceService { Url = ConfigurationManager.AppSettings["DataserviceUrl"], CookieContainer = vim.CookieContainer });
            }
            catch (SoapException e)
            {
                Console.WriteLine("Refused: " + e.Message);
                return 1;
            }
            finally
            {
                vim.Logout(content.sessionManager);
            }
            return 0;
        }

        private static readonly ManagedObjectReference SpsManager = new ManagedObjectReference { type = "SpsServiceManager", Value = "SpsServiceManager" };

        private static void StorageProfiles(SpsService sps)
        {
            ManagedObjectReference gold = sps.CreateCustomLabelCapability(SpsManager, "gold", "fast and replicated");
            sps.AssociateDatastore(gold, new ManagedObjectReference { type = "Datastore", Value = "datastore-20" });
            DatastoreCustomLabelCapabilityInfo info = sps.QueryStorageLabelCapabilityInformation(gold);
            Console.WriteLine("Label " + info.label + " (" + info.capability.Value + ") on " + string.Join(", ", info.datastore.Select(d => d.Value))
                + "; datastore-20 carries " + sps.QueryDatastoreCapability(SpsManager, new ManagedObjectReference { type = "Datastore", Value = "datastore-20" }).Value);
            SpsStorageProfile profile = sps.CreateStorageProfile(SpsManager, new SpsStorageProfileLabelConfigSpec { name = "Gold", annotation = "gold datastores", customLabel = new[] { "gold" } });
            sps.UpdateStorageProfile(new ManagedObjectReference { type = profile.type, Value = profile.Value }, new SpsStorageProfileLabelConfigSpec { name = "Gold tier", annotation = "renamed", customLabel = new[] { "gold" } });
            foreach (StorageProfileConfigInfo config in sps.QueryProfileConfigInfo(SpsManager))
            {
                Console.WriteLine("Storage profile " + config.storageProfile.Value + " " + config.name + " (" + config.annotation + ") requires " + string.Join(", ", config.profile.policy.Select(p => p.policyOption.id)));
            }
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

        private static void StoragePolicies(PbmService pbm)
        {
            PbmServiceInstanceContent content = pbm.PbmRetrieveServiceContent(new ManagedObjectReference { type = "PbmServiceInstance", Value = "ServiceInstance" });
            PbmProfileResourceType storage = pbm.PbmFetchResourceType(content.profileManager)[0];
            foreach (PbmCapabilityVendorNamespaceInfo vendor in pbm.PbmFetchVendorInfo(content.profileManager, storage)[0].vendorNamespaceInfo)
            {
                Console.WriteLine("Vendor " + vendor.vendorName + ": " + string.Join(", ", pbm.PbmFetchCapabilityMetadata(content.profileManager, storage, vendor.vendorUuid)
                    .SelectMany(c => c.capabilityMetadata).Select(m => m.id + " (" + string.Join(", ", m.propertyMetadata.Select(p => p.id + " " + p.type)) + ")")));
            }

            PbmProfileId fast = pbm.PbmCreate(content.profileManager, new PbmCapabilityProfileCreateSpec { name = "Fast", description = "ssd", resourceType = storage, subProfiles = Require("ssd", false) });
            PbmProfileId safe = pbm.PbmCreate(content.profileManager, new PbmCapabilityProfileCreateSpec { name = "Safe", description = "ssd, replicated", resourceType = storage, subProfiles = Require("ssd", true) });
            pbm.PbmUpdate(content.profileManager, safe, new PbmCapabilityProfileUpdateSpec { description = "ssd and replicated" });
            foreach (PbmProfile profile in pbm.PbmRetrieveContent(content.profileManager, pbm.PbmQueryProfile(content.profileManager, storage, null)))
            {
                Console.WriteLine("Profile " + profile.name + " (" + profile.description + ") " + profile.profileId.uniqueId);
            }

            Console.WriteLine("Hubs for Safe: " + string.Join(", ", pbm.PbmQueryMatchingHub(content.placementSolver, null, safe).Select(h => h.hubId)));
            foreach (PbmPlacementCompatibilityResult result in pbm.PbmCheckCompatibility(content.placementSolver, null, safe))
            {
                Console.WriteLine("  " + result.hub.hubId + ": " + (result.error == null ? "compatible" : string.Join("; ", result.error.Select(e => e.localizedMessage))));
            }

            PbmServerObjectRef vm = new PbmServerObjectRef { objectType = "virtualMachine", key = "vm-100" };
            PbmServerObjectRef disk = new PbmServerObjectRef { objectType = "virtualDiskId", key = "vm-100:2000" };
            pbm.PbmReconfigureVmAssociations(content.profileManager, new[] { new PbmProfileChangeAssociationOp { entity = vm, profileId = new[] { fast } }, new PbmProfileChangeAssociationOp { entity = disk, profileId = new[] { safe } } });
            Console.WriteLine("vm-100 has " + string.Join(", ", pbm.PbmQueryAssociatedProfile(content.profileManager, vm).Select(p => p.uniqueId))
                + "; Safe is on " + string.Join(", ", pbm.PbmQueryAssociatedEntity(content.profileManager, safe, null).Select(e => e.key)));
            PbmRollupComplianceResult rollup = pbm.PbmCheckRollupCompliance(content.complianceManager, new[] { vm })[0];
            Console.WriteLine("Compliance of vm-100: " + rollup.overallComplianceStatus + " (" + string.Join(", ", rollup.result.Select(r => r.entity.key + " " + r.complianceStatus)) + ")");

            PbmPlacementHub vsan = new PbmPlacementHub { hubType = "vsan", hubId = "vsanDatastore-1" };
            Console.WriteLine("Default candidates for vsanDatastore-1: " + string.Join(", ", pbm.PbmFindApplicableDefaultProfile(content.profileManager, new[] { vsan }).Select(p => p.name)));
            pbm.PbmAssignDefaultRequirementProfile(content.profileManager, safe, new[] { vsan });
            Console.WriteLine("Default of vsanDatastore-1: " + pbm.PbmQueryDefaultRequirementProfile(content.profileManager, vsan).uniqueId);
            foreach (PbmDatastoreSpaceStatistics stats in pbm.PbmQuerySpaceStatsForStorageContainer(content.profileManager, new PbmServerObjectRef { objectType = "datastore", key = "datastore-20" }, null))
            {
                Console.WriteLine("datastore-20 for " + stats.profileId + ": " + stats.physicalFreeInMB + " of " + stats.physicalTotalInMB + " MB free");
            }
        }

        private static readonly ManagedObjectReference TagManager = new ManagedObjectReference { type = "InventoryServiceTagManager", Value = "TagManager" };

        private static void Tags(DataserviceService tags)
        {
            ManagedObjectReference env = tags.CreateInventoryServiceCategory(TagManager, new InventoryServiceCategoryInfo { name = "Environment" });
            ManagedObjectReference prod = tags.CreateInventoryServiceTag(TagManager, new InventoryServiceTagInfo { name = "prod", category = env });
            ManagedObjectReference test = tags.CreateInventoryServiceTag(TagManager, new InventoryServiceTagInfo { name = "test", category = env });
            tags.AttachInventoryServiceTagsToObject(TagManager, "vm-100", new[] { prod });
            try
            {
                tags.AttachInventoryServiceTagsToObject(TagManager, "vm-100", new[] { test });
            }
            catch (SoapException e)
            {
                Console.WriteLine("Second tag refused: " + e.Message);
            }
            tags.DetachInventoryServiceTagsFromObject(TagManager, "vm-100", new[] { prod });
            tags.DeleteInventoryServiceTag(test);
            Console.WriteLine("Categories: " + string.Join(", ", tags.EnumerateInventoryServiceCategories(TagManager).Select(c => c.Value))
                + "; tags: " + string.Join(", ", tags.EnumerateInventoryServiceTags(env).Select(t => t.Value)));
            tags.DeleteInventoryServiceCategory(env);
        }
    }
}
