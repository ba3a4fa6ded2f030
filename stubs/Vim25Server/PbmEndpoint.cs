// Stand-in for the storage policy service (urn:pbm) of the management server. Its capability catalogue
// (vendors, categories, capabilities and their properties), the datastores (placement hubs) with their
// capability values and space, and the entities (VMs, disks) placed on them come from pbm.xml. Profiles,
// associations, default profiles and compliance results are kept from the calls that make them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using VimPbmApi;
using VimSpsApi;

namespace Vim25Server
{
    public class PbmEndpoint : SoapEndpoint
    {
        private const string ResourceType = "STORAGE";

        private class Hub
        {
            public PbmPlacementHub Ref;
            public long CapacityMB;
            public long FreeMB;
            public Dictionary<string, string> Values;
        }

        private class Entity
        {
            public PbmServerObjectRef Ref;
            public string Hub;
        }

        private readonly List<PbmCapabilityVendorNamespaceInfo> _vendors = new List<PbmCapabilityVendorNamespaceInfo>();
        private readonly List<PbmCapabilitySchema> _schemas = new List<PbmCapabilitySchema>();
        private readonly List<Hub> _hubs = new List<Hub>();
        private readonly List<Entity> _entities = new List<Entity>();
        private readonly List<PbmProfile> _profiles = new List<PbmProfile>();
        private readonly Dictionary<string, List<string>> _associations = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, PbmComplianceResult> _compliance = new Dictionary<string, PbmComplianceResult>();

