// Stand-in for the registry hive and boot configuration classes of DiscUtils (packages DiscUtils.Registry and
// DiscUtils.BootConfig, not served here): the types their callers name, and a hive that refuses to open, so boot
// configuration stores are not read or changed here.
using System;
using System.Collections.Generic;
using System.IO;

namespace DiscUtils.Registry
{
    public sealed class RegistryHive : IDisposable
    {
        public RegistryHive(Stream hive)
        {
            throw new NotSupportedException("Registry hives are not read here");
        }

        public RegistryKey Root { get; private set; }

        public void Dispose()
        {
        }
    }

    public sealed class RegistryKey
    {
        private RegistryKey()
        {
        }

        public string[] GetSubKeyNames()
        {
            return new string[0];
        }
    }
}

namespace DiscUtils.BootConfig
{
    public enum ApplicationImageType
    {
        None = 0,
        Firmware = 1,
        WindowsBoot = 2,
        LegacyLoader = 3,
        Realmode = 4,
        WindowsBootApp = 5,
        WindowsBootApplication = 6,
    }

    public enum ElementFormat
    {
        None = 0,
        Device = 1,
        String = 2,
        Guid = 3,
        GuidList = 4,
        Integer = 5,
        Boolean = 6,
        IntegerList = 7,
    }

    public sealed class Store
    {
        public Store(Registry.RegistryKey root)
        {
            Objects = new List<BcdObject>();
        }

        public IEnumerable<BcdObject> Objects { get; }
    }

    public sealed class BcdObject
    {
        private BcdObject()
        {
        }

        public ApplicationImageType ApplicationImageType { get; }

        public IEnumerable<Element> Elements => new Element[0];
    }

    public sealed class Element
    {
        private Element()
        {
        }

        public ElementFormat Format { get; }

        public ElementValue Value { get; set; }
    }

    public sealed class ElementValue
    {
        private ElementValue()
        {
        }

        public Guid ParentObject { get; private set; }

        public static ElementValue ForDevice(Guid parentObject, PhysicalVolumeInfo volume)
        {
            return new ElementValue { ParentObject = parentObject };
        }
    }
}
