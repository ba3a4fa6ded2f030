/*
 * Adapts raw host data into the asset interfaces the rest of the program reads. Some classes wrap
 * objects from the VimApi host model: LUNs, CPU packages, physical and virtual NICs, and numeric
 * sensors. The classes derived from BaseCim, plus MemoryInfo and Chassis, read named string
 * properties from a Wbem CimInstance. HostCpu and PhysicalNicInfo combine both sources, and fall
 * back to empty strings or null when no CIM counterpart was supplied. Numeric CIM codes become
 * names through CimManager enums or local string tables, with out-of-range codes mapped to 0 or to
 * the first table entry.
 */
using System;
using VimApi;
using Wbem;

namespace EvteTo.AssetClasses
{
    /// <summary>
    /// Immutable pair of a numeric code and its display name; the CIM readers below use (-1, "")
    /// when the property is empty.
    /// </summary>
    internal struct EnumValues : IEnumValues
    {
        private int _iVal;
        private string _strVal;

        public EnumValues(int iVal, string sVal)
        {
            _iVal = iVal;
            _strVal = sVal;
        }

        #region EnumValues Members

        public string StringValue { get { return _strVal; } }
        public int NumericValue { get { return _iVal; } }

        #endregion
    }

    internal class HostLun : IMediaAccessDevice
    {
        protected ScsiLun _scsiLun;

        public HostLun(ScsiLun scsiLun)
        {
            _scsiLun = scsiLun;
        }

        #region IMediaAccessDevice Members

