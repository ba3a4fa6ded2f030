using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using log4net;
using Wbem;
using VimApi;
using VMDatacenter = EvteTo.Datacenter;
using EvteTo.LicenseManagerClass;
using EvteTo.AssetClasses;

namespace EvteTo {


	/// <summary>
	/// EvteTo ServiceInstance class
	/// </summary>
	internal sealed class ServiceInstance : IServiceInstance {


		/// <summary>
		/// ServiceContent object for VI SDK session.
		/// </summary>
		private ServiceContent _ServiceContent;

		/// <summary>
		/// A ManagedObjectReference to a ServiceInstance that represents the service provider.
		/// </summary>
		private ManagedObjectReference _EvteToServiceInstance;

		/// <summary>
		/// The root folder of the side.
		/// </summary>
		private ManagedObjectReference _RootFolder;

		private String _serverType = "";
		private String _serverName = "";

		/// <summary>
		/// User session object.
		/// </summary>
		private UserSession _UserSession;

		/// <summary>
		/// VimService object for VI SDK session.
		/// </summary>
		private VimService _VimService;

		/// <summary>
		/// Lock object.
		/// </summary>
		private Object _lockObject = new Object();

		/// <summary>
		/// License Manager.
		/// </summary>
		private LicenseManager _LicenseManager;

		/// <summary>
		/// The DataCenters.
		/// </summary>
		private SortedList<String, VMDatacenter.DataCenter> _DataCenters = new SortedList<string, EvteTo.Datacenter.DataCenter>();

		/// <summary>
		/// The hosts.
		/// </summary>
		private SortedList<String, HostSystem> _Hosts = new SortedList<string, HostSystem>();

		/// <summary>
		/// The virtual machines.
		/// </summary>
		private SortedList<String, VirtualMachine> _VMs = new SortedList<string, VirtualMachine>();

		/// <summary>
		/// The data stores.
		/// </summary>
		private SortedList<String, DataStore> _DataStores = new SortedList<string, DataStore>();

		/// <summary>
		/// The folders.
		/// </summary>
		private SortedList<String, Folder> _Folders = new SortedList<String, Folder>();

		/// <summary>
		/// The Compute Resources and Cluster Compute Resources
		/// </summary>
		private SortedList<String, ComputeResource> _ComputeResources = new SortedList<string, ComputeResource>();

		/// <summary>
		/// The Resource Pools
		/// </summary>
		private SortedList<String, ResourcePool> _ResourcePools = new SortedList<string, ResourcePool>();

		/// <summary>
		/// The Physical LogicalDrives
		/// </summary>
		private SortedList<String, ILogicalDrive> _LogicalDrives = new SortedList<string, ILogicalDrive>();


		/// <summary>
		/// The Fans
		/// </summary>
		private SortedList<String, IFan> _Fans = new SortedList<string, IFan>();

		/// <summary>
		/// The Power Supplies
		/// </summary>
		private SortedList<String, IPowerSupply> _PowerSupplies = new SortedList<string, IPowerSupply>();

		/// <summary>
		/// The RAID Controllers
		/// </summary>
		private SortedList<String, IRaidController> _RaidControllers = new SortedList<string, IRaidController>();

		/// <summary>
		/// The Storage Volumes
		/// </summary>
		private SortedList<String, IStorageVolume> _StorageVolumes = new SortedList<string, IStorageVolume>();

		/// <summary>
		/// The Disk Drives
		/// </summary>
		private SortedList<String, IDiskDrive> _DiskDrives = new SortedList<string, IDiskDrive>();

		/// <summary>
		/// The CimSensors
		/// </summary>
		private SortedList<String, ICimSensor> _CimSensors = new SortedList<string, ICimSensor>();

		/// <summary>
		/// The CimNics
		/// </summary>
		private SortedList<String, ICimNic> _CimNics = new SortedList<string, ICimNic>();

		/// <summary>
		/// The CimCpus
		/// </summary>
		private SortedList<String, ICimCpu> _CimCpus = new SortedList<string, ICimCpu>();

		/// <summary>
		/// CIM manager.
		/// </summary>
		private CimManager _cimManager = null;

		/// <summary>
		/// Logger.
		/// </summary>
		private ILog _logger = null;

		/// <summary>
		/// The data centers.
		/// </summary>
		private IDataCenter[] _datacenters = null;

