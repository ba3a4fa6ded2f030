/*
 * Holds SNMP object identifiers as dotted-decimal strings, grouped into nested static classes by
 * purpose (device identification, storage, topology, addresses, CPU, memory, storage types) and
 * then by device family. Strings ending in "." are prefixes that callers complete by appending an
 * instance index, strings ending in ".0" are scalar instances ready for a GET, and the rest are
 * bare table columns or values to compare against replies. The only logic is in the SysObjects
 * subclasses, whose Is* methods classify a sysObjectID reply by exact or prefix match against the
 * constants beside them. Several members alias others, so one value can be reached through more
 * than one name.
 */
using System;

namespace ValteMex.Orion.Core.Pollers
{
    /// <summary>
    /// Most members are const, which the compiler copies into every assembly that reads them, so
    /// changing a const value needs those callers rebuilt; the static readonly fields in the first
    /// Topology groups are read at run time instead.
    /// </summary>
    public static class OIDs
    {
        /// <summary>
        /// This is a scalar instance (".0"). Its reply is compared with EvteToESX_OID_Answer.
        /// </summary>
        public const string EvteToESX_OID = "1.3.6.1.4.1.6876.1.3.0";
        /// <summary>
        /// The expected reply is written as an OID string, so the comparison is against an
        /// identifier value rather than text; it holds the same string as ESXServerOID.
        /// </summary>
        public const string EvteToESX_OID_Answer = "1.3.6.1.4.1.6876.60.1";
        public const string ESXServerOID = "1.3.6.1.4.1.6876.60.1";
        /// <summary>
        /// Scalar instances in the same enterprise subtree as EvteToESX_OID; each ends in ".0" and
        /// can be fetched directly with a GET.
        /// </summary>
        public const string EvteToESX_MachineType_OID = "1.3.6.1.4.1.6876.1.1.0";
        public const string EvteToESX_IOSVersion_OID = "1.3.6.1.4.1.6876.1.2.0";
        /// <summary>
        /// Also complete scalars ending in ".0", unlike EvteToESX_MemUtil below.
        /// </summary>
        public const string EvteToESX_MemSize = "1.3.6.1.4.1.6876.3.2.1.0";
        public const string EvteToESX_MemCOS = "1.3.6.1.4.1.6876.3.2.2.0";
        /// <summary>
        /// Ends in a dot, so it is a column prefix and the caller appends a row index; appending
        /// "1" gives "1.3.6.1.4.1.6876.3.2.4.1.4.1".
        /// </summary>
        public const string EvteToESX_MemUtil = "1.3.6.1.4.1.6876.3.2.4.1.4.";

        /// <summary>
        /// This is the private-enterprises arc, and every constant in SysObjects begins with it, so
        /// a sysObjectID reply that does not start with this prefix matches none of them.
        /// </summary>
        public const string NodeOID_sysObjectIDPrefix = "1.3.6.1.4.1.";
        /// <summary>
        /// The reply to this scalar is itself an OID string, which is what the SysObjects prefixes
        /// and the Is* methods are tested against.
        /// </summary>
        public const string NodeOID_sysObjectID = "1.3.6.1.2.1.1.2.0";
        public const string NodeOID_sysLocation = "1.3.6.1.2.1.1.6.0";
        /// <summary>
        /// The reply is in TimeTicks, hundredths of a second, so 360000 means 3600 seconds, one
        /// hour of uptime.
        /// </summary>
        public const string NodeOID_sysUpTime = "1.3.6.1.2.1.1.3.0";
        /// <summary>
        /// Gives the number of rows in the interfaces table, which is the count of entries a walk
        /// of interfacesMAC should return.
        /// </summary>
        public const string NodeOID_ifNumber = "1.3.6.1.2.1.2.1.0";
        public const string NodeOID_sysDescription = "1.3.6.1.2.1.1.1.0";
        public const string NodeOID_sysName = "1.3.6.1.2.1.1.5.0";
        public const string NodeOID_sysContact = "1.3.6.1.2.1.1.4.0";
        /// <summary>
        /// Has neither a trailing dot nor ".0": it names the whole column, so it suits a walk or
        /// GETNEXT, and a single interface needs ".n" appended, for example ".3" for ifIndex 3.
        /// </summary>
        public const string NodeOID_interfacesMAC = "1.3.6.1.2.1.2.2.1.6";
        /// <summary>
        /// The reply is a bitmask in which each supported layer L adds 2^(L-1); 72 is 8 + 64,
        /// meaning layers 4 and 7.
        /// </summary>
        public const string NodeOID_sysServices = "1.3.6.1.2.1.1.7.0";

        /// <summary>
        /// Storage-table columns; each ends in a dot so the storage row index can be appended, for
        /// example Volume_StorageSize + "5" gives "1.3.6.1.2.1.25.2.3.1.5.5".
        /// </summary>
        public const string Volume_StorageIndex = "1.3.6.1.2.1.25.2.3.1.1.";
        /// <summary>
        /// The reply for a row is an OID, which is compared against the VolumeType values at the
        /// end of this class.
        /// </summary>
        public const string Volume_StorageType = "1.3.6.1.2.1.25.2.3.1.2.";
        public const string Volume_StorageDescr = "1.3.6.1.2.1.25.2.3.1.3.";
        /// <summary>
        /// Size and used are counts of allocation units, not bytes: with 4096-byte units and a size
        /// of 250000 the volume holds 1,024,000,000 bytes.
        /// </summary>
        public const string Volume_StorageAllocationUnits = "1.3.6.1.2.1.25.2.3.1.4.";
        public const string Volume_StorageSize = "1.3.6.1.2.1.25.2.3.1.5.";
        public const string Volume_StorageUsed = "1.3.6.1.2.1.25.2.3.1.6.";
        /// <summary>
        /// Counts allocation requests that failed for this storage row; like its siblings it needs
        /// the row index appended.
        /// </summary>
        public const string Volume_StorageAllocationFailures = "1.3.6.1.2.1.25.2.3.1.7.";

        /// <summary>
        /// Column prefix for the physical entity class; append an entity index, and the integer
        /// reply is compared with the codes that follow.
        /// </summary>
        public const string entPhysicalClass = "1.3.6.1.2.1.47.1.1.1.1.5.";
        /// <summary>
        /// The codes run from 1 to 12 without gaps; a reply outside that range matches none of
        /// these constants. Spellings such as Chasis and PowerSuply are the identifiers as
        /// declared.
        /// </summary>
        public const int entPhysicalClass_Other = 1;
        public const int entPhysicalClass_Unknown = 2;
        public const int entPhysicalClass_Chasis = 3;
        public const int entPhysicalClass_Backpane = 4;
        public const int entPhysicalClass_Container = 5;
        public const int entPhysicalClass_PowerSuply = 6;
        public const int entPhysicalClass_Fan = 7;
        public const int entPhysicalClass_Sensor = 8;
        public const int entPhysicalClass_Module = 9;
        public const int entPhysicalClass_Port = 10;
        public const int entPhysicalClass_Stack = 11;
        public const int entPhysicalClass_Cpu = 12;


