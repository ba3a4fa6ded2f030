/*
 * Wraps a private OneDriveClient in a designer-visible Component, so public properties and methods
 * forward to it and each CryptoException it raises is rethrown as a CloudStorageException labelled
 * "OneDrive". The constructor builds the client around a shared lock object, applies starting
 * values and then validates a license. The operation methods then run a runtime license check that
 * passes once per instance before forwarding. The client calls back through the public Fire
 * methods, which fill event-argument objects, run handlers directly or through an optional
 * SynchronizationContext, and record handler failures on the client. Dispose releases the license
 * object and then the client.
 */
namespace nsoftware.CloudStorage {
	using System;
	using System.Threading;
	using System.IO;
	using CloudStorage2;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.CompilerServices;

	#region OneDrive
	/// <summary>
	/// LicenseProvider names the provider that LicenseManager.Validate consults for this type in
	/// the constructor. DefaultEvent makes OnTransfer the event a designer opens by default.
	/// </summary>
	[LicenseProvider(typeof(OneDriveExtraValues)),
	DefaultEvent("OnTransfer"),
	]
	public class OneDrive : Component, IDriveListEvents, ITransferEvents, ISslEventSink {
		#region Private Fields

		/// <summary>
		/// Engine that holds the state every property exposes and performs every request; the
		/// properties keep no copies here. If its construction throws a CryptoException, the
		/// constructor swallows it and this stays null, which MyDispose allows for.
		/// </summary>
		private OneDriveClient obj;
		/// <summary>
		/// Lock object handed to the client at construction and reused by InvokeEvent, both as the
		/// lock it holds and as the object it waits on, so marshalled event calls from this
		/// instance run one at a time.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key, null when none has been supplied or found. It is filled by the
		/// constructor, the RuntimeLicense setter or lazily by the RuntimeLicense getter, and read
		/// by RTKCheck, the license query in Config and the FIPS switch.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate on the plain licensing path, kept only so
		/// MyDispose can dispose it. It stays null when a key was supplied or the HTTP-context path
		/// ran.
		/// </summary>
		private License lob;

		#endregion

		#region Constructors

		/// <summary>
		/// Chains to the full constructor with no container and no key, so licensing falls to the
		/// LicenseManager paths.
		/// </summary>
		public OneDrive() : this(null, null) { }

		public OneDrive(string rtk) : this(null, rtk) { }
        public OneDrive(IContainer container) : this(container, null) { }

        /// <summary>
        /// Becomes true after the first RTKCheck whose license check returns without throwing,
        /// after which RTKCheck does nothing. If the check throws, the flag stays false and the
        /// next operation checks again.
        /// </summary>
        private bool rtk_pass = false;