		/// <summary>
		/// Index used by the FindByUuid lookups in GetHost and GetVirtualMachine; copied from the
		/// service content once login has succeeded.
		/// </summary>
		private ManagedObjectReference _searchMOR;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceInstance"/> class.
		/// </summary>
		/// <param name="serverName">The server name.</param>
		/// <param name="userName">Name of the user.</param>
		/// <param name="password">The password.</param>
		/// <param name="useSecureConnection">if set to <c>true</c> [use secure connection].</param>
      /// <param name="portNumber">The port number to use for the WS-Man/HTTP connection data</param>
      /// <param name="cimPorts">One or more CIM port numbers that can be used.</param>		
      /// <param name="logger">An optional logger, if the logger is null, messages are written to the console.</param>
      internal ServiceInstance(String serverName,
			string userName, string password, 
			bool useSecureConnection, int portNumber,
         IEnumerable<int> cimPorts,
			ILog logger)
		{

			StringBuilder urlBuilder = new StringBuilder();
			urlBuilder.Append(useSecureConnection ? "https" : "http");
			urlBuilder.Append("://");
			urlBuilder.Append(serverName);
			urlBuilder.Append(":" + portNumber);
			urlBuilder.Append("/sdk");

			this._serverName = serverName;

			this._logger = logger;

			// Create MOR
			_EvteToServiceInstance = new ManagedObjectReference();
			// The well known fixed reference that RetrieveServiceContent requires as the entry
			// point to the service.
			_EvteToServiceInstance.type = "ServiceInstance";
			_EvteToServiceInstance.Value = "ServiceInstance";

			// Initialize VimService, we want to try 4 times since the VirtualCenter may not bother
			// with our login request right away if many are queued.
			_VimService = new VimService();
			_VimService.Url = urlBuilder.ToString();
			// The cookie container keeps the session cookie returned by Login. Without it, later
			// calls on this VimService would not be authenticated.
			_VimService.CookieContainer = new System.Net.CookieContainer();

			// Four login attempts with a three second wait between them. Only the last failure is
			// logged and rethrown, so earlier errors are dropped silently.
			for (int i = 0; i < 4; i++)
			{
				try
				{

					// Retrieve ServiceContent
					_ServiceContent = _VimService.RetrieveServiceContent(_EvteToServiceInstance);
					Log("Debug", "Logging in to evteTo server: " + serverName  + " as user: " + userName);


					// Create a session
					_UserSession = _VimService.Login(_ServiceContent.sessionManager, userName, password, null);

					Log("Debug", "User Session Key: " + _UserSession.key);
					Log("Debug", "User Session FullName: " + _UserSession.fullName);
					Log("Debug", "User Session Login Time: " + _UserSession.loginTime);
					Log("Debug", "User Session Last Active Time: " + _UserSession.lastActiveTime);
					Log("Debug", "Logged in to evteTo server: " + serverName + " as user: " + _UserSession.userName);

					break;
				}
				catch (System.Exception ex)
				{

               if (i == 3)
               {
               	Log("Error", "Cannot establish connection for username: " + userName + " Exception: " + ex.Message);
               	// rethrow
               	throw;
               }

               System.Threading.Thread.Sleep(3000);
            }
         }

         Log("Info", "Login succeeded");

         _RootFolder = _ServiceContent.rootFolder;

         _serverType = _ServiceContent.about.productLineId;

			_searchMOR = _ServiceContent.searchIndex;

			// "vpx" is the product line of a management server. Every other product line is
			// treated as a single host, and CIM hardware monitoring is set up only for those.
			if (_serverType != "vpx")
			{
            /*
            * Configure the Hardware monitoring feature.
            * Do not configure hardware monitoring if the CIM configuration data doesn't exist
            * (this will disable hardware monitoring).
            */
            if (cimPorts == null)
            {
               Log("Error", "No CIM ports were provided, CIM connection is disabled");
               // carry on, delivering virtual machine monitoring services only
               return;
            }
			   
            // create CIM browser
            _cimManager = CimManager.MakeCimManager(serverName, userName, password, cimPorts);

				if (_cimManager == null)
				{
					StringBuilder portStr = new StringBuilder();
					foreach (int port in cimPorts)
					{
						portStr.Append(port);
						portStr.Append(" ");
					}
               Log("Error", "Failed to connect to CIM interface at ports: "
               + portStr.ToString() + "  as user :" + userName);

					return;
				}
            Log("Info", "CIM connection is enabled");
			}
		}

		/// <summary>
		/// Gets the server time
		/// </summary>
		/// <value>The server time.</value>
		internal DateTime ServerTime
		{
			get { return _VimService.CurrentTime(this._EvteToServiceInstance); }
		}

		/// <summary>
		/// Gets the VI SDK session VimService object.
		/// </summary>
		/// <value>The _ VIM service.</value>
		internal VimService VimService
		{
			get { return _VimService; }
		}

		/// <summary>
		/// Gets the VI SDK session ServiceContent object.
		/// </summary>
		/// <value>The _ service content.</value>
		internal ServiceContent ServiceContent
		{
			get { return _ServiceContent; }
		}

		/// <summary>
		/// Gets the managed object reference to EvteTo instance.
		/// </summary>
		/// <value>The MOR.</value>
		internal ManagedObjectReference MOR
		{
			get { return _EvteToServiceInstance; }
		}

		#region IServiceInstance Members
		public bool IsCimEnabled
		{
			get { return this._cimManager != null; }
		}

		public CimManager CimManager
		{
			get { return this._cimManager; }
		}
		#endregion

		#region IServiceInstance Members


		/// <summary>
		/// Gets an array of DataCenter objects.
		/// </summary>
		/// <returns>array of DataCenters.</returns>
		public IDataCenter[] GetDataCenters()
		{
			// Lazy, double-checked initialisation. Datacenters are discovered once and then cached
			// for the life of the instance, so datacenters added on the server later are not seen.
			if (_datacenters == null)
			{
				lock (this._lockObject)
				{
					if (_datacenters == null)
					{
						_datacenters = ExtractFromFolders<VMDatacenter.DataCenter>("Datacenter", _RootFolder);
					}
				}
			}
			return _datacenters;
		}

		/// <summary>
		/// Gets an array IHostSystem objects.
		/// </summary>
		/// <returns>an array of HostSystems.</returns>
		public IHostSystem[] GetHosts()
		{
			List<IHostSystem> hosts = new List<IHostSystem>();
			foreach (IDataCenter datacenter in GetDataCenters())
			{
				hosts.AddRange(datacenter.GetHostSystems());
			}
			return hosts.ToArray();
		}

