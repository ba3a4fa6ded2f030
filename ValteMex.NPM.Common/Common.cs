using System;
using System.Configuration;
using System.Runtime.Serialization;
using ValteMex.NPM.Common.Enums;

namespace ValteMex.NPM.Common
{
    /// <summary>Settings of the module from appSettings; the default when a key is missing or does not parse.</summary>
    public static class ConfigSettingHelper
    {
        public static bool GetBool(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }
    }

    /// <summary>Interfaces of the firewall family whose vendor interface table has no type column.</summary>
    public static class InterfaceHelper
    {
        /// <summary>ifType given to those interfaces: other(1).</summary>
        public const int NetScreenIfType = 1;

        /// <summary>The vendor status on the IF-MIB ifOperStatus scale; ready (linked, not in use) is dormant.</summary>
        public static IfOperStatus NetscreenStatusToIfOperStatus(NsIfStatus status)
        {
            switch (status)
            {
                case NsIfStatus.Up:
                    return IfOperStatus.Up;
                case NsIfStatus.Down:
                case NsIfStatus.Inactive:
                    return IfOperStatus.Down;
                case NsIfStatus.Ready:
                    return IfOperStatus.Dormant;
                default:
                    return IfOperStatus.Unknown;
            }
        }
    }

    /// <summary>An energy-managed entity of a device (the device itself or one of its ports).</summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class EWEntity
    {
        [DataMember] public long Index { get; set; }
        [DataMember] public int InterfaceIndex { get; set; }
        [DataMember] public int InterfaceID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string FullName { get; set; }
        [DataMember] public string Keywords { get; set; }
        [DataMember] public string Role { get; set; }
        [DataMember] public uint NeighborIndex { get; set; }
        [DataMember] public string EWParentID { get; set; }
        [DataMember] public int EnergyLevel { get; set; }
        [DataMember] public uint EnergyUsage { get; set; }
        /// <summary>Multiplier of EnergyUsage and MaxPowerDraw (10 to the power of the device's unit exponent).</summary>
        [DataMember] public double EnergyUnits { get; set; }
        [DataMember] public uint MaxPowerDraw { get; set; }
        [DataMember] public int Importance { get; set; }
        [DataMember] public string ImportanceParentID { get; set; }
        [DataMember] public int RelativeImportance { get; set; }
        [DataMember] public uint SumImportance { get; set; }
        [DataMember] public string OperStatus { get; set; }
        [DataMember] public string AdminStatus { get; set; }
        [DataMember] public string Caliber { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class EWEvent
    {
        [DataMember] public long Index { get; set; }
        [DataMember] public long ParentID { get; set; }
        [DataMember] public int Level { get; set; }
        [DataMember] public bool Recurrence { get; set; }
        [DataMember] public bool Status { get; set; }
        [DataMember] public string Time { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class EWNeighbor
    {
        [DataMember] public long Index { get; set; }
        [DataMember] public string NeighborID { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public int UpTime { get; set; }
    }
}

namespace ValteMex.NPM.Common.Enums
{
    /// <summary>IF-MIB ifOperStatus.</summary>
    public enum IfOperStatus
    {
        Up = 1,
        Down = 2,
        Testing = 3,
        Unknown = 4,
        Dormant = 5,
        NotPresent = 6,
        LowerLayerDown = 7
    }

    /// <summary>Status column of the firewall family's vendor interface table.</summary>
    public enum NsIfStatus
    {
        Down = 0,
        Up = 1,
        Ready = 2,
        Inactive = 3
    }
}