        /// <summary>
        /// Prefixes and exact values for sysObjectID replies. Several overlap: NetSnmpLinux is a
        /// prefix of both Aix and Linux, and SysObjects.Cisco is a prefix of CiscoMPX and of every
        /// Nexus chassis value, so a test against the broader value also accepts the narrower ones
        /// and the order of tests decides which wins.
        /// </summary>
        public static class SysObjects
        {
            /// <summary>
            /// The trailing dot marks the end of the enterprise number, so this prefix does not
            /// match an enterprise such as 91 or 99 whose IDs merely begin with the same digits.
            /// </summary>
            public const string Cisco = "1.3.6.1.4.1.9.";
            public const string Lannet = "1.3.6.1.4.1.81.";
            public const string Windows = "1.3.6.1.4.1.311.";
            public const string Extreme = "1.3.6.1.4.1.1916.";
            public const string Foundry = "1.3.6.1.4.1.1991.";
            public const string RapidCity = "1.3.6.1.4.1.2272.";
            public const string Juniper = "1.3.6.1.4.1.2636.";
            public const string JuniperNetScreen = "1.3.6.1.4.1.3224.";
            public const string RiverDelta = "1.3.6.1.4.1.4981.";
            public const string Cadant = "1.3.6.1.4.1.4998.";
            /// <summary>
            /// Shorter than Aix and Linux below; an ID starting with "1.3.6.1.4.1.8072.3.2.10."
            /// passes both this test and the Linux one.
            /// </summary>
            public const string NetSnmpLinux = "1.3.6.1.4.1.8072.3.2.";
            public const string EvteToESX = "1.3.6.1.4.1.6876";
            /// <summary>
            /// A narrower form of SysObjects.Cisco; any ID matching it also matches the shorter
            /// prefix.
            /// </summary>
            public const string CiscoMPX = "1.3.6.1.4.1.9.1.710.";
            public const string Apresia = "1.3.6.1.4.1.278.";
            public const string Aix = "1.3.6.1.4.1.8072.3.2.15.";
            public const string HP = "1.3.6.1.4.1.8744.";
            /// <summary>
            /// AppManager.net_snmp refers to this same string.
            /// </summary>
            public const string Linux = "1.3.6.1.4.1.8072.3.2.10.";

            /// <summary>
            /// Holds exact model IDs, which have no trailing dot and are matched whole, plus two
            /// vendor prefixes that end in a dot; the three methods below combine these two kinds
            /// of test in different ways.
            /// </summary>
            public static class Huawei
            {
                /// <summary>
                /// Every model constant in this class begins with Huawei1, so the prefix tests in
                /// IsH3cGen1 and IsH3cLegacy accept all of them, routers included.
                /// </summary>
                public const string Huawei1 = "1.3.6.1.4.1.25506.1.";
                public const string Huawei2 = "1.3.6.1.4.1.2011.";
                /// <summary>
                /// The router IDs are the exact values IsH3cGen2 tests for; matching is
                /// whole-string, so an ID with extra arcs appended does not match them.
                /// </summary>
                public const string H3CRouterSR8808_V5 = "1.3.6.1.4.1.25506.1.188";
                public const string H3CRouterSR6604 = "1.3.6.1.4.1.25506.1.354";
                public const string H3CRouterMSR30_10 = "1.3.6.1.4.1.25506.1.420";
                public const string H3CRouterMSR30_20 = "1.3.6.1.4.1.25506.1.73";
                public const string H3CRouterMSR20_12 = "1.3.6.1.4.1.25506.1.261";
                public const string H3CRouterMSR20_15 = "1.3.6.1.4.1.25506.1.232";
                public const string H3CRouterMSR50_40 = "1.3.6.1.4.1.25506.1.76";
                public const string H3CRouterICG2000 = "1.3.6.1.4.1.25506.1.398";
                /// <summary>
                /// The switch IDs are the exact values listed in IsH3cGen1.
                /// </summary>
                public const string H3CSwitchS3100_26TP_EI = "1.3.6.1.4.1.25506.1.246";
                public const string H3CSwitchS3100_52TP_SI = "1.3.6.1.4.1.25506.1.297";
                public const string H3CSwitchS3600_52P_EI = "1.3.6.1.4.1.25506.1.38";
                public const string H3CSwitchS3600_52P_SI = "1.3.6.1.4.1.25506.1.33";
                public const string H3CSwitchS3600_28P_EI = "1.3.6.1.4.1.25506.1.37";
                public const string H3CSwitchS5100_24P_SI = "1.3.6.1.4.1.25506.1.160";
                public const string H3CSwitchS5100_48P_EI = "1.3.6.1.4.1.25506.1.31";
                public const string H3CSwitchS5500_28C_EI = "1.3.6.1.4.1.25506.1.1";
                public const string H3CSwitchS5500_28F_EI = "1.3.6.1.4.1.25506.1.5";
                public const string H3CSwitchS5500_52C_SI = "1.3.6.1.4.1.25506.1.9";
                public const string H3CSwitchS5510_24P = "1.3.6.1.4.1.25506.1.12";
                public const string H3CSwitchS5600_26C = "1.3.6.1.4.1.25506.1.42";
                public const string H3CSwitchS5600_50C = "1.3.6.1.4.1.25506.1.43";
                public const string H3CSwitchS5800_56C = "1.3.6.1.4.1.25506.1.335";
                public const string H3CSwitchS5820X_28S = "1.3.6.1.4.1.25506.1.341";
                public const string H3CSwitchS7503E = "1.3.6.1.4.1.25506.1.208";
                public const string H3CSwitchS7506E = "1.3.6.1.4.1.25506.1.209";
                public const string H3CSwitchS7506R = "1.3.6.1.4.1.25506.1.55";
                public const string H3CSwitchS9505E = "1.3.6.1.4.1.25506.1.388";
                public const string H3CSwitchS9508_EI = "1.3.6.1.4.1.25506.1.149";
                public const string H3CSwitchS9508E_V = "1.3.6.1.4.1.25506.1.389";
                public const string H3CSwitch9508_V5 = "1.3.6.1.4.1.25506.1.182";
                public const string H3CSwitchS9512_EI = "1.3.6.1.4.1.25506.1.151";
                public const string H3CSwitchS12508 = "1.3.6.1.4.1.25506.1.391";
                public const string H3CSwitchS12518 = "1.3.6.1.4.1.25506.1.392";