        /// <summary>
        /// Drops the first four characters of the canonical name, so a 20-character name yields its
        /// last 16; a name shorter than four characters makes Substring throw.
        /// </summary>
        public string Uuid { get { return _scsiLun.canonicalName.Substring(4); } }
        public string DeviceType { get { return _scsiLun.deviceType; } }
        /// <summary>
        /// Appends the canonical name in parentheses unless the display name already contains it,
        /// e.g. "Local disk" with canonical name "abc" gives "Local disk (abc)", while "Local disk
        /// (abc)" is returned unchanged.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string s = "(" + _scsiLun.canonicalName + ")";
                if (_scsiLun.displayName.Contains(s))
                    return _scsiLun.displayName;
                return _scsiLun.displayName + " " + s;
            }
        }
        public string Model { get { return _scsiLun.model; } }
        public string SerialNumber { get { return _scsiLun.serialNumber; } }
        public string Vendor { get { return _scsiLun.vendor; } }
        /// <summary>
        /// Only the first reported state is used, and a missing or empty list yields unknownState;
        /// parsing ignores case but throws when the text names no ScsiLunState member.
        /// </summary>
        public ScsiLunState GetOperationalState() 
        {
            if (_scsiLun.operationalState == null || _scsiLun.operationalState.Length == 0)
            {
                return ScsiLunState.unknownState;
            }
            else
            {
                string state = _scsiLun.operationalState[0];
                return (ScsiLunState)Enum.Parse(typeof(ScsiLunState), state, true);
            }
        }

        #endregion

        #region IAsset Members

        public string Name { get { return _scsiLun.displayName; } }


        #endregion
    }

    /// <summary>
    /// Built only from HostScsiDisk objects, so the cast in Capacity holds for every instance made
    /// through this constructor.
    /// </summary>
    internal class LogicalDrive : HostLun, ILogicalDrive
    {
        public LogicalDrive(HostScsiDisk lun) :base(lun) {}

        #region ILogicalDrive Members

        public long Capacity 
        {
            get
            {
                long capacity = 0;
                HostScsiDisk disk = (HostScsiDisk)_scsiLun;
                try
                {
                    // Block count times block size, e.g. 2,000,000 blocks of 512 give
                    // 1,024,000,000; any exception here, such as a missing capacity object, leaves
                    // the result at 0.
                    capacity = disk.capacity.block * disk.capacity.blockSize;
                }
                catch { }
                return capacity;
            }
        }

        #endregion
    }

    /// <summary>
    /// Combines a VimApi CPU package with its host and an optional CIM processor; every CIM-backed
    /// member returns an empty string or null when no CIM processor was given.
    /// </summary>
    internal class HostCpu : IHostCpuInfo
    {
        private HostCpuPackage _cpuPkg;
        private HostSystem _host;
        private ICimCpu _cimCpu;

        public HostCpu(HostSystem host, HostCpuPackage cpuPkg, ICimCpu cimCpu)
        {
            _host = host;
            _cpuPkg = cpuPkg;
            _cimCpu = cimCpu;
        }

        #region IHostCpuInfo Members

        public string Name { get { return _cpuPkg.description; } }
        /// <summary>
        /// Parts are joined with no separator between vendor and data width, and the CIM parts are
        /// empty when none was supplied, e.g. vendor "v" and data width "64" start the text as
        /// "v64".
        /// </summary>
        public string Description { get { return String.Concat(Vendor, DataWidth, "  Family ", Family, "  Stepping ", Stepping); } }
        /// <summary>
        /// Hertz divided by one million with truncation, e.g. 2,394,000,000 gives 2394.
        /// </summary>
        public long CpuSpeed { get { return _cpuPkg.hz / 1000000; } }
        public int CpuIndex { get { return _cpuPkg.index; } }
        /// <summary>
        /// Total host cores divided by the package count, e.g. 16 cores over 2 packages gives 8 per
        /// package.
        /// </summary>
        public int NumCpuCores { get { return (_host.NumCpuCores / _host.NumCpuPackages); } }
        public string Vendor { get { return _cpuPkg.vendor; } }
        public string ElementName { get { return _cimCpu != null? _cimCpu.ElementName : ""; } }

        #endregion

        #region IHardwareAsset Members

        public IEnumValues GetEnabledState() { return _cimCpu != null ? _cimCpu.GetEnabledState() : null; }
        public IEnumValues GetHealthState() { return _cimCpu != null ? _cimCpu.GetHealthState() : null; }
        /// <summary>
        /// Built from the package index, e.g. index 0 gives "CPU0".
        /// </summary>
        public string DeviceID { get { return String.Format("CPU{0}", CpuIndex.ToString()); } }

        #endregion

        #region ICimCpu Members

        public string DataWidth { get { return _cimCpu != null ? _cimCpu.DataWidth : ""; } }
        public string Role { get { return _cimCpu != null ? _cimCpu.Role : ""; } }
        public string Family { get { return _cimCpu != null ? _cimCpu.Family : ""; } }
        public string Stepping { get { return _cimCpu != null ? _cimCpu.Stepping : ""; } }

        #endregion
    }

    /// <summary>
    /// Pairs a VimApi physical NIC with an optional CIM NIC; enabled and health state are null when
    /// there is no CIM side.
    /// </summary>
    internal class PhysicalNicInfo : IPhysicalNicInfo
    {
        private PhysicalNic _pNic;
        ICimNic _cimNic;

        public PhysicalNicInfo(PhysicalNic pNic, ICimNic cimNic)
        {
            _pNic = pNic;
            _cimNic = cimNic;
        }

        #region IHardwareAsset Members

        public IEnumValues GetEnabledState() { return _cimNic != null ? _cimNic.GetEnabledState() : null; }
        public IEnumValues GetHealthState() { return _cimNic != null ? _cimNic.GetHealthState() : null; }
        public string DeviceID { get { return _pNic.device; } }
        #endregion

        #region IPhysicalNicInfo Members

        public string DeviceName { get { return _pNic.device; } }
        public string Driver { get { return _pNic.driver; } }
        public string Mac { get { return _pNic.mac; } }
        /// <summary>
        /// Empty unless the spec, its IP settings and the address are all present.
        /// </summary>
        public string Ip
        {
            get
            {
                string s = "";
                if (_pNic.spec != null && _pNic.spec.ip != null && _pNic.spec.ip.ipAddress != null)
                    s = _pNic.spec.ip.ipAddress.ToString();
                return s;
            }
        }
        public string WakeOnLanSupported 
        { 
            get 
            { 
                return _pNic.wakeOnLanSupported.ToString();
            } 
        }
        /// <summary>
        /// Empty when the NIC has no spec or IP settings; otherwise the string form of the DHCP
        /// flag.
        /// </summary>
        public string Dhcp
        {
            get
            {
                string s = "";
                if (_pNic.spec != null && _pNic.spec.ip != null)
                {
                    s = _pNic.spec.ip.dhcp.ToString();
                }

                return s;
            }
        }
        /// <summary>
        /// Empty when linkSpeed is null; IsDuplex likewise reports false in that case.
        /// </summary>
        public string SpeedMb
        {
            get 
            {
                string s = "";
                if (_pNic.linkSpeed != null)
                {
                    s = _pNic.linkSpeed.speedMb.ToString();
                }
                
                return s;
            }
        }

        public bool IsDuplex
        {
            get
            {
                bool duplex = false;
                if (_pNic.linkSpeed != null)
                {
                    duplex = _pNic.linkSpeed.duplex;
                }
                
                return duplex;
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps a host virtual NIC. Ip and Dhcp swallow any exception from the spec chain, so a
    /// missing spec or IP setting gives an empty string rather than an error.
    /// </summary>
    internal class VirtualNicInfo : INicInfo
    {
        private HostVirtualNic _vnic;

        public VirtualNicInfo(HostVirtualNic vNic)
        {
            _vnic = vNic;
        }

        #region INicInfo Members

        public string DeviceName { get { return _vnic.device;} }
        public string Ip
        {
            get
            {
                string s="";
                try
                {
                    s = _vnic.spec.ip.ipAddress.ToString();
                }
                catch {}
                return s;
            }
        }
        public string Mac { get { return _vnic.spec != null? _vnic.spec.mac : ""; } }
        
        public string Dhcp
        {
            get
            {
                string s="";
                try
                {
                    s = _vnic.spec.ip.dhcp.ToString();
                }
                catch {}
                return s;
            }
        }
        #endregion
    }

    internal class HostNumericSensorInfoEx : INumericSensorInfo
    {
        private HostNumericSensorInfo _nsInfo;

        public HostNumericSensorInfoEx(HostNumericSensorInfo original)
        {
            _nsInfo = original;
        }

        #region INumericSensorInfo Members

        public string BaseUnits { get { return _nsInfo.baseUnits; } }
        public string RateUnits { get { return _nsInfo.rateUnits; } }
        public long CurrentReading { get { return _nsInfo.currentReading; } }
        public string HealthState { get { return _nsInfo.healthState.label; } }
        public string Name 
        {
            get 
            {
                // Cuts the name at its last hyphen, e.g. "Fan 1 - Speed" becomes "Fan 1". With no
                // hyphen, or only one at position 0, the whole name is kept and trimmed.
                int index = _nsInfo.name.LastIndexOf('-');
                if (index < 1)
                    index = _nsInfo.name.Length;

                return _nsInfo.name.Substring(0, index).Trim();
            }
        }
        public string SensorType { get { return _nsInfo.sensorType; } }
        public int UnitModifier { get { return _nsInfo.unitModifier; } }

        #endregion

        /// <summary>
        /// The sensor's health label, as the DIMM status lists it after the sensor's name.
        /// </summary>
        public override string ToString() { return HealthState; }
    }

    /// <summary>
    /// Common reader for CIM instances: each property is looked up by name in the instance's
    /// Properties collection, and its string value is returned.
    /// </summary>
    internal abstract class BaseCim
    {
        protected CimInstance _cimInstance;

        protected BaseCim(CimInstance cimInstance)
        {
            _cimInstance = cimInstance;
        }

        #region IHardwareAsset Members

        public string ElementName { get { return _cimInstance.Properties["ElementName"].Value; } }

        public IEnumValues GetEnabledState()
        {
            // get value string
            string sVal = _cimInstance.Properties["EnabledState"].Value;
            if (string.IsNullOrEmpty(sVal))
                return new EnumValues(-1, "");

            // get numeric value
            int iVal = Convert.ToInt32(sVal);
	        // Codes larger than the member count minus one are replaced by 0, e.g. with 10 members
	        // a code of 12 becomes 0. Enum.GetName gives null for a code that matches no defined
	        // member, and a non-numeric value has already made Convert.ToInt32 throw.
	        Array values = Enum.GetValues(typeof(CimManager.EnabledState));
	        if (iVal > values.Length - 1)
		        iVal = 0;

            string strVal = Enum.GetName(typeof(CimManager.EnabledState), iVal);

            return new EnumValues(iVal, strVal);
        }

        public string DeviceID { get { return _cimInstance.Properties["DeviceID"].Value; } }

        public IEnumValues GetHealthState()
        {
            // get value string
            string sVal = _cimInstance.Properties["HealthState"].Value;
            if (string.IsNullOrEmpty(sVal))
                return new EnumValues(-1, "");

            // get numeric value
            int iVal = Convert.ToInt32(sVal);
            // Health codes above 30 map to 0 before the name lookup, e.g. 35 becomes 0 while 25
            // keeps its own code. An empty value yields (-1, ""), and a code with no
            // CimManager.HealthState member gets a null name.
            if (iVal > 30)
                iVal = 0;

            // get string value
            string strVal = Enum.GetName(typeof(CimManager.HealthState), iVal);

            return new EnumValues(iVal, strVal);
        }
        #endregion
    }

    /// <summary>
    /// RAID controller view of a CIM instance. Its DeviceID reads the Name property and hides,
    /// rather than overrides, the base DeviceID, so a caller holding a BaseCim reference still
    /// reads the DeviceID property.
    /// </summary>
    internal class RaidController : BaseCim, IRaidController
    {
        public RaidController(CimInstance instance): base(instance)
        { }

        #region IStorageVolume Members

        public string DeviceID { get { return _cimInstance.Properties["Name"].Value; } }
        public string BlockSize { get { return _cimInstance.Properties["BlockSize"].Value; } }
        public string NumberOfBlocks { get { return _cimInstance.Properties["NumberOfBlocks"].Value; } }
        public string DataRedundancy { get { return _cimInstance.Properties["DataRedundancy"].Value; } }

        #endregion
    }

    /// <summary>
    /// Storage volume view; its GetHealthState hides the base method but applies the same mapping,
    /// so both routes give the same result.
    /// </summary>
    internal class StorageVolume : BaseCim, IStorageVolume
    {
        public StorageVolume(CimInstance instance) : base(instance) { }

        #region IStorageVolume Members

        public string DeviceID { get { return _cimInstance.Properties["DeviceID"].Value; } }
        public string BlockSize { get {return _cimInstance.Properties["BlockSize"].Value;}}
        public string NumberOfBlocks { get { return _cimInstance.Properties["NumberOfBlocks"].Value; } }
        public string DataRedundancy { get { return _cimInstance.Properties["DataRedundancy"].Value; } }
        public string Name { get { return _cimInstance.Properties["Name"].Value; } }
        public string Caption { get { return _cimInstance.Properties["Caption"].Value; } }

        public IEnumValues GetHealthState()
        {
            // get value string
            string sVal = _cimInstance.Properties["HealthState"].Value;
            if (string.IsNullOrEmpty(sVal))
                return new EnumValues(-1, "");

            // get numeric value
            int iVal = Convert.ToInt32(sVal);
            if (iVal > 30)
                iVal = 0;

            // get string value
            string strVal = Enum.GetName(typeof(CimManager.HealthState), iVal);

            return new EnumValues(iVal, strVal);
        }

        #endregion
    }

    /// <summary>
    /// Fan view of a CIM instance whose readings come from a matching CIM sensor found through the
    /// server, so SetServiceInstance must be called before GetTachReading or GetBaseUnit.
    /// </summary>
    internal class Fan : BaseCim, IFan
    {
        public Fan(CimInstance cim) : base(cim) {}

        #region IFan Members
        private ServiceInstance _Server;

        public void SetServiceInstance(ServiceInstance s)
        {
            _Server = s;
        }

        /// <summary>
        /// Looks the sensor up by this fan's DeviceID; no match gives null, otherwise the reading
        /// scaled by its unit modifier. Unlike GetBaseUnit, nothing here catches exceptions.
        /// </summary>
        public double? GetTachReading() 
        {
            ICimSensor sensor = _Server.GetCimSensor(DeviceID);
            if (sensor == null)
                return null;

            return sensor.CookedReading;
        }

        /// <summary>
        /// Maps the sensor's numeric base unit onto BASE_UNITS; no matching sensor, or any
        /// exception during the lookup, leaves Unknown. Enum.ToObject also accepts numbers with no
        /// named member.
        /// </summary>
        public BASE_UNITS GetBaseUnit()
        {
            BASE_UNITS ret = BASE_UNITS.Unknown;

            try
            {
                ICimSensor sensor = _Server.GetCimSensor(DeviceID);
                if (sensor == null)
                    return ret;

                ret = (BASE_UNITS)Enum.ToObject(typeof(BASE_UNITS), sensor.BaseUnit);
            }
            catch (Exception)
            {
            }

            return ret;
        }
        public string VariableSpeed { get { return _cimInstance.Properties["VariableSpeed"].Value; } }
        /// <summary>
        /// An empty value is returned unchanged, null or empty; codes above 3 map to 0 before the
        /// name lookup in CimManager.FanControlMode.
        /// </summary>
        public string GetControlMode() 
        {
            // get value string
            string sVal = _cimInstance.Properties["ControlMode"].Value;
            if (string.IsNullOrEmpty(sVal))
                return sVal;

            // get numeric value
            int iVal = Convert.ToInt32(sVal);
            if (iVal > 3)
                iVal = 0;

            // get string value
            return Enum.GetName(typeof(CimManager.FanControlMode), iVal);
        }
        public string ActiveCooling{  get { return _cimInstance.Properties["ActiveCooling"].Value; }	}


        #endregion
    }

    internal class DiskDrive : BaseCim, IDiskDrive
    {
        /// <summary>
        /// Card names indexed by the CardType code; codes outside the table fall back to the first
        /// entry.
        /// </summary>
        static string[] s_CardTypes = new string[] { "Unknown", "Integrate RAID SAS", "MegaRAID Sas" };
        public DiskDrive(CimInstance cim) : base(cim) {}

        #region IDiskDrive Members

        /// <summary>
        /// An empty value gives (0, ""). Non-numeric text parses as 0, and an out-of-range code
        /// keeps its number but takes the first name, e.g. "5" gives (5, "Unknown").
        /// </summary>
        public IEnumValues CardType
        {
            get
            {
                string strVal = _cimInstance.Properties["CardType"].Value;
                if (string.IsNullOrEmpty(strVal))
                    return new EnumValues(0, "");

                int iVal = 0;
                int.TryParse(strVal, out iVal);

                string cardName = (iVal >= 0 && iVal < s_CardTypes.Length) ? s_CardTypes[iVal] : s_CardTypes[0];
                return new EnumValues(iVal, cardName);

            }
        }
        public string BlockSize { get { return _cimInstance.Properties["BlockSize"].Value; } }
        public string NumberOfBlocks { get { return _cimInstance.Properties["NumberOfBlocks"].Value; } }

        /// <summary>
        /// Block count times block size as text, e.g. 1000 blocks of 512 give "512000". The result
        /// is null when either property is empty, and a non-numeric value throws in
        /// Convert.ToInt64.
        /// </summary>
        public string Capacity
        {
            get
            {
                if (string.IsNullOrEmpty(BlockSize) || string.IsNullOrEmpty(NumberOfBlocks))
                    return null;

                return (Convert.ToInt64(NumberOfBlocks) * Convert.ToInt64(BlockSize)).ToString();
            }
        }
        #endregion
    }

    internal class PowerSupply : BaseCim, IPowerSupply
    {
        public PowerSupply(CimInstance cim) : base(cim) { }
    }

    internal class MemoryInfo : IMemoryInfo
    {
        /// <summary>
        /// Type names indexed by the CIM MemoryType code; unparsable text, or a code at or beyond
        /// the end of the table, falls back to the first entry.
        /// </summary>
        private static string[] s_MemoryType = new string[] 
        {"Unknown","Other","DRAM","Synchronous DRAM","CacheDRAM","EDO","EDRAM","VRAM","SRAM","RAM","ROM",
         "Flash","EEPROM","FEPROM","EPROM","CDRAM","3DRAM","SDRAM","SGRAM","RDRAM","DDR","DDR-2","BRAM"};

        private CimInstance _cimInstance;

        public MemoryInfo(CimInstance cim) { _cimInstance = cim; }

        #region IMemoryInfo Members

        public string PartNumber { get { return _cimInstance.Properties["PartNumber"].Value; } }
        public string SerialNumber { get { return _cimInstance.Properties["SerialNumber"].Value; } }
        public string MemoryType
        {
            get
            {
                int index = 0;
                Int32.TryParse(_cimInstance.Properties["MemoryType"].Value, out index);
                if (index >= s_MemoryType.Length)
                    index = 0;

                return s_MemoryType[index];
            }
        }
        public string Manufacturer { get { return _cimInstance.Properties["Manufacturer"].Value; } }
        public string Speed { get { return _cimInstance.Properties["MaxMemorySpeed"].Value; } }
        /// <summary>
        /// Capacity divided by 1024 with truncation, e.g. "8388608" gives "8192"; Int64.Parse
        /// throws when the value is missing or not numeric.
        /// </summary>
        public string Capacity
        {
            get
            {
                long iVal = Int64.Parse(_cimInstance.Properties["Capacity"].Value);
                return (iVal / 1024).ToString();
            }
        }
        public string Location { get { return _cimInstance.Properties["Description"].Value; } }

        #endregion
    }

    internal class Chassis : IChassis
    {
        private CimInstance _cimInstance;

        public Chassis(CimInstance cim) { _cimInstance = cim; }

        #region IChassis Members

        public string SerialNumber { get { return _cimInstance.Properties["SerialNumber"].Value; } }
        public string Model { get { return _cimInstance.Properties["Model"].Value; } }
        public string Uuid { get { return _cimInstance.Properties["uuid"].Value; } }
        public string Manufacturer { get { return _cimInstance.Properties["Manufacturer"].Value; } }
        public string ElementName { get { return _cimInstance.Properties["ElementName"].Value; } }

        #endregion
    }

    internal class CimNic : BaseCim, ICimNic
    {
        public CimNic(CimInstance cim) : base(cim) { }
    }

    /// <summary>
    /// CIM numeric sensor; each reading parses its property with TryParse, so a missing or
    /// non-numeric value counts as 0.
    /// </summary>
    internal class CimSensor : BaseCim, ICimSensor
    {
        public CimSensor(CimInstance cim) : base(cim) {}

        #region ICookedReading Members

        public int BaseUnit
        {
            get
            {
                int eVal= 0;
                int.TryParse(_cimInstance.Properties["BaseUnits"].Value, out eVal);
                return eVal;
            }
        }

        public int CurrentReading
        {
            get
            {
                int iVal = 0;
                int.TryParse(_cimInstance.Properties["CurrentReading"].Value, out iVal);
                return iVal;
            }
        }

        public int UnitModifier
        {
            get
            {
                int eVal = 0;
                int.TryParse(_cimInstance.Properties["UnitModifier"].Value, out eVal);
                return eVal;
            }
        }

        /// <summary>
        /// Raw reading scaled by ten to the power of the unit modifier, e.g. 4500 with modifier -2
        /// gives 45.0; with both values missing the result is 0.
        /// </summary>
        public double CookedReading
        {
            get
            {
                double ret = CurrentReading;
                return ret * Math.Pow(10, UnitModifier);
            }
        }

        #endregion
    }

    internal class CimCpu : BaseCim, ICimCpu
    {
        public CimCpu(CimInstance cim) : base(cim) { }

        #region ICimCpu Members
        public string DataWidth { get { return _cimInstance.Properties["DataWidth"].Value; } }
        public string Role { get { return _cimInstance.Properties["Role"].Value; } }
        public string Family { get { return _cimInstance.Properties["Family"].Value; } }
        public string Stepping { get {return _cimInstance.Properties["Stepping"].Value;} }

        #endregion
    }
}