        public PbmEndpoint(string file) : base("urn:pbm", typeof(PbmService))
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement vendor in doc.DocumentElement.SelectNodes("vendor"))
            {
                _vendors.Add(new PbmCapabilityVendorNamespaceInfo { vendorUuid = vendor.GetAttribute("uuid"), vendorName = vendor.GetAttribute("name") });
                _schemas.Add(new PbmCapabilitySchema
                {
                    vendorUuid = vendor.GetAttribute("uuid"),
                    lineOfService = vendor.GetAttribute("lineOfService"),
                    capabilityMetadataPerCategory = vendor.SelectNodes("category").Cast<XmlElement>().Select(c => new PbmCapabilityMetadataPerCategory
                    {
                        subCategory = c.GetAttribute("name"),
                        capabilityMetadata = c.SelectNodes("capability").Cast<XmlElement>().Select(m => new PbmCapabilityMetadata
                        {
                            id = m.GetAttribute("id"),
                            propertyMetadata = m.SelectNodes("property").Cast<XmlElement>().Select(p => new PbmCapabilityPropertyMetadata
                            {
                                id = p.GetAttribute("id"),
                                type = p.GetAttribute("type")
                            }).ToArray()
                        }).ToArray()
                    }).ToArray()
                });
            }
            foreach (XmlElement hub in doc.DocumentElement.SelectNodes("hub"))
            {
                _hubs.Add(new Hub
                {
                    Ref = new PbmPlacementHub { hubType = hub.GetAttribute("type"), hubId = hub.GetAttribute("id") },
                    CapacityMB = long.Parse(hub.GetAttribute("capacityMB")),
                    FreeMB = long.Parse(hub.GetAttribute("freeMB")),
                    Values = hub.SelectNodes("value").Cast<XmlElement>().ToDictionary(v => v.GetAttribute("property"), v => v.InnerText)
                });
            }
            foreach (XmlElement entity in doc.DocumentElement.SelectNodes("entity"))
            {
                _entities.Add(new Entity { Ref = new PbmServerObjectRef { objectType = entity.GetAttribute("type"), key = entity.GetAttribute("key") }, Hub = entity.GetAttribute("hub") });
            }
        }

        public override object Invoke(string name, XmlElement op)
        {
            switch (name)
            {
                case "PbmRetrieveServiceContent":
                    return new PbmServiceInstanceContent
                    {
                        profileManager = new ManagedObjectReference { type = "PbmProfileProfileManager", Value = "ProfileManager" },
                        complianceManager = new ManagedObjectReference { type = "PbmComplianceManager", Value = "complianceManager" },
                        placementSolver = new ManagedObjectReference { type = "PbmPlacementSolver", Value = "placementSolver" }
                    };
                case "PbmFetchResourceType":
                    return new[] { new PbmProfileResourceType { resourceType = ResourceType } };
                case "PbmFetchVendorInfo":
                    CheckResourceType(Arg<PbmProfileResourceType>(op, "resourceType"));
                    return new[] { new PbmCapabilityVendorResourceTypeInfo { vendorNamespaceInfo = _vendors.ToArray() } };
                case "PbmFetchCapabilityMetadata":
                    CheckResourceType(Arg<PbmProfileResourceType>(op, "resourceType"));
                    return Schemas(Text(op, "vendorUuid")).SelectMany(s => s.capabilityMetadataPerCategory).ToArray();
                case "PbmFetchCapabilitySchema":
                    string[] lines = Texts(op, "lineOfService");
                    return Schemas(Text(op, "vendorUuid")).Where(s => lines.Length == 0 || lines.Contains(s.lineOfService)).ToArray();
                case "PbmCreate":
                    return Create(Arg<PbmCapabilityProfileCreateSpec>(op, "createSpec"));
                case "PbmUpdate":
                    Update(Profile(Arg<PbmProfileId>(op, "profileId")), Arg<PbmCapabilityProfileUpdateSpec>(op, "updateSpec"));
                    return null;
                case "PbmDelete":
                    return Args<PbmProfileId>(op, "profileId").Select(Delete).ToArray();
                case "PbmQueryProfile":
                    CheckResourceType(Arg<PbmProfileResourceType>(op, "resourceType"));
                    string category = Text(op, "profileCategory");
                    return _profiles.Where(p => category == null || p.profileCategory == category).Select(p => p.profileId).ToArray();
                case "PbmRetrieveContent":
                    return Args<PbmProfileId>(op, "profileIds").Select(Profile).ToArray();
                case "PbmCheckCompliance":
                    PbmProfileId checkedProfile = Arg<PbmProfileId>(op, "profile");
                    return Args<PbmServerObjectRef>(op, "entities").Select(e => Check(Find(e), checkedProfile)).ToArray();
                case "PbmFetchComplianceResult":
                    PbmProfileId fetchedProfile = Arg<PbmProfileId>(op, "profile");
                    return Args<PbmServerObjectRef>(op, "entities").Select(e => Last(Find(e)))
                        .Where(r => r != null && (fetchedProfile == null || (r.profile != null && r.profile.uniqueId == fetchedProfile.uniqueId))).ToArray();
                case "PbmCheckRollupCompliance":
                    return Args<PbmServerObjectRef>(op, "entity").Select(e => Rollup(Find(e), true)).ToArray();
                case "PbmFetchRollupComplianceResult":
                    return Args<PbmServerObjectRef>(op, "entity").Select(e => Rollup(Find(e), false)).ToArray();
                case "PbmQueryMatchingHub":
                    PbmCapabilitySubProfile[] required = Profile(Arg<PbmProfileId>(op, "profile")).subProfiles;
                    return Hubs(op).Where(h => !Violations(required, h).Any()).Select(h => h.Ref).ToArray();
                case "PbmQueryMatchingHubWithSpec":
                    PbmCapabilityProfileCreateSpec spec = Arg<PbmCapabilityProfileCreateSpec>(op, "createSpec");
                    CheckCapabilities(spec.subProfiles);
                    return Hubs(op).Where(h => !Violations(spec.subProfiles, h).Any()).Select(h => h.Ref).ToArray();
                case "PbmCheckCompatibility":
                    return Compatibility(Hubs(op), Profile(Arg<PbmProfileId>(op, "profile")).subProfiles);
                case "PbmCheckCompatibilityWithSpec":
                    PbmCapabilityProfileCreateSpec profileSpec = Arg<PbmCapabilityProfileCreateSpec>(op, "profileSpec");
                    CheckCapabilities(profileSpec.subProfiles);
                    return Compatibility(Hubs(op), profileSpec.subProfiles);
                case "PbmQueryAssociatedProfiles":
                    return Args<PbmServerObjectRef>(op, "entities").Select(e => Known(e)
                        ? new PbmQueryProfileResult { @object = e, profileId = Associated(e) }
                        : new PbmQueryProfileResult { @object = e, fault = new LocalizedMethodFault { localizedMessage = "Unknown entity " + e.key } }).ToArray();
                case "PbmQueryAssociatedProfile":
                    return Associated(Find(Arg<PbmServerObjectRef>(op, "entity")).Ref);
                case "PbmReconfigureVmAssociations":
                    PbmProfileChangeAssociationOp[] changes = Args<PbmProfileChangeAssociationOp>(op, "ops");
                    List<KeyValuePair<string, List<string>>> associations = changes.Select(c => new KeyValuePair<string, List<string>>(
                        Find(c.entity).Ref.key, (c.profileId ?? new PbmProfileId[0]).Select(p => Profile(p).profileId.uniqueId).ToList())).ToList();
                    foreach (KeyValuePair<string, List<string>> association in associations)
                    {
                        _associations[association.Key] = association.Value;
                    }
                    return null;
                case "PbmQueryAssociatedEntity":
                    string profileId = Profile(Arg<PbmProfileId>(op, "profile")).profileId.uniqueId;
                    string entityType = Text(op, "entityType");
                    return _entities.Where(e => (entityType == null || e.Ref.objectType == entityType) && Associated(e.Ref).Any(p => p.uniqueId == profileId))
                        .Select(e => e.Ref).ToArray();
                case "PbmQueryDefaultRequirementProfile":
                    Hub hub = Find(Arg<PbmPlacementHub>(op, "hub"));
                    return _defaults.ContainsKey(hub.Ref.hubId) ? Profile(new PbmProfileId { uniqueId = _defaults[hub.Ref.hubId] }).profileId : null;
                case "PbmAssignDefaultRequirementProfile":
                    string assigned = Profile(Arg<PbmProfileId>(op, "profile")).profileId.uniqueId;
                    foreach (Hub datastore in Args<PbmPlacementHub>(op, "datastores").Select(Find).ToList())
                    {
                        _defaults[datastore.Ref.hubId] = assigned;
                    }
                    return null;
                case "PbmResetDefaultRequirementProfile":
                    string reset = Profile(Arg<PbmProfileId>(op, "profile")).profileId.uniqueId;
                    ResetDefaults(h => _defaults[h] == reset);
                    return null;
                case "PbmResetVSanDefaultProfile":
                    ResetDefaults(h => _hubs.Any(x => x.Ref.hubId == h && x.Ref.hubType == "vsan"));
                    return null;
                case "PbmFindApplicableDefaultProfile":
                    List<Hub> datastores = Args<PbmPlacementHub>(op, "datastores").Select(Find).ToList();
                    return _profiles.Where(p => datastores.All(h => !Violations(p.subProfiles, h).Any())).ToArray();
                case "PbmQueryDefaultRequirementProfiles":
                    return Args<PbmPlacementHub>(op, "datastores").Select(Find).Where(h => _defaults.ContainsKey(h.Ref.hubId)).GroupBy(h => _defaults[h.Ref.hubId])
                        .Select(g => new PbmDefaultProfileInfo { datastores = g.Select(h => h.Ref).ToArray(), defaultProfile = Profile(new PbmProfileId { uniqueId = g.Key }) }).ToArray();
                case "PbmQuerySpaceStatsForStorageContainer":
                    PbmServerObjectRef container = Arg<PbmServerObjectRef>(op, "datastore");
                    Hub space = Find(new PbmPlacementHub { hubId = container == null ? null : container.key });
                    PbmProfileId[] ids = Args<PbmProfileId>(op, "capabilityProfileId");
                    return (ids.Length == 0 ? _profiles : ids.Select(Profile)).Where(p => !Violations(p.subProfiles, space).Any())
                        .Select(p => new PbmDatastoreSpaceStatistics { profileId = p.profileId.uniqueId, physicalTotalInMB = space.CapacityMB, physicalFreeInMB = space.FreeMB, physicalUsedInMB = space.CapacityMB - space.FreeMB }).ToArray();
                default:
                    throw new ServiceFault("Method " + name + " is not served.", new NotSupported());
            }
        }

        private static void CheckResourceType(PbmProfileResourceType type)
        {
            if (type == null || type.resourceType != ResourceType)
            {
                throw Invalid("resourceType", type == null ? null : type.resourceType);
            }
        }

        private IEnumerable<PbmCapabilitySchema> Schemas(string vendorUuid)
        {
            if (vendorUuid != null && !_schemas.Any(s => s.vendorUuid == vendorUuid))
            {
                throw Invalid("vendorUuid", vendorUuid);
            }
            return _schemas.Where(s => vendorUuid == null || s.vendorUuid == vendorUuid);
        }

        private void CheckCapabilities(PbmCapabilitySubProfile[] subProfiles)
        {
            foreach (PbmCapabilityInstance capability in Capabilities(subProfiles))
            {
                PbmCapabilityMetadata metadata = _schemas.SelectMany(s => s.capabilityMetadataPerCategory).SelectMany(c => c.capabilityMetadata).FirstOrDefault(m => m.id == capability.id);
                if (metadata == null)
                {
                    throw Invalid("capability", capability.id);
                }
                foreach (PbmCapabilityPropertyInstance property in Properties(capability))
                {
                    if (!metadata.propertyMetadata.Any(p => p.id == property.id))
                    {
                        throw Invalid("propertyInstance", capability.id + "." + property.id);
                    }
                }
            }
        }

        private static IEnumerable<PbmCapabilityInstance> Capabilities(PbmCapabilitySubProfile[] subProfiles)
        {
            return (subProfiles ?? new PbmCapabilitySubProfile[0]).SelectMany(s => s.capability ?? new PbmCapabilityInstance[0]);
        }

        private static IEnumerable<PbmCapabilityPropertyInstance> Properties(PbmCapabilityInstance capability)
        {
            return (capability.constraint ?? new PbmCapabilityConstraintInstance[0]).SelectMany(c => c.propertyInstance ?? new PbmCapabilityPropertyInstance[0]);
        }

        private PbmProfileId Create(PbmCapabilityProfileCreateSpec spec)
        {
            if (spec == null || string.IsNullOrEmpty(spec.name))
            {
                throw Invalid("createSpec.name", null);
            }
            if (_profiles.Any(p => p.name == spec.name))
            {
                throw Exists(spec.name);
            }
            CheckResourceType(spec.resourceType);
            CheckCapabilities(spec.subProfiles);
            PbmProfile profile = new PbmProfile
            {
                profileId = new PbmProfileId { uniqueId = Guid.NewGuid().ToString() },
                name = spec.name,
                description = spec.description,
                profileCategory = spec.category ?? "REQUIREMENT",
                subProfiles = spec.subProfiles
            };
            _profiles.Add(profile);
            return profile.profileId;
        }

        private void Update(PbmProfile profile, PbmCapabilityProfileUpdateSpec spec)
        {
            if (spec.name != null && spec.name != profile.name && _profiles.Any(p => p.name == spec.name))
            {
                throw Exists(spec.name);
            }
            if (spec.subProfiles != null)
            {
                CheckCapabilities(spec.subProfiles);
                profile.subProfiles = spec.subProfiles;
            }
            profile.name = spec.name ?? profile.name;
            profile.description = spec.description ?? profile.description;
        }

        private PbmProfileOperationOutcome Delete(PbmProfileId id)
        {
            PbmProfile profile = _profiles.FirstOrDefault(p => id != null && p.profileId.uniqueId == id.uniqueId);
            if (profile == null)
            {
                return new PbmProfileOperationOutcome { profileId = id, fault = new LocalizedMethodFault { localizedMessage = "Profile " + (id == null ? "" : id.uniqueId) + " not found" } };
            }
            _profiles.Remove(profile);
            foreach (List<string> profiles in _associations.Values)
            {
                profiles.Remove(profile.profileId.uniqueId);
            }
            ResetDefaults(h => _defaults[h] == profile.profileId.uniqueId);
            return new PbmProfileOperationOutcome { profileId = profile.profileId };
        }

        private void ResetDefaults(Func<string, bool> which)
        {
            foreach (string hub in _defaults.Keys.Where(which).ToList())
            {
                _defaults.Remove(hub);
            }
        }

        private PbmProfile Profile(PbmProfileId id)
        {
            PbmProfile profile = _profiles.FirstOrDefault(p => id != null && p.profileId.uniqueId == id.uniqueId);
            if (profile == null)
            {
                throw Invalid("profileId", id == null ? null : id.uniqueId);
            }
            return profile;
        }

        private bool Known(PbmServerObjectRef entity)
        {
            return entity != null && _entities.Any(e => e.Ref.key == entity.key);
        }

        private Entity Find(PbmServerObjectRef entity)
        {
            if (!Known(entity))
            {
                throw Invalid("entity", entity == null ? null : entity.key);
            }
            return _entities.First(e => e.Ref.key == entity.key);
        }

        private Hub Find(PbmPlacementHub hub)
        {
            Hub found = _hubs.FirstOrDefault(h => hub != null && h.Ref.hubId == hub.hubId);
            if (found == null)
            {
                throw Invalid("hub", hub == null ? null : hub.hubId);
            }
            return found;
        }

        private IEnumerable<Hub> Hubs(XmlElement op)
        {
            PbmPlacementHub[] hubs = Args<PbmPlacementHub>(op, "hubsToSearch");
            return hubs.Length == 0 ? _hubs : hubs.Select(Find).ToList();
        }

        private PbmProfileId[] Associated(PbmServerObjectRef entity)
        {
            List<string> profiles;
            return _associations.TryGetValue(entity.key, out profiles) ? profiles.Select(p => new PbmProfileId { uniqueId = p }).ToArray() : new PbmProfileId[0];
        }

        private static IEnumerable<PbmCompliancePolicyStatus> Violations(PbmCapabilitySubProfile[] subProfiles, Hub hub)
        {
            foreach (PbmCapabilityInstance capability in Capabilities(subProfiles))
            {
                foreach (PbmCapabilityPropertyInstance property in Properties(capability))
                {
                    string value;
                    hub.Values.TryGetValue(property.id, out value);
                    if (!string.Equals(value, Text(property.value), StringComparison.OrdinalIgnoreCase))
                    {
                        yield return new PbmCompliancePolicyStatus { expectedValue = Instance(capability.id, property.id, property.value), currentValue = Instance(capability.id, property.id, value) };
                    }
                }
            }
        }

        private static string Text(object value)
        {
            return value is bool ? XmlConvert.ToString((bool)value) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static PbmCapabilityInstance Instance(string capability, string property, object value)
        {
            return new PbmCapabilityInstance
            {
                id = capability,
                constraint = new[] { new PbmCapabilityConstraintInstance { propertyInstance = new[] { new PbmCapabilityPropertyInstance { id = property, value = value } } } }
            };
        }

        private static PbmPlacementCompatibilityResult[] Compatibility(IEnumerable<Hub> hubs, PbmCapabilitySubProfile[] subProfiles)
        {
            return hubs.Select(h => new PbmPlacementCompatibilityResult
            {
                hub = h.Ref,
                error = Violations(subProfiles, h).Select(v => new LocalizedMethodFault
                {
                    localizedMessage = v.expectedValue.constraint[0].propertyInstance[0].id + " is " + (v.currentValue.constraint[0].propertyInstance[0].value ?? "not offered")
                        + ", " + Text(v.expectedValue.constraint[0].propertyInstance[0].value) + " required"
                }).ToArray()
            }).ToArray();
        }

        private PbmComplianceResult Check(Entity entity, PbmProfileId profileId)
        {
            PbmProfile profile = profileId != null ? Profile(profileId) : Associated(entity.Ref).Select(Profile).FirstOrDefault();
            PbmComplianceResult result = new PbmComplianceResult { entity = entity.Ref, complianceStatus = "notApplicable" };
            if (profile != null)
            {
                result.profile = profile.profileId;
                result.violatedPolicies = Violations(profile.subProfiles, _hubs.First(h => h.Ref.hubId == entity.Hub)).ToArray();
                result.complianceStatus = result.violatedPolicies.Length == 0 ? "compliant" : "nonCompliant";
            }
            _compliance[entity.Ref.key] = result;
            return result;
        }

        private PbmComplianceResult Last(Entity entity)
        {
            PbmComplianceResult result;
            return _compliance.TryGetValue(entity.Ref.key, out result) ? result : null;
        }

        private PbmRollupComplianceResult Rollup(Entity vm, bool check)
        {
            PbmComplianceResult[] results = _entities.Where(e => e == vm || e.Ref.key.StartsWith(vm.Ref.key + ":", StringComparison.Ordinal))
                .Select(e => check ? Check(e, null) : Last(e)).Where(r => r != null).ToArray();
            return new PbmRollupComplianceResult
            {
                entity = vm.Ref,
                overallComplianceStatus = results.Length == 0 ? "unknown"
                    : results.Any(r => r.complianceStatus == "nonCompliant") ? "nonCompliant"
                    : results.Any(r => r.complianceStatus == "compliant") ? "compliant" : "notApplicable",
                result = results
            };
        }
    }
}