                /// <summary>
                /// Returns true when the ID equals one of the switch constants or starts with
                /// either vendor prefix, and false otherwise. The prefix branch also accepts the
                /// router IDs: "1.3.6.1.4.1.25506.1.188" returns true here and from IsH3cGen2, so
                /// when both are called the one tried first decides the outcome.
                /// </summary>
                public static bool IsH3cGen1(string sysObjectID)
                {
                    // An empty string gets the same ArgumentNullException as null, so callers must
                    // filter blank replies before calling.
                    if (string.IsNullOrEmpty(sysObjectID))
                    {
                        throw new ArgumentNullException("sysObjectID");
                    }

                    // string.Equals(string) is an ordinal, case-sensitive comparison, so the ID
                    // must match exactly with no leading or trailing spaces.
                    if (sysObjectID.Equals(H3CSwitchS3100_26TP_EI)
                       || sysObjectID.Equals(H3CSwitchS3100_52TP_SI)
                       || sysObjectID.Equals(H3CSwitchS3600_52P_EI)
                       || sysObjectID.Equals(H3CSwitchS3600_52P_SI)
                       || sysObjectID.Equals(H3CSwitchS3600_28P_EI)
                       || sysObjectID.Equals(H3CSwitchS5100_24P_SI)
                       || sysObjectID.Equals(H3CSwitchS5100_48P_EI)
                       || sysObjectID.Equals(H3CSwitchS5500_28C_EI)
                       || sysObjectID.Equals(H3CSwitchS5500_28F_EI)
                       || sysObjectID.Equals(H3CSwitchS5500_52C_SI)
                       || sysObjectID.Equals(H3CSwitchS5510_24P)
                       || sysObjectID.Equals(H3CSwitchS5600_26C)
                       || sysObjectID.Equals(H3CSwitchS5600_50C)
                       || sysObjectID.Equals(H3CSwitchS5800_56C)
                       || sysObjectID.Equals(H3CSwitchS5820X_28S)
                       || sysObjectID.Equals(H3CSwitchS7503E)
                       || sysObjectID.Equals(H3CSwitchS7506E)
                       || sysObjectID.Equals(H3CSwitchS7506R)
                       || sysObjectID.Equals(H3CSwitchS9505E)
                       || sysObjectID.Equals(H3CSwitchS9508_EI)
                       || sysObjectID.Equals(H3CSwitchS9508E_V)
                       || sysObjectID.Equals(H3CSwitch9508_V5)
                       || sysObjectID.Equals(H3CSwitchS9512_EI)
                       || sysObjectID.Equals(H3CSwitchS12508)
                       || sysObjectID.Equals(H3CSwitchS12518))
                    {
                        return true;
                    }

                    // Fallback for any ID under either vendor arc, including models that are not
                    // listed above; "1.3.6.1.4.1.2011.2.23" returns true through the second
                    // prefix.
                    if (sysObjectID.StartsWith(Huawei1) || sysObjectID.StartsWith(Huawei2))
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Returns true only on an exact match with one of the eight router constants, with
                /// no prefix fallback, so "1.3.6.1.4.1.25506.1.73.1" returns false. Null or empty
                /// input throws ArgumentNullException.
                /// </summary>
                public static bool IsH3cGen2(string sysObjectID)
                {
                    if (string.IsNullOrEmpty(sysObjectID))
                    {
                        throw new ArgumentNullException("sysObjectID");
                    }

                    if (sysObjectID.Equals(H3CRouterSR8808_V5)
                       || sysObjectID.Equals(H3CRouterSR6604)
                       || sysObjectID.Equals(H3CRouterMSR30_10)
                       || sysObjectID.Equals(H3CRouterMSR30_20)
                       || sysObjectID.Equals(H3CRouterMSR20_12)
                       || sysObjectID.Equals(H3CRouterMSR20_15)
                       || sysObjectID.Equals(H3CRouterMSR50_40)
                       || sysObjectID.Equals(H3CRouterICG2000))
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Gives the same result as the prefix branch of IsH3cGen1 but has no guard: a null
                /// argument fails at StartsWith with NullReferenceException, and an empty string
                /// returns false.
                /// </summary>
                public static bool IsH3cLegacy(string sysObjectID)
                {
                    return sysObjectID.StartsWith(Huawei1) || sysObjectID.StartsWith(Huawei2);
                }
            }

            /// <summary>
            /// Full chassis IDs without a trailing dot; all of them sit under SysObjects.Cisco, so
            /// a generic test against that prefix also accepts them.
            /// </summary>
            public static class Nexus
            {
                public const string CevChassisN7Kc7010 = "1.3.6.1.4.1.9.12.3.1.3.612";
                public const string CevChassisN7Kc7018 = "1.3.6.1.4.1.9.12.3.1.3.777";
                public const string CevChassisN7Kc7009 = "1.3.6.1.4.1.9.12.3.1.3.932";

                public const string CevChassisN5kC5010pBf = "1.3.6.1.4.1.9.12.3.1.3.798";
                public const string CevChassisN5kC5020pBd = "1.3.6.1.4.1.9.12.3.1.3.720";
                public const string CevChassisN5kC5020pBf = "1.3.6.1.4.1.9.12.3.1.3.719";

                public const string CevChassisN4KIBMEth = "1.3.6.1.4.1.9.12.3.1.3.903";
                public const string CevChassisN4KIBMCiscoEth = "1.3.6.1.4.1.9.12.3.1.3.930";

                public const string CevChassisN1KV = "1.3.6.1.4.1.9.12.3.1.3.840";

                /// <summary>
                /// Uses StartsWith, so it accepts an exact chassis value or any ID that extends
                /// one, such as "1.3.6.1.4.1.9.12.3.1.3.612.1". No value in the list is a prefix of
                /// another, so the order of the tests does not change the result. Null or empty
                /// input throws ArgumentNullException.
                /// </summary>
                public static bool IsNexus(string sysObjectID)
                {
                    if (string.IsNullOrEmpty(sysObjectID))
                    {
                        throw new ArgumentNullException("sysObjectID");
                    }

                    if (sysObjectID.StartsWith(CevChassisN7Kc7010)
                       || sysObjectID.StartsWith(CevChassisN7Kc7018)
                       || sysObjectID.StartsWith(CevChassisN7Kc7009)
                       || sysObjectID.StartsWith(CevChassisN5kC5010pBf)
                       || sysObjectID.StartsWith(CevChassisN5kC5020pBd)
                       || sysObjectID.StartsWith(CevChassisN5kC5020pBf)
                       || sysObjectID.StartsWith(CevChassisN4KIBMEth)
                       || sysObjectID.StartsWith(CevChassisN4KIBMCiscoEth)
                       || sysObjectID.StartsWith(CevChassisN1KV))
                    {
                        return true;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Only constants here, with no classifier method: Vendor is the enterprise prefix, and
            /// each model prefix extends it and ends in a dot so it can be tested with StartsWith.
            /// </summary>
            public static class Alaxala
            {
                public const string Vendor = "1.3.6.1.4.1.21839.";
                public const string AlaxalaAX1240S = "1.3.6.1.4.1.21839.1.2.13.";
                public const string AlaxalaAX1250S = "1.3.6.1.4.1.21839.1.2.14.";
                public const string AlaxalaAX2400S = "1.3.6.1.4.1.21839.1.2.6.";
                public const string AlaxalaAX2530S = "1.3.6.1.4.1.21839.1.2.16.";
                public const string AlaxalaAX3630S = "1.3.6.1.4.1.21839.1.2.7.";
                public const string AlaxalaAX3640S = "1.3.6.1.4.1.21839.1.2.11.";
                public const string AlaxalaAX3650S = "1.3.6.1.4.1.21839.1.2.15.";
                public const string AlaxalaAX3830S = "1.3.6.1.4.1.21839.1.2.17.";
                public const string AlaxalaAX5400R = "1.3.6.1.4.1.21839.1.2.3.";
                public const string AlaxalaAX6300S = "1.3.6.1.4.1.21839.1.2.8.";
                public const string AlaxalaAX6600S = "1.3.6.1.4.1.21839.1.2.12.";
                public const string AlaxalaAX6700S = "1.3.6.1.4.1.21839.1.2.9.";
                public const string AlaxalaAX7800S = "1.3.6.1.4.1.21839.1.2.2.";
                public const string AlaxalaAX2000R = "1.3.6.1.4.1.21839.1.1.4.";
                public const string AlaxalaAX7700R = "1.3.6.1.4.1.21839.1.1.5.";
                public const string AlaxalaAX7800R = "1.3.6.1.4.1.21839.1.1.2.";
            }
        }

        /// <summary>
        /// A const alias: it holds the same string as SysObjects.Linux, fixed at compile time.
        /// </summary>
        public static class AppManager
        {
            public const string net_snmp = SysObjects.Linux;
        }

        /// <summary>
        /// Table columns used for topology discovery; the groups up to IpForward are static
        /// readonly, the rest are const.
        /// </summary>
        public static class Topology
        {
            public static class Addresses
            {
                /// <summary>
                /// Holds the same string as IpAddresses.ipAdEntIfIndex.
                /// </summary>
                public static readonly string IpAdEntIfIndex = "1.3.6.1.2.1.4.20.1.2";
            }

            /// <summary>
            /// Bridge address and priority are scalars written with a trailing dot, so appending
            /// "0" gives the instance; the port columns take a spanning-tree port number instead,
            /// for example Dot1DStpPortState + "12".
            /// </summary>
            public static class Stp
            {
                public static readonly string Dot1DBaseBridgeAddress = "1.3.6.1.2.1.17.1.1.";
                public static readonly string Dot1DStpPriority = "1.3.6.1.2.1.17.2.2.";
                public static readonly string Dot1DStpPort = "1.3.6.1.2.1.17.2.15.1.1.";
                public static readonly string Dot1DStpPortState = "1.3.6.1.2.1.17.2.15.1.3.";
                public static readonly string Dot1DStpPortEnable = "1.3.6.1.2.1.17.2.15.1.4.";
                public static readonly string Dot1DStpPortDesignedRoot = "1.3.6.1.2.1.17.2.15.1.6.";
                public static readonly string Dot1DStpPortDesignedBridge = "1.3.6.1.2.1.17.2.15.1.8.";
                public static readonly string Dot1DStpPortDesignedPort = "1.3.6.1.2.1.17.2.15.1.9.";
            }

            /// <summary>
            /// Route-table columns without a trailing dot; the table is indexed by destination
            /// address, so a row's suffix is an IPv4 address, as in "1.3.6.1.2.1.4.21.1.7.10.0.0.0"
            /// for the next hop toward 10.0.0.0.
            /// </summary>
            public static class Router
            {
                public static readonly string IpRouteNextHop = "1.3.6.1.2.1.4.21.1.7";
                public static readonly string IpRouteDest = "1.3.6.1.2.1.4.21.1.1";
                public static readonly string IpRouteIfIndex = "1.3.6.1.2.1.4.21.1.2";
                public static readonly string IpRouteType = "1.3.6.1.2.1.4.21.1.8";
                public static readonly string IpRouteMask = "1.3.6.1.2.1.4.21.1.11";
            }

            /// <summary>
            /// Its rows are indexed by destination, mask, type of service and next hop together, so
            /// each instance suffix is much longer than in the Router table.
            /// </summary>
            public static class IpCidrRoute
            {
                public static readonly string ipCidrRouteNextHop = "1.3.6.1.2.1.4.24.4.1.4";
                public static readonly string ipCidrRouteDest = "1.3.6.1.2.1.4.24.4.1.1";
                public static readonly string ipCidrRouteIfIndex = "1.3.6.1.2.1.4.24.4.1.5";
                public static readonly string ipCidrRouteType = "1.3.6.1.2.1.4.24.4.1.6";
                public static readonly string ipCidrRouteMask = "1.3.6.1.2.1.4.24.4.1.2";
            }

            /// <summary>
            /// A further routing-table form; its last member is named IpRouteMask like the Router
            /// one, but it points at column 2 of this table.
            /// </summary>
            public static class IpForward
            {
                public static readonly string IpForwardNextHop = "1.3.6.1.2.1.4.24.2.1.4";
                public static readonly string IpForwardDest = "1.3.6.1.2.1.4.24.2.1.1";
                public static readonly string IpForwardIfIndex = "1.3.6.1.2.1.4.24.2.1.5";
                public static readonly string IpForwardType = "1.3.6.1.2.1.4.24.2.1.6";
                public static readonly string IpRouteMask = "1.3.6.1.2.1.4.24.2.1.2";
            }

            /// <summary>
            /// These values are the same strings as Layer2.vlanTrunkPortDynamicState and
            /// vlanTrunkPortDynamicStatus.
            /// </summary>
            public static class CiscoTrunk
            {
                public const string vtpVlanTunkPortDynamicState_BulbTableColumn = "1.3.6.1.4.1.9.9.46.1.6.1.1.13";
                public const string vtpVlanTunkPortDynamicStatus_BulbTableColumn = "1.3.6.1.4.1.9.9.46.1.6.1.1.14";
            }

            public static class Cdp
            {
                public const string cdpCacheAddressType = "1.3.6.1.4.1.9.9.23.1.2.1.1.3.";
                public const string cdpCacheAddress = "1.3.6.1.4.1.9.9.23.1.2.1.1.4.";
                public const string cdpCacheDeviceId = "1.3.6.1.4.1.9.9.23.1.2.1.1.6.";
                public const string cdpCacheDevicePort = "1.3.6.1.4.1.9.9.23.1.2.1.1.7.";
            }

            /// <summary>
            /// Each table OID below is the parent of the columns listed after it, so a walk of the
            /// table returns all of those columns at once, while a walk of one column returns only
            /// that column.
            /// </summary>
            public static class Layer2
            {
                public const string dot1qVlanFdbId = "1.3.6.1.2.1.17.7.1.4.2.1.3";
                public const string dot1qVlanStaticName = "1.3.6.1.2.1.17.7.1.4.3.1.1";
                public const string dot1qVlanCurrentEgressPorts = "1.3.6.1.2.1.17.7.1.4.2.1.4";
                public const string dot1qVlanCurrentUntaggedPorts = "1.3.6.1.2.1.17.7.1.4.2.1.5";

                /// <summary>
                /// vtpVlanTable is the parent of the four column OIDs that follow; none of them end
                /// in a dot, so they are meant for walking rather than for appending an index.
                /// </summary>
                public const string vtpVlanTable = "1.3.6.1.4.1.9.9.46.1.3.1";
                public const string vtpVlanState = "1.3.6.1.4.1.9.9.46.1.3.1.1.2";
                public const string vtpVlanName = "1.3.6.1.4.1.9.9.46.1.3.1.1.4";
                public const string vtpVlanDot10Said = "1.3.6.1.4.1.9.9.46.1.3.1.1.6";
                public const string vtpVlanIfIndex = "1.3.6.1.4.1.9.9.46.1.3.1.1.18";

                /// <summary>
                /// Same strings as the CiscoTrunk constants in this file.
                /// </summary>
                public const string vlanTrunkPortDynamicState = "1.3.6.1.4.1.9.9.46.1.6.1.1.13";
                public const string vlanTrunkPortDynamicStatus = "1.3.6.1.4.1.9.9.46.1.6.1.1.14";

                /// <summary>
                /// Rows of this table are indexed by a filtering database id followed by the six
                /// MAC octets in decimal, for example the suffix "1.0.17.34.51.68.85".
                /// </summary>
                public const string dot1qTpFdbTable = "1.3.6.1.2.1.17.7.1.2.2";
                public const string dot1qTpFdbPort = "1.3.6.1.2.1.17.7.1.2.2.1.2";
                public const string dot1qTpFdbAddress = "1.3.6.1.2.1.17.7.1.2.2.1.1";
                public const string dot1qTpFdbStatus = "1.3.6.1.2.1.17.7.1.2.2.1.3";

                /// <summary>
                /// Rows of this table are indexed by the MAC octets alone; the port value in a row
                /// is a bridge port number, not an ifIndex.
                /// </summary>
                public const string dot1dTpFdbTable = "1.3.6.1.2.1.17.4.3";
                public const string dot1dTpFdbPort = "1.3.6.1.2.1.17.4.3.1.2";
                public const string dot1dTpFdbAddress = "1.3.6.1.2.1.17.4.3.1.1";
                public const string dot1dTpFdbStatus = "1.3.6.1.2.1.17.4.3.1.3";

                /// <summary>
                /// dot1dBasePortIfIndex maps the bridge port numbers returned by the
                /// forwarding-database port columns to interface indexes.
                /// </summary>
                public const string dot1dBasePortTable = "1.3.6.1.2.1.17.1.4";
                public const string dot1dBasePort = "1.3.6.1.2.1.17.1.4.1.1";
                public const string dot1dBasePortIfIndex = "1.3.6.1.2.1.17.1.4.1.2";

                public const string jnxExVlanName = "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.2";
                public const string jnxExVlanPortGroupInstance = "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.4";
                public const string jnxExVlanTag = "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.5";
                public const string jnxExVlanInterfaceOperStatus = "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.7";
                public const string jnxExVlanSnmpIfIndex = "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.8";
                public const string jnxExVlanPortAccessMode = "1.3.6.1.4.1.2636.3.40.1.5.1.7.1.5";

                public const string hwdot1qVlanName = "1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.2";
                public const string hwdot1qVlanPorts = "1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.3";
                public const string hwVlanInterfaceIfIndex = "1.3.6.1.4.1.43.45.1.2.23.1.2.1.2.1.9";
                public const string hwVlanInterfaceAdminStatus = "1.3.6.1.4.1.43.45.1.2.23.1.2.1.2.1.5";

                public const string hwifVLANType = "1.3.6.1.4.1.43.45.1.2.23.1.1.1.1.5";
                public const string hwifHybridTaggedVlanListLow = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.2";
                public const string hwifHybridTaggedVlanListHigh = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.3";
                public const string hwifHybridUnTaggedVlanListLow = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.4";
                public const string hwifHybridUnTaggedVlanListHigh = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.5";
            }

            /// <summary>
            /// The address-to-media mapping table; rows are indexed by ifIndex followed by an IPv4
            /// address, so a row's suffix looks like "2.192.0.2.1" and the PhysAddress column holds
            /// the matching MAC.
            /// </summary>
            public static class Layer3
            {
                public const string ipNetToMediaTable = "1.3.6.1.2.1.4.22";
                public const string ipNetToMediaIfIndex = "1.3.6.1.2.1.4.22.1.1";
                public const string ipNetToMediaPhysAddress = "1.3.6.1.2.1.4.22.1.2";
                public const string ipNetToMediaNetAddress = "1.3.6.1.2.1.4.22.1.3";
                public const string ipNetToMediaType = "1.3.6.1.2.1.4.22.1.4";
            }

            /// <summary>
            /// Remote-system columns end in a dot; their rows are indexed by time mark, local port
            /// number and remote index, for example the suffix "0.5.1", and the management-address
            /// columns add an address subtype and the address itself after that.
            /// </summary>
            public static class Lldp
            {
                public const string lldpRemManAddrIfSubtype = "1.0.8802.1.1.2.1.4.2.1.3.";	//remote identifier of the interface uniquely identifying the management address
                public const string lldpRemManAddrIfId = "1.0.8802.1.1.2.1.4.2.1.4.";	//unique identifier of a remote managed address (IP-Address).
                public const string lldpRemPortId = "1.0.8802.1.1.2.1.4.1.1.7.";		//The LldpPortId value used to identify the port component associated with a given LLDP agent
                public const string lldpRemPortDesc = "1.0.8802.1.1.2.1.4.1.1.8.";		//A string that contains the port description.
                public const string lldpRemSysName = "1.0.8802.1.1.2.1.4.1.1.9.";		//A string that contains a remote system name
                public const string lldpRemChassisId = "1.0.8802.1.1.2.1.4.1.1.5.";		//A string containing the information included in the chassis ID TLV received from the remote system.
            }
        }

        /// <summary>
        /// ipAdEntAddr rows are indexed by the address itself, so the instance suffix repeats the
        /// value; the two IPv6 columns come from a separate subtree under 55.
        /// </summary>
        public static class IpAddresses
        {
            public static string ipAdEntAddr = "1.3.6.1.2.1.4.20.1.1";
            public static string ipAdEntIfIndex = "1.3.6.1.2.1.4.20.1.2";
            public static string ipv6AddrAddress = "1.3.6.1.2.1.55.1.8.1.1";
            public static string ipv6AddrStatus = "1.3.6.1.2.1.55.1.8.1.5";
        }

        /// <summary>
        /// CPU counters grouped by device family; entries ending in ".0" are complete scalars,
        /// those ending in a dot need an index appended, and those ending in neither name a whole
        /// column.
        /// </summary>
        public static class Cpu
        {
            /// <summary>
            /// Each model has one 1-minute load column: the first group sits at arc 2.1.2.1.11 of
            /// its model subtree, and the last three at arc 2.2.1.1.16.
            /// </summary>
            public static class Alaxala
            {
                public const string ax1240sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.11.";
                public const string ax1250sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.14.2.1.2.1.11.";
                public const string ax2430sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.11.";
                public const string ax2530sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.16.2.1.2.1.11";
                public const string ax3630sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.7.2.1.2.1.11.";
                public const string ax3640sCpuLoad1m = "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.11.";
                public const string ax6300sMsuCpuLoad1m = "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.16.";
                public const string ax6600sCsuCpuLoad1m = "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.16.";
                public const string ax6700sBcuCpuLoad1m = "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.16.";
            }

            /// <summary>
            /// The 1Min and 5Min entries are hclAeosCpuUtilization with instances 2 and 3 already
            /// appended, so they are complete and need no further suffix.
            /// </summary>
            public static class Apresia
            {
                public const string hclAeosCpuSampleRate = "1.3.6.1.4.1.278.2.27.1.1.1.1.2.";
                public const string hclAeosCpuUtilization = "1.3.6.1.4.1.278.2.27.1.1.1.1.3.";
                public const string hclAeosCpuUtilization1Min = "1.3.6.1.4.1.278.2.27.1.1.1.1.3.2";
                public const string hclAeosCpuUtilization5Min = "1.3.6.1.4.1.278.2.27.1.1.1.1.3.3";
            }

            /// <summary>
            /// Each base prefix ends in a dot, and the numbered entries are that prefix with
            /// instances 20 and 21 appended; the idle entries use the same two instances.
            /// </summary>
            public static class Cadant
            {
                public const string CadCpuRecentTime = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.2.";
                public const string CadCpuRecentTime1 = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.2.20";
                public const string CadCpuRecentTime2 = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.2.21";

                public const string CadIdleCpuRecentTime = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.4.";
                public const string CadIdleCpuRecentTime1 = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.4.20";
                public const string CadIdleCpuRecentTime2 = "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.4.21";
            }

            /// <summary>
            /// Complete scalars ending in ".0", unlike the two following groups, whose columns need
            /// a CPU index appended.
            /// </summary>
            public static class CiscoGen1
            {
                public const string CiscoAvgBusy1 = "1.3.6.1.4.1.9.2.1.57.0";
                public const string CiscoAvgBusy5 = "1.3.6.1.4.1.9.2.1.58.0";
            }

            public static class CiscoGen2
            {
                public const string CpmCPUTotal1Min = "1.3.6.1.4.1.9.9.109.1.1.1.1.4.";
                public const string CpmCPUTotal5Min = "1.3.6.1.4.1.9.9.109.1.1.1.1.5.";
            }

            /// <summary>
            /// Columns 7 and 8 of the same table as CiscoGen2's columns 4 and 5, so the same CPU
            /// index works for both pairs.
            /// </summary>
            public static class CiscoGen3
            {
                public const string CpmCPUTotal1MinRev = "1.3.6.1.4.1.9.9.109.1.1.1.1.7.";
                public const string CpmCPUTotal5MinRev = "1.3.6.1.4.1.9.9.109.1.1.1.1.8.";
            }

            public static class Extreme
            {
                public const string CpuAggregateUtilization = "1.3.6.1.4.1.1916.1.1.1.28.0";
            }

            /// <summary>
            /// All entries are complete scalars except the three sysMultiHost ones, which end in a
            /// dot and still need an instance appended.
            /// </summary>
            public static class F5BigIP
            {
                public const string sysStatTmTotalCycles = "1.3.6.1.4.1.3375.2.1.1.2.1.41.0";
                public const string sysStatTmIdleCycles = "1.3.6.1.4.1.3375.2.1.1.2.1.42.0";
                public const string sysStatTmSleepCycles = "1.3.6.1.4.1.3375.2.1.1.2.1.43.0";

                public const string sysGlobalHostCpuUser = "1.3.6.1.4.1.3375.2.1.1.2.20.6.0";
                public const string sysGlobalHostCpuNice = "1.3.6.1.4.1.3375.2.1.1.2.20.7.0";
                public const string sysGlobalHostCpuSystem = "1.3.6.1.4.1.3375.2.1.1.2.20.8.0";
                public const string sysGlobalHostCpuIdle = "1.3.6.1.4.1.3375.2.1.1.2.20.9.0";
                public const string sysGlobalHostCpuIrq = "1.3.6.1.4.1.3375.2.1.1.2.20.10.0";
                public const string sysGlobalHostCpuSoftirq = "1.3.6.1.4.1.3375.2.1.1.2.20.11.0";
                public const string sysGlobalHostCpuIowait = "1.3.6.1.4.1.3375.2.1.1.2.20.12.0";
                public const string sysMultiHostCpuUsageRatio5s = "1.3.6.1.4.1.3375.2.1.7.5.2.1.19.1.48.";
                public const string sysMultiHostCpuUsageRatio1m = "1.3.6.1.4.1.3375.2.1.7.5.2.1.27.1.48.";
                public const string sysMultiHostCpuUsageRatio5m = "1.3.6.1.4.1.3375.2.1.7.5.2.1.35.1.48.";
            }

            public static class Foundry
            {
                public const string SnAgGblCpuUtil1MinAvg = "1.3.6.1.4.1.1991.1.1.2.1.52.0";
            }

            /// <summary>
            /// Both this group and H3CGen2 use the same trailing column path, under different
            /// enterprise arcs; append an entity index.
            /// </summary>
            public static class H3CGen1
            {
                public const string h3cEntityExtCpuUsage = "1.3.6.1.4.1.2011.10.2.6.1.1.1.1.6."; //Huawei-3Com
            }

            public static class H3CGen2
            {
                public const string hh3cEntityExtCpuUsage = "1.3.6.1.4.1.25506.2.6.1.1.1.1.6."; //Huawei-3Com
            }

            public static class HP
            {
                public const string coUsInfoCpuUse20Sec = "1.3.6.1.4.1.8744.5.21.1.1.8.0";
            }

            /// <summary>
            /// No trailing dot: one row per processor, each giving that processor's load as a
            /// percentage from 0 to 100, so a walk returns one value per CPU.
            /// </summary>
            public static class HostResource
            {
                public const string HrProcessorLoad = "1.3.6.1.2.1.25.3.3.1.2";
            }

            public static class HuaweiH3CRouter
            {
                public const string CostRatePer5Sec = "1.3.6.1.4.1.2011.2.2.4.12";
                public const string CpuCostRatePer5Minute = "1.3.6.1.4.1.2011.2.2.4.13";
            }

            /// <summary>
            /// Three columns ending in a dot; each needs a row index appended before a GET.
            /// </summary>
            public static class HuaweiH3CSwitch
            {
                public const string SwitchCPU5Sec = "1.3.6.1.4.1.2011.6.1.1.1.2.";
                public const string SwitchCPU1Min = "1.3.6.1.4.1.2011.6.1.1.1.3.";
                public const string SwitchCPU5Min = "1.3.6.1.4.1.2011.6.1.1.1.4.";
            }

            public static class JuniperERX
            {
                public const string juniSystemModuleDescr = "1.3.6.1.4.1.4874.2.2.2.1.3.4.1.6.";
                public const string juniSystemModuleCpuOneMinAvgPct = "1.3.6.1.4.1.4874.2.2.2.1.3.5.1.10.";
                public const string juniSystemModuleCpuFiveMinAvgPct = "1.3.6.1.4.1.4874.2.2.2.1.3.5.1.11.";
            }

            public static class JuniperJunOS
            {
                public const string jnxOperatingCPURE0 = "1.3.6.1.4.1.2636.3.1.13.1.8.9.1.0.0"; //Juniper RE0 CPU usage
                public const string jnxOperatingCPURE1 = "1.3.6.1.4.1.2636.3.1.13.1.8.9.2.0.0"; //Juniper RE1 CPU usage
            }

            public static class JuniperSSGNetscreen
            {
                public const string JuniperSSGNetscreenCpuUsage5Secs = "1.3.6.1.4.1.3224.16.1.1.";
                public const string JuniperSSGNetscreenCpuUsage1Min = "1.3.6.1.4.1.3224.16.1.2.";
                public const string JuniperSSGNetscreenCpuUsage5Mins = "1.3.6.1.4.1.3224.16.1.3.";
                public const string JuniperSSGNetscreenCpuUsage15Mins = "1.3.6.1.4.1.3224.16.1.4.";
            }

            /// <summary>
            /// SsCpuIdle is already a percentage; the Raw entries are cumulative tick counters that
            /// keep growing, so one reading gives no percentage. If idle grows by 950 ticks while
            /// all counters together grow by 1000 between two polls, the CPU was 95 percent idle.
            /// </summary>
            public static class NetSnmp
            {
                public const string SsCpuIdle = "1.3.6.1.4.1.2021.11.11.0";     //%age of time CPU is idle
                public const string SsCpuRawIdle = "1.3.6.1.4.1.2021.11.53.0";
                public const string SsCpuRawInterrupt = "1.3.6.1.4.1.2021.11.56.0";
                public const string SsCpuRawUser = "1.3.6.1.4.1.2021.11.50.0";
                public const string SsCpuRawKernel = "1.3.6.1.4.1.2021.11.55.0";
                public const string SsCpuRawSystem = "1.3.6.1.4.1.2021.11.52.0";
                public const string SsCpuRawWait = "1.3.6.1.4.1.2021.11.54.0";
                public const string SsCpuRawNice = "1.3.6.1.4.1.2021.11.51.0";
            }

            /// <summary>
            /// Ends in a dot, so an instance suffix must be appended before it can be fetched.
            /// </summary>
            public static class Nexus
            {
                public const string CseSysCPUUtilization = "1.3.6.1.4.1.9.9.305.1.1.1.";
            }

            public static class Rapid
            {
                public const string RcSysCpuUtil = "1.3.6.1.4.1.2272.1.1.20.0";
            }

            public static class RiverDelta
            {
                public const string RdnTotalCPUUtilization5Sec = "1.3.6.1.4.1.4981.1.20.1.1.1.7";
                public const string RdnTotalCPUUtilization1Min = "1.3.6.1.4.1.4981.1.20.1.1.1.8.";
                public const string RdnTotalCPUUtilization5Min = "1.3.6.1.4.1.4981.1.20.1.1.1.9.";
            }

            /// <summary>
            /// CpuUtil ends in a dot and needs a per-CPU index appended; CpuCount is a complete
            /// scalar.
            /// </summary>
            public static class Evteto
            {
                public const string CpuUtil = "1.3.6.1.4.1.6876.3.1.2.1.3."; // Usage in %
                public const string CpuCount = "1.3.6.1.4.1.6876.3.1.1.0"; // CPU Count
            }
        }

        /// <summary>
        /// Memory counters grouped by device family; the same suffix conventions apply as in Cpu,
        /// and several groups here share table rows with their Cpu counterparts.
        /// </summary>
        public static class Memory
        {
            /// <summary>
            /// Each model's total, used and free columns (7, 8 and 9, or 12, 13 and 14 for the last
            /// three) sit in the same rows as that model's CPU load column in Cpu.Alaxala, so the
            /// same index appended to both reads one module.
            /// </summary>
            public static class Alaxala
            {
                public const string ax1240sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.7.";
                public const string ax1240sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.8.";
                public const string ax1240sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.9.";
                public const string ax1250sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.14.2.1.2.1.7.";
                public const string ax1250sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.14.2.1.2.1.8.";
                public const string ax1250sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.14.2.1.2.1.9.";
                public const string ax2430sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.7.";
                public const string ax2430sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.8.";
                public const string ax2430sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.9.";
                public const string ax2530sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.16.2.1.2.1.7.";
                public const string ax2530sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.16.2.1.2.1.8.";
                public const string ax2530sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.16.2.1.2.1.9.";
                public const string ax3630sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.7.2.1.2.1.7.";
                public const string ax3630sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.7.2.1.2.1.8.";
                public const string ax3630sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.7.2.1.2.1.9.";
                public const string ax3640sMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.7.";
                public const string ax3640sMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.8.";
                public const string ax3640sMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.9.";
                public const string ax6300sMsuMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.12.";
                public const string ax6300sMsuMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.13.";
                public const string ax6300sMsuMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.14.";
                public const string ax6600sCsuMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.12.";
                public const string ax6600sCsuMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.13.";
                public const string ax6600sCsuMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.12.2.2.1.1.14.";
                public const string ax6700sBcuMemoryTotalSize = "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.12.";
                public const string ax6700sBcuMemoryUsedSize = "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.13.";
                public const string ax6700sBcuMemoryFreeSize = "1.3.6.1.4.1.21839.2.2.9.2.2.1.1.14.";
            }

            /// <summary>
            /// Instances 20 and 21 are the same ones used by Cpu.Cadant.
            /// </summary>
            public static class Cadant
            {
                public const string cadMeHeapSize1 = "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.2.20";
                public const string cadMeHeapSize2 = "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.2.21";

                public const string cadMeHeapRemaining1 = "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.3.20";
                public const string cadMeHeapRemaining2 = "1.3.6.1.4.1.4998.1.1.5.3.2.1.1.3.21";
            }

            /// <summary>
            /// Complete scalars ending in ".0".
            /// </summary>
            public static class CiscoGen1
            {
                public const string CiscoProcessorRam = "1.3.6.1.4.1.9.3.6.6.0";
                public const string CiscoFreeMem = "1.3.6.1.4.1.9.2.1.8.0";

            }

            /// <summary>
            /// Bare columns for walking; Memory.Cisco below holds the used and free columns again
            /// with a trailing dot for appending a pool index.
            /// </summary>
            public static class CiscoGen3
            {
                public const string ciscoMemoryPoolName = "1.3.6.1.4.1.9.9.48.1.1.1.2";
                public const string ciscoMemoryPoolFree = "1.3.6.1.4.1.9.9.48.1.1.1.6";
                public const string ciscoMemoryPoolUsed = "1.3.6.1.4.1.9.9.48.1.1.1.5";
            }

            /// <summary>
            /// Columns 12 and 13 of the same table as Cpu.CiscoGen2, so one CPU index reads both
            /// load and memory.
            /// </summary>
            public static class CiscoGen4
            {
                public const string CpmCpuMemoryUsed = "1.3.6.1.4.1.9.9.109.1.1.1.1.12";
                public const string CpmCpuMemoryFree = "1.3.6.1.4.1.9.9.109.1.1.1.1.13";
            }

            /// <summary>
            /// Two total/used pairs, both complete scalars ending in ".0".
            /// </summary>
            public static class F5BigIP
            {
                public const string sysStatMemoryTotal = "1.3.6.1.4.1.3375.2.1.1.2.1.44.0";
                public const string sysStatMemoryUsed = "1.3.6.1.4.1.3375.2.1.1.2.1.45.0";

                public const string sysHostMemoryTotal = "1.3.6.1.4.1.3375.2.1.7.1.1.0";
                public const string sysHostMemoryUsed = "1.3.6.1.4.1.3375.2.1.7.1.2.0";
            }

            public static class Foundry
            {
                public const string snAgGblDynMemTotal = "1.3.6.1.4.1.1991.1.1.2.1.54.0"; //total  memory
                public const string snAgGblDynMemFree = "1.3.6.1.4.1.1991.1.1.2.1.55.0"; //free  memory
            }

            /// <summary>
            /// The percentage and size columns share rows with Cpu.H3CGen1, so the entity index
            /// used for CPU load also selects the matching memory row.
            /// </summary>
            public static class H3CGen1
            {
                public const string h3cEntityExtMemUsagePercentage = "1.3.6.1.4.1.2011.10.2.6.1.1.1.1.8.";
                public const string h3cEntityExtMemSize = "1.3.6.1.4.1.2011.10.2.6.1.1.1.1.10.";
            }

            public static class H3CGen2
            {
                public const string hh3cEntityExtMemUsagePercentage = "1.3.6.1.4.1.25506.2.6.1.1.1.1.8.";
                public const string hh3cEntityExtMemSize = "1.3.6.1.4.1.25506.2.6.1.1.1.1.10.";
            }

            public static class HP
            {
                public const string coUsInfoRamTotal = "1.3.6.1.4.1.8744.5.21.1.1.9.0"; //RAM Total 
                public const string coUsInfoRamFree = "1.3.6.1.4.1.8744.5.21.1.1.10.0"; //RAM Free
                public const string coUsInfoRamBuffer = "1.3.6.1.4.1.8744.5.21.1.1.11.0"; //RAM Buffer
                public const string coUsInfoRamCached = "1.3.6.1.4.1.8744.5.21.1.1.12.0"; //RAM Cached
            }

            /// <summary>
            /// hrMemorySize is a scalar in kilobytes; hrSwRunPerfMem ends in a dot and takes a
            /// running-software index, giving that process's memory in kilobytes.
            /// </summary>
            public static class HostResources
            {
                public const string hrMemorySize = "1.3.6.1.2.1.25.2.2.0";
                public const string hrSwRunPerfMem = "1.3.6.1.2.1.25.5.1.1.2.";
            }

            /// <summary>
            /// Complete scalars for free and used memory.
            /// </summary>
            public static class HuaweiH3CRouter
            {
                public const string hwFreeMemory = "1.3.6.1.4.1.2011.2.2.5.2.0";
                public const string hwUsedMemory = "1.3.6.1.4.1.2011.2.2.5.1.0";
            }

            /// <summary>
            /// Columns ending in a dot; size and free for the same row index give the used amount
            /// as their difference.
            /// </summary>
            public static class HuaweiH3CSwitch
            {
                public const string hwMemSize = "1.3.6.1.4.1.2011.6.1.2.1.1.2.";
                public const string hwMemFree = "1.3.6.1.4.1.2011.6.1.2.1.1.3.";
            }

            /// <summary>
            /// All three are complete scalars ending in ".0".
            /// </summary>
            public static class JuniperERX
            {
                public const string juniSystemMemUtilPct = "1.3.6.1.4.1.4874.2.2.2.1.1.3.0";
                public const string juniSystemMemCapacity = "1.3.6.1.4.1.4874.2.2.2.1.1.4.0";
                public const string juniSystemMemKBytesCapacity = "1.3.6.1.4.1.4874.2.2.2.1.1.23.0";
            }

            public static class JuniperJunOS
            {
                public const string jnxOperatingMemoryRE0 = "1.3.6.1.4.1.2636.3.1.13.1.15.9.1.0.0"; //Juniper RE0 memory utilization
                public const string jnxOperatingBufferRE0 = "1.3.6.1.4.1.2636.3.1.13.1.11.9.1.0.0"; //Juniper RE0 memory buffer pool utilization
                public const string jnxOperatingMemoryRE1 = "1.3.6.1.4.1.2636.3.1.13.1.15.9.2.0.0"; //Juniper RE1 memory utilization
                public const string jnxOperatingBufferRE1 = "1.3.6.1.4.1.2636.3.1.13.1.11.9.2.0.0"; //Juniper RE1 memory buffer pool utilization
            }

            public static class JuniperSSGNetscreen
            {
                public const string JuniperSSGNetscreenMemAllocate = "1.3.6.1.4.1.3224.16.2.1";
                public const string JuniperSSGNetscreenMemLeft = "1.3.6.1.4.1.3224.16.2.2";
            }

            /// <summary>
            /// Values are in kilobytes; each ends in a dot, and appending "0" gives the scalar, for
            /// example memTotalReal + "0" becomes "1.3.6.1.4.1.2021.4.5.0".
            /// </summary>
            public static class NetSNMP
            {
                public const string memTotalReal = "1.3.6.1.4.1.2021.4.5.";
                public const string memAvailReal = "1.3.6.1.4.1.2021.4.6.";
                public const string memCached = "1.3.6.1.4.1.2021.4.15.";
                public const string memBuffer = "1.3.6.1.4.1.2021.4.14.";
            }

            /// <summary>
            /// Bare columns without a trailing dot; Cisco.NexusCpuStats.MemUtil aliases
            /// cseSysMemoryUtilization.
            /// </summary>
            public static class Nexus
            {
                public const string cseSysMemoryUtilization = "1.3.6.1.4.1.9.9.305.1.1.2";
                public const string ceExtNVRAMSize = "1.3.6.1.4.1.9.9.195.1.1.1.2";
                public const string ceExtNVRAMUsed = "1.3.6.1.4.1.9.9.195.1.1.1.3";
            }

            public static class OpenVMS
            {
                public const string cpqHoPhysicalMemorySize = "1.3.6.1.4.1.232.11.2.13.1.";
                public const string cpqHoPhysicalMemoryFree = "1.3.6.1.4.1.232.11.2.13.2.";
            }

            /// <summary>
            /// Const aliases of the OpenVMS pair, so both names hold the same two prefixes.
            /// </summary>
            public static class Cpq
            {
                public const string cpqHoPhysicalMemorySize = OpenVMS.cpqHoPhysicalMemorySize;
                public const string cpqHoPhysicalMemoryFree = OpenVMS.cpqHoPhysicalMemoryFree;
            }

            /// <summary>
            /// The same used and free columns as CiscoGen3, written with a trailing dot so a pool
            /// index can be appended directly.
            /// </summary>
            public static class Cisco
            {
                public const string CiscoMemoryPoolUsed = "1.3.6.1.4.1.9.9.48.1.1.1.5.";
                public const string CiscoMemoryPoolFree = "1.3.6.1.4.1.9.9.48.1.1.1.6.";

                public static class NexusCpuStats
                {
                    public const string MemUtil = Nexus.cseSysMemoryUtilization;
                }
            }

            /// <summary>
            /// Aliases of the NetSNMP group under shorter names; FreeReal refers to memAvailReal.
            /// </summary>
            public static class SNMP
            {
                public static class NetSnmp
                {
                    public const string TotalReal = NetSNMP.memTotalReal;
                    public const string FreeReal = NetSNMP.memAvailReal;
                    public const string CachedMem = NetSNMP.memCached;
                    public const string BufferMem = NetSNMP.memBuffer;
                }
            }

            /// <summary>
            /// Size, used and free are all complete scalars.
            /// </summary>
            public static class Rapid
            {
                public const string rcSysDramSize = "1.3.6.1.4.1.2272.1.1.46.0";
                public const string rcSysDramUsed = "1.3.6.1.4.1.2272.1.1.47.0";
                public const string rcSysDramFree = "1.3.6.1.4.1.2272.1.1.48.0";
            }

            /// <summary>
            /// Columns ending in a dot; each needs a row index appended.
            /// </summary>
            public static class RiverDelta
            {
                public const string rdnTotalAllocatableMem = "1.3.6.1.4.1.4981.1.20.1.1.1.4.";
                public const string rdnTotalMemAllocated = "1.3.6.1.4.1.4981.1.20.1.1.1.5.";
                public const string rdnTotalFreeMem = "1.3.6.1.4.1.4981.1.20.1.1.1.6.";
            }
        }

        /// <summary>
        /// Storage type values compared with the reply from Volume_StorageType. The standard
        /// entries have no trailing dot because a reply must equal them exactly; the entries
        /// commented +volIndx end in a dot and need a volume index appended.
        /// </summary>
        public static class VolumeType
        {
            public const string Other = "1.3.6.1.2.1.25.2.1.1";
            public const string RAM = "1.3.6.1.2.1.25.2.1.2";
            public const string NovellAllocMemoryPool = "1.3.6.1.4.1.23.2.27.2.1.3."; // +volIndx
            public const string NovellCacheBuffers = "1.3.6.1.4.1.23.2.27.2.1.4."; // +volIndx
            public const string NovellCacheMovableMemory = "1.3.6.1.4.1.23.2.27.2.1.5."; // +volIndx
            public const string NovellCacheNonMovablePool = "1.3.6.1.4.1.23.2.27.2.1.6."; // +volIndx
            public const string NovellCodeAndDataMemory = "1.3.6.1.4.1.23.2.27.2.1.7."; // +volIndx
            public const string NovellDOSMemory = "1.3.6.1.4.1.23.2.27.2.1.8."; // +volIndx
            public const string VirtualMemory = "1.3.6.1.2.1.25.2.1.3";
            /// <summary>
            /// A storage row whose type reply equals exactly "1.3.6.1.2.1.25.2.1.4" is a fixed
            /// disk; a trailing dot or an extra arc on either side would make the equality test
            /// fail.
            /// </summary>
            public const string FixedDisk = "1.3.6.1.2.1.25.2.1.4";
            public const string NovellVolume = "1.3.6.1.4.1.23.2.27.2.1.1."; // +volIndx
            public const string RemovableDisk = "1.3.6.1.2.1.25.2.1.5";
            public const string FloppyDisk = "1.3.6.1.2.1.25.2.1.6";
            public const string CompactDisk = "1.3.6.1.2.1.25.2.1.7";
            public const string RAMDisk = "1.3.6.1.2.1.25.2.1.8";
            public const string FlashMemory = "1.3.6.1.2.1.25.2.1.9";
            public const string NetworkDisk = "1.3.6.1.2.1.25.2.1.10";
        }
    }
}
