// Stand-in for the storage profile service (urn:sps) of the management server: custom label capabilities,
// each associated with datastores of the vim25 inventory (a datastore carries one label at a time), and
// storage profiles that require labels. What the calls create stays for later calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using VimSpsApi;

namespace Vim25Server
{
    public class SpsEndpoint : SoapEndpoint
    {
        private class Profile
        {
            public SpsStorageProfile Ref;
            public SpsStorageProfileLabelConfigSpec Spec;
        }

        private readonly Func<string, bool> _datastoreExists;
        private readonly List<DatastoreCustomLabelCapabilityInfo> _capabilities = new List<DatastoreCustomLabelCapabilityInfo>();
        private readonly List<Profile> _profiles = new List<Profile>();
        private int _next = 1;

        public SpsEndpoint(Func<string, bool> datastoreExists) : base("urn:sps", typeof(SpsService))
        {
            _datastoreExists = datastoreExists;
        }

        public override object Invoke(string name, XmlElement op)
        {
            ManagedObjectReference _this = Arg<ManagedObjectReference>(op, "_this");
            switch (name)
            {
                case "CreateCustomLabelCapability":
                    string label = Text(op, "label");
                    if (string.IsNullOrEmpty(label))
                    {
                        throw Invalid("label", null);
                    }
                    if (_capabilities.Any(c => c.label == label))
                    {
                        throw Exists(label);
                    }
                    DatastoreCustomLabelCapabilityInfo info = new DatastoreCustomLabelCapabilityInfo
                    {
                        capability = new DatastoreCustomLabelCapability { type = "DatastoreCustomLabelCapability", Value = "capability-" + _next++ },
                        label = label,
                        description = Text(op, "description"),
                        datastore = new Datastore[0]
                    };
                    _capabilities.Add(info);
                    return new ManagedObjectReference { type = info.capability.type, Value = info.capability.Value };
                case "QueryLabelCapabilityInfo":
                    return _capabilities.ToArray();
                case "DestroyCapability":
                    DatastoreCustomLabelCapabilityInfo destroyed = Capability(_this);
                    if (_profiles.Any(p => (p.Spec.customLabel ?? new string[0]).Contains(destroyed.label)))
                    {
                        throw new ServiceFault("The label " + destroyed.label + " is required by a storage profile.", new InvalidArgument { invalidProperty = "_this" });
                    }
                    _capabilities.Remove(destroyed);
                    return null;
                case "QueryStorageLabelCapabilityInformation":
                    return Capability(_this);
                case "AssociateDatastore":
                    DatastoreCustomLabelCapabilityInfo capability = Capability(_this);
                    Datastore datastore = Datastore(Arg<ManagedObjectReference>(op, "datastore"));
                    foreach (DatastoreCustomLabelCapabilityInfo other in _capabilities)
                    {
                        other.datastore = other.datastore.Where(d => d.Value != datastore.Value).ToArray();
                    }
                    capability.datastore = capability.datastore.Concat(new[] { datastore }).ToArray();
                    return null;
                case "QueryDatastoreCapability":
                    Datastore queried = Datastore(Arg<ManagedObjectReference>(op, "datastore"));
                    return _capabilities.Where(c => c.datastore.Any(d => d.Value == queried.Value)).Select(c => c.capability).FirstOrDefault();
                case "QueryProfileConfigInfo":
                    return _profiles.Select(Config).ToArray();
                case "CreateStorageProfile":
                    SpsStorageProfileLabelConfigSpec spec = Spec(Arg<SpsStorageProfileLabelConfigSpecBase>(op, "createSpec"), null);
                    Profile created = new Profile { Ref = new SpsStorageProfile { type = "StorageProfile", Value = "storageProfile-" + _next++ }, Spec = spec };
                    _profiles.Add(created);
                    return created.Ref;
                case "UpdateStorageProfile":
                    Profile updated = Find(_this);
                    updated.Spec = Spec(Arg<SpsStorageProfileLabelConfigSpecBase>(op, "spec"), updated);
                    return null;
                case "DestroyStorageProfile":
                    _profiles.Remove(Find(_this));
                    return null;
                case "QueryProfile":
                    return _profiles.Select(p => p.Ref).ToArray();
                case "QueryStorageProfileConfig":
                    return Config(Find(_this));
                default:
                    throw new ServiceFault("Method " + name + " is not served.", new NotSupported());
            }
        }

        private DatastoreCustomLabelCapabilityInfo Capability(ManagedObjectReference capability)
        {
            DatastoreCustomLabelCapabilityInfo info = _capabilities.FirstOrDefault(c => capability != null && c.capability.Value == capability.Value);
            if (info == null)
            {
                throw NotFound(capability);
            }
            return info;
        }

        private Datastore Datastore(ManagedObjectReference datastore)
        {
            if (datastore == null || !_datastoreExists(datastore.Value))
            {
                throw NotFound(datastore);
            }
            return new Datastore { type = "Datastore", Value = datastore.Value };
        }

        private Profile Find(ManagedObjectReference profile)
        {
            Profile found = _profiles.FirstOrDefault(p => profile != null && p.Ref.Value == profile.Value);
            if (found == null)
            {
                throw NotFound(profile);
            }
            return found;
        }

        private SpsStorageProfileLabelConfigSpec Spec(SpsStorageProfileLabelConfigSpecBase specBase, Profile profile)
        {
            SpsStorageProfileLabelConfigSpec spec = specBase as SpsStorageProfileLabelConfigSpec;
            if (spec == null || string.IsNullOrEmpty(spec.name))
            {
                throw Invalid("spec.name", null);
            }
            if (_profiles.Any(p => p != profile && p.Spec.name == spec.name))
            {
                throw Exists(spec.name);
            }
            string unknown = (spec.customLabel ?? new string[0]).FirstOrDefault(l => !_capabilities.Any(c => c.label == l));
            if (unknown != null)
            {
                throw Invalid("spec.customLabel", unknown);
            }
            return spec;
        }

        private static StorageProfileConfigInfo Config(Profile profile)
        {
            return new StorageProfileConfigInfo
            {
                name = profile.Spec.name,
                annotation = profile.Spec.annotation,
                enabled = true,
                storageProfile = profile.Ref,
                profile = new StorageProfileConfigPolicyInfo
                {
                    enabled = true,
                    policy = (profile.Spec.customLabel ?? new string[0]).Select(l => new ProfilePolicy { id = "customLabel", policyOption = new PolicyOption { id = l } }).ToArray()
                }
            };
        }
    }
}