		/// <summary>
		/// Gets an array of orpaned VM names for a particular host.
		/// </summary>
		/// <returns>A list of orphaned VM names.</returns>
		public List<String> GetOrphanedGuestsForHost(string hostUuid)
		{
			IHostSystem host = GetHost(hostUuid);
			if (host != null)
			{
				return host.GetOrphanedGuestsNames();
			}
			return new List<String>();
		}
		/// <summary>
		/// Get the license manager for this management server.
		/// </summary>
		/// <value>The license info</value>
		public ILicenseInfo GetLicenseInfo()
		{
			// Created lazily and without a lock, so concurrent first callers may each construct a
			// manager, and the last assignment wins.
			if (this._LicenseManager == null)
			{
				this._LicenseManager = new LicenseManager(this, _ServiceContent.licenseManager);
			}
			return this._LicenseManager;
		}

		/// <summary>
		/// Returns the license key for VC.
		/// </summary>
		public String LicenseKey
		{
			get
			{
				return GetLicenseInfo().LicenseKey;
			}
		}


		/// <summary>
		/// Gets the API type.
		/// </summary>
		/// <value>The type of the API.</value>
		public String ApiType
		{
			get { return this._ServiceContent.about.apiType; }
		}

		/// <summary>
		/// Gets the API version.
		/// </summary>
		/// <value>The API version.</value>
		public String ApiVersion
		{
			get { return this._ServiceContent.about.apiVersion; }
		}

		/// <summary>
		/// Gets the full name.
		/// </summary>
		/// <value>The full name.</value>
		public String FullName
		{
			get { return this._ServiceContent.about.fullName; }
		}

		/// <summary>
		/// Gets the instance UUID.
		/// </summary>
		/// <value>The instance UUID.</value>
		public String InstanceUuid
		{
			get { return this._ServiceContent.about.instanceUuid; }
		}


		/// <summary>
		/// Gets the locale build.
		/// </summary>
		/// <value>The locale build.</value>
		public String LocaleBuild
		{
			get { return this._ServiceContent.about.localeBuild; }
		}