		/// <summary>
		/// Registration with the container comes first, so it has already happened when license
		/// validation at the end throws out of the constructor.
		/// </summary>
		public OneDrive(IContainer container, string rtk)
		{
			// Adding to the container lets the container dispose this component together with its
			// other members.
			if (container != null)
				container.Add(this);

			// All client setup shares one try that swallows CryptoException, so a failing call
			// skips the remaining setup calls but construction still continues into licensing.
			try {
				syncObj = new Object();
				obj = new OneDriveClient(this, syncObj);
				((CryptoBase)obj).SetLabel("CloudStorage");
				((CryptoBase)obj).SetDescription("9046");
				// Each starting value goes through the same client call that a property setter
				// uses. In order, these are Authorization (empty), EncryptionAlgorithm (0),
				// LocalFile (empty), Overwrite (false), SSLProvider (0) and Timeout (60). The last
				// two fixed values agree with the DefaultValue attributes on Overwrite and
				// Timeout.
				obj.SetAuthorizationToken("");
				obj.SetEncryptionAlgorithm(0);
				((IEngineOptions)obj).SetPartMarker("");
				obj.SetSynchronizeEvents(false);
				obj.SetSslProviderKind(0);
				obj.SetTimeoutSeconds(60);
			} catch (CryptoException) {
			}

			// With an explicit key, the runtime check runs now rather than at the first operation.
			if (rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            }
            else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                // Locking the LicenseManager type keeps threads that use the same lock from
                // swapping the process-wide CurrentContext at the same moment. This branch is
                // taken only when an HTTP context object is reported and the usage mode is
                // Runtime.
                lock (typeof(LicenseManager)) {
                    LicenseContext prevCtx = LicenseManager.CurrentContext;
                    try {
                        // A fresh RuntimeLicenseContext is installed and locked with
                        // licenseManagerLock so Validate sees it. The finally block unlocks with
                        // the same key and restores the previous context even if Validate throws.
                        // Any exception is swallowed and the returned License is not kept, so this
                        // path never fails construction and leaves lob null.
                        LicenseManager.CurrentContext = new RuntimeLicenseContext();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(OneDrive), this);
                    } catch (Exception) {
                    } finally {
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = prevCtx;
                    }
                }
            } else {
                // LicenseManager.Validate throws LicenseException when no valid license is
                // granted, which fails construction. A granted License is stored in lob so it can
                // be disposed later.
                this.lob = LicenseManager.Validate(typeof(OneDrive),this);
            }
		}
		#endregion

		#region Public Properties
		[
		DefaultValue("Cloud Storage 2024 - www.nsoftware.example"),
		ParenthesizePropertyName(true),
		Description("Information about the component. Click to visit the product web page."),
		Editor(typeof(AboutOneDriveTypeEditor), typeof(UITypeEditor))
		]
		public string About {
			// Returns fixed text regardless of state. The empty setter lets designers show and
			// serialize the property without storing anything.
			get { return "Cloud Storage 2024 [Build 9046]"; }
			set {}
		}

		/// <summary>
		/// Returns httpCtx when it is set, otherwise whatever GetHttpContextBase yields. Any
		/// exception becomes null, which sends the constructor to the plain LicenseManager.Validate
		/// branch.
		/// </summary>
		private static object GetHttpContext() {
				        try {
					            return httpCtx ?? GetHttpContextBase();
					        } catch {
				            return null;
				        }
				    }

        /// <summary>
        /// Returns null unconditionally, so a non-null HTTP context can come only from httpCtx.
        /// </summary>
        private static object GetHttpContextBase() {
				        return null;
				    }

        /// <summary>
        /// Key object for LicenseManager.LockContext and UnlockContext, which require the same
        /// object for both calls. Being static, it gives every instance the same key.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        private static object httpCtx = null;
		#region RuntimeLicense
		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Runtime license key (derived automatically from the development license)."),
		Category("OneDrive")
		]
		public string RuntimeLicense {
			// Returns the cached key when it is non-empty. Otherwise it asks LicenseHelper2 for a
			// key for this type and caches the result in rtk, so later reads and RTKCheck use it.
			// If that lookup throws, the exception is dropped and "" is returned.
			get { if (rtk != null && rtk.Length > 0) return rtk; 
				try {
					int storage = 0;
					rtk = LicenseHelper2.GetRuntimeLicense(58, typeof(OneDrive), ref storage);
				} catch (Exception) {}
				return (rtk == null ? "" : rtk);
			}
			// Non-empty values replace the key, while null or "" leave it unchanged. The value "-"
			// is first stored and then cleared to null, so writing "-" forgets the key and the
			// next read looks one up again.
			set { 
				if (value != null && value.Length > 0) {
					rtk = value; 
				}
				if (value == "-") rtk = null;
			}
		}
		#endregion

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets or sets an object that can be used to synchronize access to this component.")
		]
		public object SyncRoot {
			// Both accessors go straight to the client; the getter reaches it through the
			// CryptoBase cast.
			get { return ((CryptoBase)obj).GetSyncRoot(); }
			set { obj.SetSyncRoot(value); }
		}

		[
		Browsable(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("OAuth 2.0 Authorization Token."),
		Category("OneDrive")
		]
		public string Authorization {
			// Every property below follows the same pattern. It forwards to the client and
			// rethrows any CryptoException as a CloudStorageException built from the original
			// exception and the "OneDrive" tag. Exceptions of other types pass through unchanged.
			get {
				try {
					return obj.GetAuthorizationValue();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetAuthorizationToken(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("A marker indicating what page of changes to return next."),
		Category("OneDrive")
		]
		public string ChangeMarker {
			get {
				try {
					// The marker string is read from and written to the client as given; this
					// class neither interprets nor validates it.
					return obj.IsAbsoluteTimeout();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.GetStringLength(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		ReadOnly(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The Id of a newly-copied resource."),
		Category("OneDrive")
		]
		public string CopiedResourceId {
			get {
				try {
					// CopiedResourceId, CopyPercentDone and CopyStatus are read-only strings
					// reflecting whatever the client currently holds. CopyPercentDone is a string,
					// not a number, so callers parse it themselves.
					return obj.GetCodePageMode();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		ReadOnly(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Progress percentage of a copy operation."),
		Category("OneDrive")
		]
		public string CopyPercentDone {
			get {
				try {
					return obj.GetTls13KeyShareGroups();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		ReadOnly(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Status of a copy operation."),
		Category("OneDrive")
		]
		public string CopyStatus {
			get {
				try {
					return obj.GetError();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Selects a drive."),
		Category("OneDrive")
		]
		public string Drive {
			get {
				try {
					// Drive and DriveMarker are plain string pass-throughs to client state, with
					// no checks here.
					return obj.ChildNodes();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetSslServerCaCerts(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("A marker indicating what page of drives to return next."),
		Category("OneDrive")
		]
		public string DriveMarker {
			get {
				try {
					return obj.UpdateIdleMark();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetPartMarker(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("A collection of drives."),
		Category("OneDrive")
		]
		public OneDriveDriveList Drives {
			get {
				try {
					// Each read builds a new OneDriveDriveList around the client's collection, so
					// two reads give two distinct wrapper objects. The second argument is true
					// here but false for QueryParams and Resources.
					return new OneDriveDriveList(obj.GetChildItems(), true);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DefaultValue(OneDriveEncryptionAlgorithms.eaAES),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The encryption algorithm."),
		Category("OneDrive")
		]
		public OneDriveEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					// The getter casts the client's integer to the enum and the setter casts back.
					// An enum cast accepts any integer, so a value with no named member comes back
					// without error.
					return (OneDriveEncryptionAlgorithms)((IEngineOptions)obj).GetSyncRoot();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetEncryptionAlgorithm((int)value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The encryption password."),
		Category("OneDrive")
		]
		public string EncryptionPassword {
			get {
				try {
					// The password string passes straight through in both directions; this class
					// keeps no copy of it.
					return ((IEngineOptions)obj).ChildNodes();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetThreadUICulture(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("A set of properties related to firewall access."),
		Category("OneDrive")
		]
		public Firewall Firewall {
			get {
				try {
					// Null from the client maps to a null Firewall; otherwise each read makes a
					// new wrapper. The setter passes the unwrapped settings, or null to clear
					// them.
					FirewallSettings2 settings = obj.GetFirewallSettings();
					return settings != null ? new Firewall(settings) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetFirewallSettings(value != null ? value.Unwrap() : null);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		/// <summary>
		/// Designer hook found by naming convention: Firewall is written to designer code only when
		/// it is non-null. Because the hook reads the property, a CloudStorageException from the
		/// client can also escape from here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}

		[
		Browsable(true),
		ReadOnly(true),
		DefaultValue(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The current status of the component."),
		Category("OneDrive")
		]
		public bool Idle {
			get {
				try {
					// Read-only status taken from the client; DefaultValue(true) tells the
					// designer that true is its default.
					return obj.IsIdle();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The location of the local file."),
		Category("OneDrive")
		]
		public string LocalFile {
			get {
				try {
					// Both accessors go through the IEngineOptions view of the client; the setter
					// is the same call the constructor makes with an empty string.
					return ((IEngineOptions)obj).GetTimeoutSeconds();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					((IEngineOptions)obj).SetPartMarker(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."),
		Category("OneDrive")
		]
		public string LocalHost {
			get {
				try {
					return obj.GetLocalHostName();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetLocalHost(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("A marker indicating what page of changes to return in the future."),
		Category("OneDrive")
		]
		public string NextChangeMarker {
			get {
				try {
					return obj.HasStatus();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetPath(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		ReadOnly(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("This property holds the OAuth Settings."),
		Category("OneDrive")
		]
		public OAuthSettings OAuth {
			get {
				try {
					// Read-only: a null request yields null, otherwise each read wraps it in a new
					// OAuthSettings. ShouldSerializeOAuth returns false, so designer code never
					// stores it.
					AuthorizationRequest request = obj.GetAuthState();
					return request != null ? new OAuthSettings(request) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeOAuth() {
			return false;
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Other headers as determined by the user (optional)."),
		Category("OneDrive")
		]
		public string OtherHeaders {
			get {
				try {
					return obj.GetOtherHeaders();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetOtherHeaders(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DefaultValue(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("Whether to overwrite the local or remote file."),
		Category("OneDrive")
		]
		public bool Overwrite {
			get {
				try {
					// The setter makes the same call the constructor makes with false, which
					// matches DefaultValue(false).
					return ((IEngineOptions)obj).GetTls13KeyShareGroups();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetSynchronizeEvents(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("This property includes a collection of headers returned from the last request."),
		Category("OneDrive")
		]
		public HeaderList ParsedHeaders {
			get {
				try {
					// Each read wraps the client's headers in a new HeaderList.
					return new HeaderList(obj.GetResponseHeaders(), true);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("A set of properties related to proxy access."),
		Category("OneDrive")
		]
		public Proxy Proxy {
			get {
				try {
					// Same null-preserving wrap and Unwrap pattern as Firewall.
					AuthCredentials credentials = obj.GetProxySettings();
					return credentials != null ? new Proxy(credentials) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetProxySettings(value != null ? value.Unwrap() : null);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}

		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Additional query parameters to be included in the request."),
		Category("OneDrive")
		]
		public QueryParamList QueryParams {
			get {
				try {
					// Each read builds a new QueryParamList. AddQueryParam is the method form,
					// which hands a single name and value to the client.
					return new QueryParamList(obj.UpdateDeadline(), false);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The range of bytes to request."),
		Category("OneDrive")
		]
		public string Range {
			get {
				try {
					return obj.GetSyncRoot();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetLocalCertName(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Selects a remote resource by Id."),
		Category("OneDrive")
		]
		public string RemoteId {
			get {
				try {
					// RemoteId and RemotePath are string selectors passed straight to the client;
					// nothing checks them here.
					return obj.GetNtlmV2Enabled();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.Head(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Selects a remote resource by path."),
		Category("OneDrive")
		]
		public string RemotePath {
			get {
				try {
					return obj.GetRemotePath();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetRemotePath(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The data that was downloaded, or that should be uploaded."),
		Category("OneDrive")
		]
		public byte[] ResourceDataB {
			get {
				try {
					// The getter returns whatever array the client gives back.
					return obj.GetContentBytes();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					// The setter stores a clone, so later edits to the caller's array do not reach
					// the client; null passes through.
					obj.SetContentBytes(value != null ? (byte[])value.Clone() : null);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The data that was downloaded, or that should be uploaded."),
		Category("OneDrive")
		]
		public string ResourceData {
			get {
				try {
					// Text form of the same bytes as ResourceDataB, decoded and encoded with the
					// client's current charset name. Changing the charset between a write and a
					// read can change the string returned.
					return TextDecoder.Decode(obj.GetContentBytes(), ((CryptoBase)obj).GetCharsetName());
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetContentBytes(TextDecoder.Encode(value, ((CryptoBase)obj).GetCharsetName()));
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		/// <summary>
		/// Stores a copy of part of value. For a 10-byte array with offset 2 and length 3, the
		/// client receives bytes 2, 3 and 4. Unlike the operation methods, this runs no license
		/// check.
		/// </summary>
		public void SetResourceData(byte[] value, int offset, int length) {
			try {
				obj.SetContentBytes(ByteArrayHelper.CopyRange(value, offset, length));
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("A marker indicating what page of resources to return next."),
		Category("OneDrive")
		]
		public string ResourceMarker {
			get {
				try {
					// ResourceMarker, ResumeURL and SearchMarker are each a string kept by the
					// client and passed through unchanged.
					return obj.GetNextPageUrl();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetNextPageUrl(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("A collection of resources."),
		Category("OneDrive")
		]
		public OneDriveResourceList Resources {
			get {
				try {
					// Each read builds a new wrapper, with the second argument false as for
					// QueryParams.
					return new OneDriveResourceList(obj.GetResourceItems(), false);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The resumable upload URL."),
		Category("OneDrive")
		]
		public string ResumeURL {
			get {
				try {
					return obj.GetUploadUrl();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetUploadUrl(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("A marker indicating what page of search results to return next."),
		Category("OneDrive")
		]
		public string SearchMarker {
			get {
				try {
					return obj.GetSearchQuery();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetSearchQuery(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
		Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)),
		Category("OneDrive")
		]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// A null certificate from the client yields null; otherwise a new Certificate
					// wraps it. The setter unwraps its value, or passes null to clear it.
					Certificate4 cert = obj.GetLocalCertificate();
					return cert != null ? new Certificate(cert) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetLocalCertificate(value != null ? value.Unwrap() : null);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		/// <summary>
		/// Writes the certificate to designer code only when one is set. Reading it can throw just
		/// as the property can.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}

		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("The certificate to be used during Secure Sockets Layer (SSL) negotiation."),
		Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor)),
		Category("OneDrive")
		]
		public Certificate SSLCert {
			get {
				try {
					Certificate4 cert = obj.GetClientCertificate();
					return cert != null ? new Certificate(cert) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetClientCertificate(value != null ? value.Unwrap() : null);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

		[
		Browsable(true),
		DefaultValue(OneDriveSSLProviders.sslpAutomatic),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The Secure Sockets Layer/Transport Layer Security (SSL/TLS) implementation to use."),
		Category("OneDrive")
		]
		public OneDriveSSLProviders SSLProvider {
			get {
				try {
					// Casts between the enum and the client's integer in both directions; the
					// constructor's starting kind is 0.
					return (OneDriveSSLProviders)obj.GetSslProviderKind();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetSslProviderKind((int)value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		ReadOnly(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("The server certificate for the last established connection."),
		Category("OneDrive")
		]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only view of the last server certificate. ShouldSerializeSSLServerCert
					// returns false, so it is never written to designer code.
					Certificate4 cert = obj.GetRemoteCertificate();
					return cert != null ? new Certificate(cert) : null;
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		[
		Browsable(false),
		DefaultValue(0L),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("The byte offset from which to start the upload or download."),
		Category("OneDrive")
		]
		public long StartByte {
			get {
				try {
					// Being a long, the offset can go beyond the int range; the setter passes it
					// on without any range check.
					return ((IEngineOptions)obj).GetThreadCulture();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetStartByte(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(true),
		DefaultValue(60),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Description("The timeout for the component."),
		Category("OneDrive")
		]
		public int Timeout {
			get {
				try {
					// Read through the ExpectSession view of the client and written with
					// SetTimeoutSeconds, the same call the constructor makes with 60.
					return ((ExpectSession)obj).GetTimeoutSeconds();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetTimeoutSeconds(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		[
		Browsable(false),
		DefaultValue(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Whether to use resumable uploads."),
		Category("OneDrive")
		]
		public bool UseResumableUpload {
			get {
				try {
					return ((IEngineOptions)obj).GetError();
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
			set {
				try {
					obj.SetUseResumableUpload(value);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Every method in this region except Config follows this shape. RTKCheck runs first and
		/// outside the try, so whatever it throws reaches the caller unwrapped and no client call
		/// is made. Only a CryptoException from the client call is converted to
		/// CloudStorageException.
		/// </summary>
		public void AbortUpload() {
			RTKCheck();
			try {
				obj.ResumeUpload();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		/// <summary>
		/// The pair goes to the client as given; no null or duplicate check is made here.
		/// </summary>
		public void AddQueryParam(string name, string value) {
			RTKCheck();
			try {
				obj.AddQueryOption(name, value);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void Authorize() {
			RTKCheck();
			try {
				obj.SignIn();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void CalcAuthorization() {
			RTKCheck();
			try {
				((HttpClientImpl)obj).IsAbsoluteTimeout();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		/// <summary>
		/// Four exact strings and one prefix are answered without the license check or the client.
		/// These return the node id, two fixed strings, license details for the current key, and an
		/// edition setting. Matching is exact and case-sensitive. A null argument throws
		/// NullReferenceException at the prefix test.
		/// </summary>
		public string Config(string configurationString) {
			if (configurationString == "NodeID") return SystemInfo2.GetNodeId();
			else if (configurationString == "BuildInfo") return "24.0.9046";
			else if (configurationString == "MajorVersion") return "24";
			else if (configurationString == "LicenseInfo") return LicenseHelper2.GetLicenseInfo(58, typeof(OneDrive), rtk, "");
			else if (configurationString.StartsWith("SetEditionAndPlat=", StringComparison.InvariantCulture)) {
				// Everything after the prefix is passed on, so "SetEditionAndPlat=XY" passes "XY".
				// The method then returns "" without calling the client.
				LicenseHelper2.SetEditionAndPlatform(configurationString.Substring("SetEditionAndPlat=".Length));
				return "";
			} else {
				// Any other string first gets the FIPS test. After trimming, it must start with
				// UseFIPSCompliantAPI in any letter case, and the untrimmed text must contain '='
				// past index 0. For "UseFIPSCompliantAPI=true" the '=' is at index 19, so FIPS
				// mode is enabled with the current key. The whole string then still goes to the
				// client.
				if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
					LicenseHelper2.EnableFipsMode(rtk);
				}
				// License check, then the client applies the setting and its returned string is
				// passed back.
				RTKCheck();
				try {
					return obj.ApplyConfigProperty(configurationString);
				} catch (CryptoException ex) {
					throw new CloudStorageException(ex, "OneDrive");
				}
			}
		}

		public void CopyResource(string parentId, string newName) {
			RTKCheck();
			try {
				obj.CopyItem(parentId, newName);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		/// <summary>
		/// Returns the client's string result unchanged, as CreateLink and UploadFile also do.
		/// </summary>
		public string CreateFolder(string folderName) {
			RTKCheck();
			try {
				return obj.CreateFolder(folderName);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public string CreateLink(bool readOnly) {
			RTKCheck();
			try {
				return obj.CreateSharingLink(readOnly);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void DeleteResource() {
			RTKCheck();
			try {
				obj.DeleteItem();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void DownloadFile() {
			RTKCheck();
			try {
				obj.DownloadItem();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void GetCurrentChangeMarker() {
			RTKCheck();
			try {
				obj.StartLatestDelta();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void GetDriveInfo() {
			RTKCheck();
			try {
				obj.GetDrive();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void GetResourceInfo() {
			RTKCheck();
			try {
				obj.ListResources();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void Interrupt() {
			RTKCheck();
			try {
				obj.InterruptSession();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void ListChanges() {
			RTKCheck();
			try {
				obj.ListDeltaChanges();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void ListDrives() {
			RTKCheck();
			try {
				obj.ListDrives();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void ListResources() {
			RTKCheck();
			try {
				obj.ListChildren();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void MoveResource(string parentId) {
			RTKCheck();
			try {
				obj.MoveItem(parentId);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void PollCopyStatus() {
			RTKCheck();
			try {
				obj.PollCopyStatus();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void PollUploadStatus() {
			RTKCheck();
			try {
				obj.QueryUploadStatus();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void Reset() {
			RTKCheck();
			try {
				obj.ResetConnectionState();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void Search(string query) {
			RTKCheck();
			try {
				obj.SearchItems(query);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
			RTKCheck();
			try {
				obj.SendRawRequest(httpMethod, requestPath, requestBody);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void SetDownloadStream(Stream downloadStream) {
			RTKCheck();
			try {
				// The Stream is cast to StreamAdapter, so null passes through, but a Stream of any
				// other type throws InvalidCastException. That exception is not a CryptoException,
				// so it is not wrapped.
				obj.SetDownloadStream((StreamAdapter)downloadStream);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void SetUploadStream(Stream uploadStream) {
			RTKCheck();
			try {
				// Same cast, with the same outcomes for null and for other Stream types, as
				// SetDownloadStream.
				obj.SetUploadStream((StreamAdapter)uploadStream);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public void UpdateResource() {
			RTKCheck();
			try {
				obj.UpdateItem();
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		public string UploadFile(string fileName) {
			RTKCheck();
			try {
				return obj.CreateFile(fileName);
			} catch (CryptoException ex) {
				throw new CloudStorageException(ex, "OneDrive");
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// One delegate type per event, each taking the sender and that event's own argument class.
		/// </summary>
		public delegate void OnDriveListHandler(object sender, OneDriveDriveListEventArgs e);
		public delegate void OnEndTransferHandler(object sender, OneDriveEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, OneDriveErrorEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, OneDriveFragmentCompleteEventArgs e);
		public delegate void OnHeaderHandler(object sender, OneDriveHeaderEventArgs e);
		public delegate void OnLogHandler(object sender, OneDriveLogEventArgs e);
		public delegate void OnProgressHandler(object sender, OneDriveProgressEventArgs e);
		public delegate void OnResourceListHandler(object sender, OneDriveResourceListEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, OneDriveSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, OneDriveSSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, OneDriveStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, OneDriveTransferEventArgs e);

		[Description("Fires once for each drive returned when listing drives.")]
		public event OnDriveListHandler OnDriveList;

		/// <summary>
		/// Called with one drive's fields, and does nothing when no handler is attached, so no
		/// arguments object is built. The client's charset is copied onto args so they decode text
		/// as the client does. Handlers run on the current thread unless InvokeThrough holds a
		/// context other than the current one, in which case InvokeEvent marshals the call and
		/// waits for it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDriveList(string id, string name, string description, int driveType, string ownerId, string ownerName) {
			if (OnDriveList != null) {
				OneDriveDriveListEventArgs args = new OneDriveDriveListEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Id = id;
				args._Name = name;
				args._Description = description;
				args._DriveType = driveType;
				args._OwnerId = ownerId;
				args._OwnerName = ownerName;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnDriveList, args);
					} else OnDriveList(this, args);
				} catch (Exception ex) {
					// A handler exception is wrapped with code -1 and its message appended, sent
					// to the OnError handlers through ReportEventError, then recorded on the
					// client with SetError; it is not rethrown. Every Fire method except FireError
					// handles failures this way.
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the DriveList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("This event fires when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				OneDriveEndTransferEventArgs args = new OneDriveEndTransferEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Direction = direction;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnEndTransfer, args);
					} else OnEndTransfer(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fired when information is available about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// A failure in an Error handler is recorded with SetError but not sent to
		/// ReportEventError, which would call the same OnError handlers again.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				OneDriveErrorEventArgs args = new OneDriveErrorEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._ErrorCode = errorCode;
				args._Description = description;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnError, args);
					} else OnError(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fires after each fragment of a resumable upload is completed.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				OneDriveFragmentCompleteEventArgs args = new OneDriveFragmentCompleteEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._FragmentNumber = fragmentNumber;
				args._FragmentCount = fragmentCount;
				args._Interrupt = interrupt[0];
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnFragmentComplete, args);
					} else OnFragmentComplete(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
				// This sits outside the try, so the write-back also happens when the handler
				// threw.
				interrupt[0] = args._Interrupt;
			}
		}

		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				OneDriveHeaderEventArgs args = new OneDriveHeaderEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Field = field;
				args._Value = value;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnHeader, args);
					} else OnHeader(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fired once for each log message.")]
		public event OnLogHandler OnLog;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				OneDriveLogEventArgs args = new OneDriveLogEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._LogLevel = logLevel;
				args._Message = message;
				args._LogType = logType;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnLog, args);
					} else OnLog(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				OneDriveProgressEventArgs args = new OneDriveProgressEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Direction = direction;
				args._BytesTransferred = bytesTransferred;
				args._TotalBytes = totalBytes;
				args._PercentDone = percentDone;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnProgress, args);
					} else OnProgress(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fires once for each resource returned when listing resources or changes.")]
		public event OnResourceListHandler OnResourceList;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string ETag, bool deleted) {
			if (OnResourceList != null) {
				OneDriveResourceListEventArgs args = new OneDriveResourceListEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Id = id;
				args._Name = name;
				args._Path = path;
				args._Description = description;
				args._ResourceType = resourceType;
				args._CreatedTime = createdTime;
				args._ModifiedTime = modifiedTime;
				args._Size = size;
				args._ETag = ETag;
				args._Deleted = deleted;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnResourceList, args);
					} else OnResourceList(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				OneDriveSSLServerAuthenticationEventArgs args = new OneDriveSSLServerAuthenticationEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._CertEncodedB = certEncoded;
				args._CertSubject = certSubject;
				args._CertIssuer = certIssuer;
				args._Status = status;
				args._Accept = accept[0];
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnSSLServerAuthentication, args);
					} else OnSSLServerAuthentication(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
				accept[0] = args._Accept;
			}
		}

		[Description("Fired when secure connection progress messages are available.")]
		public event OnSSLStatusHandler OnSSLStatus;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				OneDriveSSLStatusEventArgs args = new OneDriveSSLStatusEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Message = message;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnSSLStatus, args);
					} else OnSSLStatus(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("This event fires when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				OneDriveStartTransferEventArgs args = new OneDriveStartTransferEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Direction = direction;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnStartTransfer, args);
					} else OnStartTransfer(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				OneDriveTransferEventArgs args = new OneDriveTransferEventArgs();
				args.Charset = ((CryptoBase)obj).GetCharsetName();
				args._Direction = direction;
				args._BytesTransferred = bytesTransferred;
				args._PercentDone = percentDone;
				args._TextB = text;
				try {
					if (invoker != null && invoker != SynchronizationContext.Current) {
						InvokeEvent(OnTransfer, args);
					} else OnTransfer(this, args);
				} catch (Exception ex) {
					CryptoException ce = new CryptoException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetError(ce);
				}
			}
		}

		/// <summary>
		/// Runs the OnError handlers synchronously on the current thread, even when InvokeThrough
		/// is set, using the wrapped exception's code and description. Does nothing when no handler
		/// is attached.
		/// </summary>
		private void ReportEventError(CryptoException ce) {
			if (OnError != null) {
				OneDriveErrorEventArgs args = new OneDriveErrorEventArgs();
				args._ErrorCode = ce.GetCode();
				args._Description = ce.GetDescription();
				OnError(this,args);
			}
		}

    #region Invoke threading support

    /// <summary>
    /// Null until InvokeThrough is set; while it is null, every Fire method calls handlers
    /// directly.
    /// </summary>
    private SynchronizationContext invoker = null;

		/// <summary>
		///		If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[
		Browsable(true),
		DefaultValue(null),
		Description("If set to a valid Control, all event calls are synchronized through it.")
		]
		public SynchronizationContext InvokeThrough {
			// With a context set, the Fire methods marshal handler calls to it whenever they run
			// on a thread whose current context differs. Setting null restores direct calls.
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Posts the handler call to invoker and blocks until it finishes, so the Fire method sees
		/// its results, such as a changed Accept flag, before returning. Completion and any error
		/// pass back through captured locals shared between the two threads. The target context
		/// must be able to run the posted callback while this thread waits, otherwise the loop
		/// never ends.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			// Holding syncObj for the whole wait serializes marshalled events from this instance.
			lock (syncObj) {
				bool finished = false;
				System.Exception handlerError = null;
				invoker.Post(delegate(object state) {
					try {
						// DynamicInvoke wraps handler exceptions in TargetInvocationException. The
						// catch unwraps to the inner exception, so the Fire method's catch sees
						// the handler's own exception.
						onEventDelegate.DynamicInvoke(this, onEventArgs);
					} catch (System.Exception ex) { handlerError = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally {
						finished = true;
					}
				}, null);

				// Polls finished, waiting on syncObj in 10 ms slices through ThreadWaiter.
				while (!finished) {
					ThreadWaiter.Wait(syncObj, 10);
				}
				// Rethrows the handler's exception on this thread, where the calling Fire method
				// converts it into a recorded error.
				if (handlerError != null) throw handlerError;
			}
		}

		#endregion

    #endregion

		#region Protected Methods

    /// <summary>
    /// Runs the runtime license check with the current key until one check returns without
    /// throwing. Its exceptions are not caught here, so they reach the operation's caller.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        LicenseHelper2.CheckRuntimeLicense(58, typeof(OneDrive),rtk);
        rtk_pass = true;
      }
    }

		/// <summary>
		/// lob is disposed and set to null, so a repeat call skips it; obj is disposed whenever it
		/// exists.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// The finally block makes sure Component's own cleanup, including its Disposed event when
		/// disposing, still runs if releasing the license or client throws. MyDispose runs whatever
		/// the value of disposing.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		#endregion

	}// class
	#endregion

}//namespace