		/// <summary>
		/// Gets the locale version.
		/// </summary>
		/// <value>The locale version.</value>
		public String LocaleVersion
		{
			get { return this._ServiceContent.about.localeVersion; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public String Name
		{
			get { return this._ServiceContent.about.name; }
		}

		/// <summary>
		/// Gets the type of the os.
		/// </summary>
		/// <value>The type of the os.</value>
		public String OsType
		{
			get { return this._ServiceContent.about.osType; }
		}

		/// <summary>
		/// Gets the product line id.
		/// </summary>
		/// <value>The product line id.</value>
		public String ProductLineId
		{
			get { return this._ServiceContent.about.productLineId; }
		}

		/// <summary>
		/// Gets the vendor.
		/// </summary>
		/// <value>The vendor.</value>
		public String Vendor
		{
			get { return this._ServiceContent.about.vendor; }
		}

		/// <summary>
		/// Gets the version.
		/// </summary>
		/// <value>The version.</value>
		public String Version
		{
			get { return this._ServiceContent.about.version; }
		}

		public String ServerName
		{
			get { return this._serverName; }
		}

		public void SetLogger(ILog logger)
		{
			this._logger = logger;
		}




		#endregion

		/// <summary>
		/// Extracts managed object references of type from folders.
		/// </summary>
		/// <param name="morType">Type of the mor.</param>
		/// <param name="startFolder">The _start folder.</param>
		/// <returns></returns>
		internal T[] ExtractFromFolders<T>(string morType, ManagedObjectReference startFolder)
			where T : BaseManagedObject
		{
			List<ManagedObjectReference> results = new List<ManagedObjectReference>();
			ExtractFromFolders(morType, results, startFolder);
			List<T> arrayResults = new List<T>();
			foreach (ManagedObjectReference mor in results)
			{
				BaseManagedObject mObj = MakeObject(mor);
				arrayResults.Add((T)mObj);
			}
			return arrayResults.ToArray();
		}

		/// <summary>
		/// Extracts managed object references of type from folders.
		/// </summary>
		/// <param name="morType">Type of the mor.</param>
		/// <param name="arrayResults">The _array results.</param>
		/// <param name="currFolder">The current folder.</param>
		internal void ExtractFromFolders(string morType, List<ManagedObjectReference> arrayResults, ManagedObjectReference currFolder)
		{
			ManagedObjectReference folder = currFolder;
			Dictionary<String, Object> retVal = GetProperties(folder, new String[] { "childEntity" });
			// If the folder returns no childEntity property, the indexer throws
			// KeyNotFoundException. A null array would make the foreach throw.
			ManagedObjectReference[] mors = (ManagedObjectReference[])retVal["childEntity"];
			foreach (ManagedObjectReference mor in mors)
			{
				// Contains is a substring match rather than an equality test, so morType
				// "Datacenter" also matches any type whose name contains that text. Matched
				// children are not searched any deeper; only children whose type contains "Folder"
				// are recursed into.
				if (mor.type.Contains(morType))
				{
					arrayResults.Add(mor);
				}
				else if (mor.type.Contains("Folder"))
				{
					ExtractFromFolders(morType, arrayResults, mor);
				}
			}
		}

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <param name="mor">The mor.</param>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		internal Dictionary<String, Object> GetProperties(ManagedObjectReference mor, String[] properties)
		{
			PropertySpec propertySpec = new PropertySpec();
			propertySpec.all = false;
			propertySpec.pathSet = properties;
			propertySpec.type = mor.type;
			// these are properties, not methods, so do not use Traversals
			PropertySpec[] propertySpecs = new PropertySpec[] { propertySpec };
			ObjectSpec objSpec = new ObjectSpec();
			objSpec.obj = mor;
			ObjectSpec[] objSpecs = new ObjectSpec[] { objSpec };
			PropertyFilterSpec propertyFilterSpec = new PropertyFilterSpec();
			propertyFilterSpec.propSet = propertySpecs;
			propertyFilterSpec.objectSet = objSpecs;
			PropertyFilterSpec[] propertyFilterSpecs = new PropertyFilterSpec[] { propertyFilterSpec };

			ObjectContent[] ocs = null;
			// try up to 4 times with a delay of three seconds before we give up
			for (int ii = 0; ii < 4; ii++)
			{
				try
				{
					ocs = _VimService.RetrieveProperties(_ServiceContent.propertyCollector, propertyFilterSpecs);
					break;
				}
				catch (System.Exception ex)
				{

					if (ii == 3)
					{
						Log("Error", "Cannot retrieve properties for object type: " + mor.type + "  Exception: " + ex.Message + " Stack: " + ex.StackTrace);
						// rethrow
						throw;
					}
					else
					{
						System.Threading.Thread.Sleep(3000);
					}
				}
			}

			Dictionary<String, Object> propertiesResults = new Dictionary<string, object>();
			if (ocs != null)
			{
				for (int i = 0; i < ocs.Length; ++i)
				{
					DynamicProperty[] dps = ocs[i].propSet;
					if (dps != null)
					{
						for (int j = 0; j < dps.Length; ++j)
						{
							String pName = dps[j].name;
							Object pValue = dps[j].val;
							// Dictionary.Add throws if the same property name comes back twice
							// across the returned objects. Since only one object is requested,
							// each name is expected once.
							propertiesResults.Add(pName, pValue);
						}
					}
				}
			}
			return propertiesResults;
		}

		/// <summary>
		/// Logs the specified level.
		/// </summary>
		/// <param name="level">The level.</param>
		/// <param name="msg">The MSG.</param>
		internal void Log(String level, String msg)
		{
         String strMsg = "EvteTo Server : " + _serverName + " --- " + msg;
			// With no logger, every level goes to the console, including Debug, with no filtering
			// at all.
			if (this._logger == null)
			{
				// Logger not provided, write to the console
				Console.WriteLine(strMsg);
				return;
			}

			// A message is written only when log4net enables its level and the shared
			// LogLevelChangeListener level meets the threshold: Debug needs 5 or more, Warn 4,
			// Info 3, Error 2. Level names other than these four are silently dropped when a
			// logger is set.
			if (level == "Debug" && this._logger.IsDebugEnabled && LogLevelChangeListener.Instance.logLevel >= 5)
			{
				this._logger.Debug(strMsg);
				return;
			}

			if (level == "Warn" && this._logger.IsWarnEnabled && LogLevelChangeListener.Instance.logLevel >= 4)
			{
				this._logger.Warn(strMsg);
				return;
			}

			if (level == "Info" && this._logger.IsInfoEnabled && LogLevelChangeListener.Instance.logLevel >= 3)
			{
				this._logger.Info(strMsg);
				return;
			}

			if (level == "Error" && this._logger.IsErrorEnabled && LogLevelChangeListener.Instance.logLevel >= 2)
			{
				this._logger.Error(strMsg);
				return;
			}
		}

		internal BaseManagedObject MakeObject(ManagedObjectReference mor)
		{
			switch (mor.type)
			{
				case "Datacenter":
					return this.MakeDataCenter(mor);
				case "Datastore":
					return this.MakeDataStore(mor);
				case "HostSystem":
					return this.MakeHost(mor);
				case "VirtualMachine":
					return this.MakeVM(mor);
				case "ComputeResource":
					return this.MakeComputeResource(mor);
				case "ClusterComputeResource":
					return this.MakeClusterComputeResource(mor);
				case "ResourcePool":
					return this.MakeResourcePool(mor);
				default:
					throw new Exception("ServiceInstance.MakeObject Unrecognized type :" + mor.type);
			}
		}

		internal HostSystem MakeHost(ManagedObjectReference morHost)
		{
			// Double-checked creation keeps one wrapper per Value. Repeated lookups return the
			// same object, and concurrent callers cannot both add the key. The Make methods that
			// follow use the same pattern.
			if (!_Hosts.ContainsKey(morHost.Value))
			{
				lock (_Hosts)
				{
					if (!_Hosts.ContainsKey(morHost.Value))
					{
						_Hosts.Add(morHost.Value, new HostSystem(this, morHost));
					}
				}
			}
			return _Hosts[morHost.Value];
		}

		internal VirtualMachine MakeVM(ManagedObjectReference morVM)
		{
			if (!_VMs.ContainsKey(morVM.Value))
			{
				lock (_VMs)
				{
					if (!_VMs.ContainsKey(morVM.Value))
					{
						_VMs.Add(morVM.Value, new VirtualMachine(this, morVM));
					}
				}
			}
			return _VMs[morVM.Value];
		}

		internal DataStore MakeDataStore(ManagedObjectReference morDS)
		{
			if (!_DataStores.ContainsKey(morDS.Value))
			{
				lock (_DataStores)
				{
					if (!_DataStores.ContainsKey(morDS.Value))
					{
						_DataStores.Add(morDS.Value, new DataStore(this, morDS));
					}
				}
			}
			return _DataStores[morDS.Value];
		}

		internal VMDatacenter.DataCenter MakeDataCenter(ManagedObjectReference morDC)
		{
			if (!_DataCenters.ContainsKey(morDC.Value))
			{
				lock (_DataCenters)
				{
					if (!_DataCenters.ContainsKey(morDC.Value))
					{
						_DataCenters.Add(morDC.Value, new VMDatacenter.DataCenter(this, morDC));
					}
				}
			}
			return _DataCenters[morDC.Value];
		}

		internal ComputeResource MakeComputeResource(ManagedObjectReference mor)
		{
			if (!_ComputeResources.ContainsKey(mor.Value))
			{
				lock (_ComputeResources)
				{
					if (!_ComputeResources.ContainsKey(mor.Value))
					{
						_ComputeResources.Add(mor.Value, new ComputeResource(this, mor));
					}
				}
			}
			return _ComputeResources[mor.Value];
		}

		/// <summary>
		/// Plain compute resources and clusters share one cache. If a Value was first stored as a
		/// plain ComputeResource, the cast on return throws InvalidCastException.
		/// </summary>
		internal ClusterComputeResource MakeClusterComputeResource(ManagedObjectReference mor)
		{
			if (!_ComputeResources.ContainsKey(mor.Value))
			{
				lock (_ComputeResources)
				{
					if (!_ComputeResources.ContainsKey(mor.Value))
					{
						_ComputeResources.Add(mor.Value, new ClusterComputeResource(this, mor));
					}
				}
			}
			// The cast succeeds only when this Value was first created through this method or is
			// otherwise a ClusterComputeResource.
			return (ClusterComputeResource)_ComputeResources[mor.Value];
		}


		internal ResourcePool MakeResourcePool(ManagedObjectReference mor)
		{
			if (!_ResourcePools.ContainsKey(mor.Value))
			{
				lock (_ResourcePools)
				{
					if (!_ResourcePools.ContainsKey(mor.Value))
					{
						_ResourcePools.Add(mor.Value, new ResourcePool(this, mor));
					}
				}
			}
			return _ResourcePools[mor.Value];
		}


		internal Folder MakeFolder(ManagedObjectReference mor, string folderType)
		{
			if (!this._Folders.ContainsKey(mor.Value))
			{
				lock (this._Folders)
				{
					if (!this._Folders.ContainsKey(mor.Value))
					{
						Folder f = null;
						// Only the "ComputeResource" folder type gets the specialised folder
						// class. A folder is cached by Value alone, so a later call with a
						// different folderType returns the first instance.
						if (folderType == "ComputeResource")
						{
							f = new ComputeResourceFolder(this, mor);
						}
						else
						{
							// Datastore, VM, DC, Host
							f = new Folder(this, mor);
						}
						this._Folders.Add(mor.Value, f);
					}
				}
			}
			return _Folders[mor.Value];
		}



		internal IFan[] MakeFans()
		{
			// Count == 0 marks the cache as not built. If the server returns no instances, the
			// cache stays empty and every later call queries CIM again with the full retry delay.
			// Rechecking inside the lock stops two threads from both filling the list.
			if (this._Fans.Count == 0)
			{
				lock (this._Fans)
				{
					if (this._Fans.Count == 0)
					{
						IFan[] objs = MakeCimObjects<IFan, Fan>("OMC_Fan");

						if (objs != null)
						{
							foreach (IFan obj in objs)
							{
								Log("Debug", "EvteTo server returned a fan instance with name: " + obj.ElementName);
								// SortedList.Add throws on a duplicate DeviceID, which would leave
								// the cache partly filled. The same applies to the other CIM
								// caches below, except disk drives.
								this._Fans.Add(obj.DeviceID, obj);
								((Fan)obj).SetServiceInstance(this);
							}
						}
					}
				}
			}

			return new List<IFan>(this._Fans.Values).ToArray();
		}

		internal IRaidController[] MakeRaidControllers()
		{

			if (this._RaidControllers.Count == 0)
			{
				lock (this._RaidControllers)
				{
					if (this._RaidControllers.Count == 0)
					{
						IRaidController[] objs = MakeCimObjects<IRaidController, RaidController>("EvteTo_Controller");

						if (objs != null)
						{
							foreach (IRaidController obj in objs)
							{
								Log("Debug", "EvteTo server returned a RAID Controller instance with name: " + obj.ElementName);
								this._RaidControllers.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<IRaidController>(this._RaidControllers.Values).ToArray();
		}

		internal IStorageVolume[] MakeStorageVolumes()
		{
			if (this._StorageVolumes.Count == 0)
			{
				lock (this._StorageVolumes)
				{
					if (this._StorageVolumes.Count == 0)
					{
						IStorageVolume[] objs = MakeCimObjects<IStorageVolume, StorageVolume>("EvteTo_StorageVolume");

						if (objs != null)
						{
							foreach (IStorageVolume obj in objs)
							{
								Log("Debug", "EvteTo server returned a StorageVolume instance with DeviceID: " + obj.DeviceID);
								this._StorageVolumes.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<IStorageVolume>(this._StorageVolumes.Values).ToArray();
		}

		internal IDiskDrive[] MakeDiskDrives()
		{
			if (this._DiskDrives.Count == 0)
			{
				lock (this._DiskDrives)
				{
					if (this._DiskDrives.Count == 0)
					{
						IDiskDrive[] objs = null;
						try
						{
							// Try to get the drives using the ESXi class name
							objs = MakeCimObjects<IDiskDrive, DiskDrive>("EvteTo_StorageExtent");
							Log("Debug", String.Format(
								CultureInfo.InvariantCulture,
								"MakeCimObjects (EvteTo_StorageExtent) returned {0} drives.",
								objs == null ? "null" : objs.Length.ToString(CultureInfo.InvariantCulture)));
						}
						catch (Exception ex)
						{
							Log("Debug", "MakeCimObjects (EvteTo_StorageExtent) threw exception: " + ex.ToString());
							objs = null;
						}

						// An empty result from the host specific class is treated like a failure,
						// so the base class is queried next.
						if (objs == null || objs.Length == 0)
						{
							// Try to get the drives using the base class name
							try
							{
								objs = MakeCimObjects<IDiskDrive, DiskDrive>("CIM_StorageExtent");
								Log("Debug", String.Format(
									CultureInfo.InvariantCulture,
									"MakeCimObjects (CIM_StorageExtent) returned {0} drives.",
									objs == null ? "null" : objs.Length.ToString(CultureInfo.InvariantCulture)));
							}
							catch (Exception ex)
							{
								Log("Debug", "MakeCimObjects (CIM_StorageExtent) threw exception: " + ex.ToString());
								objs = null;
							}
						}


						if (objs != null)
						{
							foreach (IDiskDrive obj in objs)
							{
								Log("Debug", String.Format(
									CultureInfo.InvariantCulture,
									"EvteTo server returned a DiskDrive instance ID:{0} name:{1} ",
									obj.DeviceID, obj.ElementName));
								try
								{
									// EvteTo_DisExtent drives have a non-null DeviceID
									if (!String.IsNullOrEmpty(obj.DeviceID))
									{
										if (this._DiskDrives.ContainsKey(obj.DeviceID))
										{
											// Release 4.0f is getting a collision here.  The error suggests
											// that this method is called twice, but the implementation is
											// synchronized and checks that the drives are null first.
											{
												Log("Debug", String.Format(
													CultureInfo.InvariantCulture,
													"EvteTo server ERROR DiskDrive instance ID:{0} already seen",
													obj.DeviceID));
												IDiskDrive oldDrive = this._DiskDrives[obj.DeviceID];
												Log("Debug", String.Format(
													CultureInfo.InvariantCulture,
													"oldDrive: ID:{0} name:{1} size:{2}",
													oldDrive.DeviceID, oldDrive.ElementName, oldDrive.Capacity));
												Log("Debug", String.Format(
													CultureInfo.InvariantCulture,
													"newDrive: ID:{0} name:{1} size:{2}",
													obj.DeviceID, obj.ElementName, obj.Capacity));
											}
										}
										else
										{
											this._DiskDrives.Add(obj.DeviceID, obj);
										}
									}
									else
									{
										// Get the DiskDrives from vCenter server 4.0a-256217 miss out the 
										// DeviceID in their wbem model.  Instead we'll key off the 
										// ElementName which is basically the path to the device on the 
										// ESXi server.  This path also uniquely identifies the device.
										Log("Debug", String.Format(
											CultureInfo.InvariantCulture,
											"MAR8 EvteTo server ERROR DiskDrive instance ID NULL, using name:{0} ",
											obj.ElementName));
										this._DiskDrives.Add(obj.ElementName, obj);
									}
								}
								catch (Exception ex)
								{
									// in a cluster of hosts with common shared storage, multiple
									// ESXi servers will report the same device and therefore the
									// same UUID.  If we see this UUID more than once, ignore the
									// drive.
									Log("Debug", String.Format(
										"DiskDrive {0} could not be added to the collection, ignored. Exception: {1}", 
										obj.ElementName, ex.ToString()));
								}
							}
						}
					}
				}
			}
			Log("Debug", String.Format(
				CultureInfo.InvariantCulture,
				"MakeDiskDrives() returning {0} drives",
				this._DiskDrives.Count));
			return new List<IDiskDrive>(this._DiskDrives.Values).ToArray();
		}

		internal IPowerSupply[] MakePowerSupplies()
		{
			if (this._PowerSupplies.Count == 0)
			{
				lock (this._PowerSupplies)
				{
					if (this._PowerSupplies.Count == 0)
					{
						IPowerSupply[] objs = MakeCimObjects<IPowerSupply, PowerSupply>("CIM_PowerSupply");

						if (objs != null)
						{
							foreach (IPowerSupply obj in objs)
							{
								Log("Debug", "EvteTo server returned a PowerSupply instance with name: " + obj.ElementName);
								this._PowerSupplies.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<IPowerSupply>(this._PowerSupplies.Values).ToArray();
		}

		internal ICimSensor[] MakeCimSensors()
		{
			if (this._CimSensors.Count == 0)
			{
				lock (this._CimSensors)
				{
					if (this._CimSensors.Count == 0)
					{
						ICimSensor[] objs = MakeCimObjects<ICimSensor, CimSensor>("OMC_NumericSensor");

						if (objs != null)
						{
							foreach (ICimSensor obj in objs)
							{
								Log("Debug", "EvteTo server returned a CimSensor instance with name: " + obj.ElementName);
								this._CimSensors.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<ICimSensor>(this._CimSensors.Values).ToArray();
		}

		internal ICimNic[] MakeCimNics()
		{
			if (this._CimNics.Count == 0)
			{
				lock (this._CimNics)
				{
					if (this._CimNics.Count == 0)
					{
						ICimNic[] objs = MakeCimObjects<ICimNic, CimNic>("EvteTo_EthernetPort");

						if (objs != null)
						{
							foreach (ICimNic obj in objs)
							{
								Log("Debug", "EvteTo server returned a NIC instance with name: " + obj.ElementName);
								this._CimNics.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<ICimNic>(this._CimNics.Values).ToArray();
		}

		internal ICimCpu[] MakeCimCpus()
		{
			if (this._CimCpus.Count == 0)
			{
				lock (this._CimCpus)
				{
					if (this._CimCpus.Count == 0)
					{
						ICimCpu[] objs = MakeCimObjects<ICimCpu, CimCpu>("CIM_Processor");

						if (objs != null)
						{
							foreach (ICimCpu obj in objs)
							{
								Log("Debug", "EvteTo server returned a CPU instance with name: " + obj.ElementName);
								this._CimCpus.Add(obj.DeviceID, obj);
							}
						}
					}
				}
			}

			return new List<ICimCpu>(this._CimCpus.Values).ToArray();
		}

		internal T[] MakeCimObjects<T, C>(string cimClass)
			where C : T
		{
			// Null here means hardware monitoring is disabled: either no CIM ports were given or
			// the connection failed in the constructor. Every MakeXxx caller then leaves its cache
			// empty.
			if (CimManager == null)
			{
				return null;
			}

			int tries = 10;
			int count = 0;
			CimInstanceList instances = null;

			// Polls up to 10 times, one second apart, and keeps going while the call throws or
			// returns an empty list. A class that has no instances on this host therefore costs
			// about nine seconds before null comes back.
			while ((instances == null || instances.Count == 0) && count < tries)
			{
				try
				{
					instances = CimManager.GetInstances(cimClass);
				}
				catch (Exception e)
				{
					Log("Error", "Connection to CIM interface failed while creating list of: " + cimClass
					+ " Exception: " + e.Message);
				}

				// retry through loop sequence
				if (instances == null || instances.Count == 0)
				{
					Log("Info", "Server returned no instances of CIM class : " + cimClass);
					// count is incremented before the comparison, so there is no sleep after the
					// tenth failed attempt.
					if (++count < tries)
					{
						System.Threading.Thread.Sleep(1000);
					}
				}
			}

			// if we tried, but could not find any instances
			if (instances == null || instances.Count == 0)
			{
				Log("Info", "No instances of CIM class : " + cimClass + " could be created");
				return null;
			}

			List<T> cimObjects = new List<T>();
			foreach (CimInstance instance in instances)
			{
				// C must have a public constructor that takes a single CimInstance. Otherwise
				// Activator.CreateInstance throws at run time, because the generic constraint
				// cannot express this.
				cimObjects.Add((T)System.Activator.CreateInstance(typeof(C), instance));
			}

			return cimObjects.ToArray();
		}


		internal IDataStore GetDataStore(string name)
		{
			// Searches only datastores already cached by MakeDataStore and does not query the
			// server, so an unseen name returns null.
			IList<DataStore> dsList = this._DataStores.Values;
			for (int i = 0; i < dsList.Count; i++)
			{
				if (dsList[i].Name == name)
				{
					return dsList[i];
				}
			}
			return null;
		}

		internal IHostSystem GetHost(string Uuid)
		{
			// The whole lookup, including up to nine remote searches with one second sleeps
			// between them, runs while holding the _Hosts lock, so MakeHost calls from other
			// threads wait for it. Re-entering the lock through MakeHost is allowed because
			// Monitor locks are reentrant on the same thread.
			lock (this._Hosts)
			{
				if (this._Hosts.Values.Count > 0)
				{
					foreach (HostSystem h in this._Hosts.Values)
					{
						if (h.Uuid == Uuid)
						{
							return h;
						}
					}
				}

				ManagedObjectReference mor = null;

				IHostSystem obj = null;
				int currentAttempt = 0;
				int numRetries = 10;
				// The pre-increment means the loop body runs at most nine times with numRetries at
				// 10, not ten. Once a call finishes without throwing, MakeHost receives mor even
				// if it is null, so MakeHost is reached with a null reference.
				while (obj == null && ++currentAttempt < numRetries)
				{
					// Consider: Search may not work if other vendors create hosts.
					// Use crawl instead (requires additional properties).
					try
					{
						mor = _VimService.FindByUuid(
							_searchMOR,
							null,
							Uuid,
							false,
							false,
							false);

						Log("Debug", "Completed call to query for Host MOR.");
					}
					catch (Exception ex)
					{
						Log("Warn", "Caught exception querying for Host MOR.");
						Log("Warn", ex.Message);
					}

					// currentAttempt is always below numRetries inside the loop, so this branch
					// turns only on whether mor is null.
					if (mor == null && currentAttempt < numRetries)
					{
						// Retry again if we can't find it.
						Log("Warn", "Host MOR is null, retrying.");
						System.Threading.Thread.Sleep(1000);
					}
					else
					{
						obj = MakeHost(mor);
					}
				}

				if (obj == null)
				{
					Log("Error", "Max retries reached, failed to retrieve Host.");
				}

				return obj;
			}
		}


		internal IHostSystem GetHost(ManagedObjectReference mor)
		{
			return this.MakeHost(mor);
		}

		internal IVirtualMachine GetVirtualMachine(string Uuid)
		{
			ManagedObjectReference mor = null;
			try
			{
				// The true argument asks FindByUuid for virtual machines, while GetHost passes
				// false to search for hosts. Lookup failures are logged at Debug level and end up
				// as a null result.
				mor = _VimService.FindByUuid(_searchMOR, null, Uuid, true, false, false);
			}
			catch (Exception ex)
			{
				Log("Debug", "Caught exception querying VirtualMachine with UUID: " + Uuid + " Exception: " + ex.Message);
			}

			IVirtualMachine vm = null;

			if (mor != null)
			{
				vm = MakeVM(mor);
			}

			return vm;
		}

		internal IFan GetFan(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}

			// A missing key triggers a rebuild only while the cache is empty. Once it holds items,
			// MakeFans returns at once, so a fan added later is not found.
			if (!this._Fans.ContainsKey(Uuid))
			{
				this.MakeFans();
			}
			if (!this._Fans.ContainsKey(Uuid))
			{
				return null;
			}
			return this._Fans[Uuid];
		}

		internal IRaidController GetRaidController(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}
			if (!this._RaidControllers.ContainsKey(Uuid))
			{
				this.MakeRaidControllers();
			}
			if (!this._RaidControllers.ContainsKey(Uuid))
			{
				return null;
			}
			return this._RaidControllers[Uuid];
		}


		internal IPowerSupply GetPowerSupply(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}
			if (!this._PowerSupplies.ContainsKey(Uuid))
			{
				this.MakePowerSupplies();
			}
			if (!this._PowerSupplies.ContainsKey(Uuid))
			{
				return null;
			}
			return this._PowerSupplies[Uuid];
		}

		internal IDiskDrive GetDiskDrive(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}
			if (!this._DiskDrives.ContainsKey(Uuid))
			{
				this.MakeDiskDrives();
			}
			if (!this._DiskDrives.ContainsKey(Uuid))
			{
				return null;
			}
			return this._DiskDrives[Uuid];
		}

		internal ILogicalDrive GetLogicalDrive(string Uuid)
		{
			// force the drives to be created in each enclosure
			IHostSystem[] hosts = this.GetHosts();
			foreach (IHostSystem host in hosts)
			{
				ILogicalDrive[] pds = host.GetLogicalDrives();
				foreach (ILogicalDrive pd in pds)
				{
					if (pd.Uuid == Uuid)
					{
						return pd;
					}
				}
			}
			return null;
		}

		internal ICimSensor GetCimSensor(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}
			if (!this._CimSensors.ContainsKey(Uuid))
			{
				this.MakeCimSensors();
			}
			if (!this._CimSensors.ContainsKey(Uuid))
			{
				return null;
			}
			return this._CimSensors[Uuid];
		}

		internal ICimNic GetCimNic(string Uuid)
		{
			if (this._cimManager == null)
			{
				return null;
			}
			if (!this._CimNics.ContainsKey(Uuid))
			{
				this.MakeCimNics();
			}
			if (!this._CimNics.ContainsKey(Uuid))
			{
				return null;
			}
			return this._CimNics[Uuid];
		}



		#region IServiceInstance Members


		public IVMwareNodeData[] GetTreeNodes(EvteToTreeView treeView)
		{
			Folder root = new RootFolder(this, this._RootFolder);
			TreeBuilder tb = new TreeBuilder(treeView, root);
			List<IVMwareNodeData> nodes = tb.GetAllNodes();
			return nodes.ToArray();
		}

		#endregion

		#region TreeBuilder Class
		private class TreeBuilder
		{

			protected IVMwareNode _RootNode;

			private List<IVMwareNodeData> _AllNodes;
			private EvteToTreeView _TreeView;

			public TreeBuilder(EvteToTreeView treeView, IVMwareNode root)
			{
				this._RootNode = root;
				this._AllNodes = new List<IVMwareNodeData>();
				this._TreeView = treeView;
			}

			public IVMwareNode RootNode
			{
				get { return this._RootNode; }
			}

			/// <summary>
			/// Start searching nodes from root.
			/// </summary>
			public virtual List<IVMwareNodeData> GetAllNodes()
			{
				// The root is added by hand as a "Server" node with empty trailing fields, because
				// SearchSolutions only adds successors, never the node it starts from.
				IVMwareNodeData rootData = new BaseManagedObject.NodeData(
						this._RootNode.Name, "Server", this._RootNode.UUID, "", "");

				this._AllNodes.Add(rootData);
				this.SearchSolutions(this.RootNode);

				return this._AllNodes;
			}


			/// <summary>
			/// Searches the solutions.
			/// </summary>
			/// <param name="currentNode">The current solution.</param>
			protected virtual void SearchSolutions(IVMwareNode currentNode)
			{
				// Depth-first and recursive, so each node is added before its descendants. A cycle
				// in GetSuccessors would recurse without end.
				foreach (IVMwareNode node in currentNode.GetSuccessors(this._TreeView))
				{
					_AllNodes.Add(node.CloneToNodeData(currentNode));
					this.SearchSolutions(node);
				}
			}
		}
		#endregion
	}
}
