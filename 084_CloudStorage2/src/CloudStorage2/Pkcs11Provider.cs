/*
 * Loads a PKCS#11 library at run time, binds its entry points to delegates, and uses them to list
 * slots, log into a token and enumerate its secret keys and certificates. SetDllPath triggers the
 * load. RefreshSlots, Login, ThrowPendingErrors and GetThreadCulture then rely on the bound
 * delegates and on shared fields: the library handle, the session handle, the chosen slot, the
 * login flag and the certificate list. ScanAllSlots runs select, login, scan and logout for each
 * slot, passing each slot's certificate list to an ObjectList that replaces certs at the end.
 * Findings reach callers through an optional IRequestEvents sink and through a slot event raised
 * by a background poll thread. GetError undoes everything and runs again at the start of every
 * load.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace CloudStorage2 {
	/// <summary>
	/// This is an internal helper class. You should not need to use it.
	/// </summary>
	internal sealed partial class Pkcs11Provider : ExpectSession {
		/// <summary>
		/// Multicast handler list for slot changes. It is changed only by the lock-free add and
		/// remove below and is read by RaiseSlotEvent.
		/// </summary>
		private EventHandler<StatusEventArgs> slotEvent;

		/// <summary>
		/// Compare-and-swap loop. It combines the handler onto a snapshot, then publishes the
		/// result only if the field still holds that snapshot. If another thread changed the field
		/// meanwhile, CompareExchange returns the newer value, and the loop retries with it so that
		/// neither change is lost.
		/// </summary>
		public void AddSlotEventHandler(EventHandler<StatusEventArgs> handler) {
			EventHandler<StatusEventArgs> current = slotEvent;
			EventHandler<StatusEventArgs> previous;
			do {
				previous = current;
				EventHandler<StatusEventArgs> combined = (EventHandler<StatusEventArgs>)Delegate.Combine(previous, handler);
				// The exchange has succeeded exactly when the returned value is the snapshot,
				// which the loop condition checks by reference.
				current = System.Threading.Interlocked.CompareExchange(ref slotEvent, combined, previous);
			} while ((object)current != (object)previous);
		}

		/// <summary>
		/// Same retry loop as AddSlotEventHandler, using Delegate.Remove. Removing a handler that
		/// is not in the list leaves the list as it was, and removing the last one leaves the field
		/// null.
		/// </summary>
		public void RemoveSlotEventHandler(EventHandler<StatusEventArgs> handler) {
			EventHandler<StatusEventArgs> current = slotEvent;
			EventHandler<StatusEventArgs> previous;
			do {
				previous = current;
				EventHandler<StatusEventArgs> remaining = (EventHandler<StatusEventArgs>)Delegate.Remove(previous, handler);
				current = System.Threading.Interlocked.CompareExchange(ref slotEvent, remaining, previous);
			} while ((object)current != (object)previous);
		}

		/// <summary>
		/// One delegate per C_ entry point, all null until LoadPkcs11Library binds them from the
		/// loaded module. ckInitialized checks only that Dpath is non-empty before the public
		/// methods call through these.
		/// </summary>
		private InitializeDelegate CKFuncInit = null;
		private FinalizeDelegate CKFuncFinal = null;
		private GetSlotListDelegate CKFuncGetSlotList = null;
		private GetSlotInfoDelegate CKFuncGetSlotInfo = null;
		private OpenSessionDelegate CKFuncOpenSess = null;
		private CloseSessionDelegate CKFuncCloseSess = null;
		private LoginDelegate CKFuncLogin = null;
		private LogoutDelegate CKFuncLogout = null;
		private FindObjectsInitDelegate CKFuncFindInit = null;
		private FindObjectsDelegate CKFuncFind = null;
		private FindObjectsFinalDelegate CKFuncFindFinal = null;
		private GetAttributeValueDelegate CKFuncGetAttrValue = null;
		private GetTokenInfoDelegate CKFuncGetTokenInfo = null;
		private SignInitDelegate CKFuncSignInit = null;
		private SignDelegate CKFuncSign = null;
		private VerifyInitDelegate CKFuncVerifyInit = null;
		private VerifyDelegate CKFuncVerify = null;
		private EncryptInitDelegate CKFuncEncryptInit = null;
		private EncryptDelegate CKFuncEncrypt = null;
		private DecryptInitDelegate CKFuncDecryptInit = null;
		private DecryptDelegate CKFuncDecrypt = null;
		private SignEncryptUpdateDelegate CKFuncSignEncryptUpdate = null;
		private DecryptVerifyUpdateDelegate CKFuncDecryptVerifyUpdate = null;
		private GenerateKeyDelegate CKFuncGenKey = null;
		private GenerateKeyPairDelegate CKFuncGenKeyPair = null;
		private WrapKeyDelegate CKFuncWrapKey = null;
		private UnwrapKeyDelegate CKFuncUnwrapKey = null;
		private DestroyObjectDelegate CKFuncDestroyObject = null;
		private WaitForSlotEventDelegate CKFuncWaitForSlotEvent = null;
		
		/// <summary>
		/// Library path. Empty means no library is loaded: LoadPkcs11Library clears it when loading
		/// fails, and ckInitialized refuses calls while it is empty.
		/// </summary>
		private string Dpath = "";
		/// <summary>
		/// Pin of the current login. It is kept so BuildSlotProperties can pass it to
		/// SerializeStore and ThrowPendingErrors can pass it to Certificate4. ResetSession clears
		/// it.
		/// </summary>
		private string pin = "";
		/// <summary>
		/// A handle of -1 marks "no slot chosen". Login refuses to open a session while slotHandle
		/// holds this value.
		/// </summary>
		private static readonly IntPtr InvalidSlot = new IntPtr(-1);
		private IntPtr libHandle = IntPtr.Zero;
		private bool loggedIn = false;
		/// <summary>
		/// Zero when no session is open. Login sets it through C_OpenSession, and GetThreadCulture
		/// and GetError close the session and set this back to zero.
		/// </summary>
		private IntPtr sessionHandle = IntPtr.Zero;
		private IntPtr slotHandle = InvalidSlot;
		private IntPtr userType = new IntPtr(1); // CKU_USER
		private int objectClassFilter = 1;
		/// <summary>
		/// keyId, keyLength and algorithmParameter are read and written through
		/// ApplyConfigProperty. ResetSession sets them back to empty bytes and -1.
		/// </summary>
		private byte[] keyId = CryptoBase.EmptyBytes;
		private int keyLength = -1;
		private byte[] algorithmParameter = CryptoBase.EmptyBytes;
		private byte[] filterData = CryptoBase.EmptyBytes;
		private byte[] objectData = CryptoBase.EmptyBytes;
		private int searchID = -1;

		// For SlotEventHandler use
		private System.Threading.Thread pollThread = null;
		/// <summary>
		/// SetPolling sets this to ask SlotEventLoop to leave its loop. It is cleared again after
		/// Join returns, so the next poll thread starts with it false.
		/// </summary>
		private bool stopPolling = false;

		/// <summary>
		/// Certificates found by the last ThrowPendingErrors call. A certificate's index here is
		/// the objNum passed to NotifyKeyFound. ResetSession and GetError clear the list.
		/// </summary>
		private ObjectList certs = new ObjectList();
		/// <summary>
		/// Filled by RefreshSlots. ScanAllSlots walks this list to choose which slots to open.
		/// </summary>
		private List<DeviceInfo> slots = new List<DeviceInfo>();

		private IRequestEvents eventSink = null;

		/// <summary>
		/// events is kept only if it implements IRequestEvents. Otherwise the sink calls in
		/// NotifySlotInfo, RaiseSlotEvent, FireError and NotifyKeyFound are skipped.
		/// </summary>
		public Pkcs11Provider(object events, object owner) : base(owner) 
		{
			if (events is IRequestEvents) {
				eventSink = (IRequestEvents)events;
			}
		}

		/// <summary>
		/// The library loads at once. LoadPkcs11Library starts with GetError, so setting a path
		/// also drops any session, poll thread and previously loaded library.
		/// </summary>
		public void SetDllPath(string dllPath) {
			Dpath = dllPath;
			LoadPkcs11Library();
		}

		/// <summary>
		/// Returns the stored library path, which is empty when none was set or loading failed.
		/// </summary>
		public string IsAbsoluteTimeout()  
		{
			return Dpath;
		}

		/// <summary>
		/// ResetSession runs first; it clears the login flag and pin but does not call
		/// C_CloseSession. A negative id maps to InvalidSlot: SetSlotId(-5) leaves no slot chosen,
		/// while SetSlotId(2) selects slot 2.
		/// </summary>
		public void SetSlotId(int slotId) 
		{
			ResetSession();
			slotHandle = slotId < 0 ? InvalidSlot :  new IntPtr(slotId);
		}

		/// <summary>
		/// Reports the login flag, which Login sets and ResetSession or GetError clear.
		/// </summary>
		public bool IsUseCustomAWTEventQueue()  
		{
			return loggedIn;
		}

		/// <summary>
		/// Does nothing when the requested state already matches whether a poll thread exists.
		/// Enabling needs a loaded library and starts a background thread, which does not keep the
		/// process alive. Disabling sets stopPolling, waits for the thread to finish its current
		/// pass, then clears the flag and the thread reference.
		/// </summary>
		public void SetPolling(bool enable) {
			if (enable == this.IsWindowsPlatform()) return;
			if (enable) {
				if (libHandle == System.IntPtr.Zero) throw new CryptoException(202, "Please set DllPath first.");
				pollThread = new System.Threading.Thread(SlotEventLoop);
				pollThread.IsBackground = true;
				pollThread.Start();
			} else {
				stopPolling = true;
				// Join can wait for one 200 ms sleep plus the native call in progress before the
				// loop sees the flag.
				pollThread.Join();
				stopPolling = false;
				pollThread = null;
			}
		}

		/// <summary>
		/// True while a poll thread exists; SetPolling compares the requested state against this.
		/// </summary>
		public bool IsWindowsPlatform()  
		{
			return (pollThread != null);
		}

		/// <summary>
		/// Returns the list object itself. A later RefreshSlots clears and refills the same list
		/// the caller holds.
		/// </summary>
		public List<DeviceInfo> GetCodePage() 
		{
			return slots;
		}
		
		/// <summary>
		/// Returns the current certs object itself. ThrowPendingErrors clears and refills that
		/// object, while ScanAllSlots replaces it with a new one.
		/// </summary>
		public ObjectList IsUseMasterThread() 
		{
			return certs;
		}        
		
		/// <summary>
		/// Full reset: stops polling, clears function pointers and state, closes the open session
		/// and unloads the library. It is safe to repeat because every step checks for the unloaded
		/// state.
		/// </summary>
		public void GetError() 
		{
			// The poll loop calls C_WaitForSlotEvent and C_GetSlotList, so it stops before those
			// pointers are cleared.
			SetPolling(false);
			// Most function pointers are cleared here. CKFuncCloseSess and CKFuncFinal are cleared
			// only further down, so the open session can still be closed first.
			CKFuncInit = null;
			CKFuncGetSlotList = null;
			CKFuncGetSlotInfo = null;
			CKFuncOpenSess = null;
			CKFuncLogin = null;
			CKFuncLogout = null;
			CKFuncFindInit = null;
			CKFuncFind = null;
			CKFuncFindFinal = null;
			CKFuncGetAttrValue = null;
			CKFuncGetTokenInfo = null;
			CKFuncSignInit = null;
			CKFuncSign = null;
			CKFuncVerifyInit = null;
			CKFuncVerify = null;
			CKFuncEncryptInit = null;
			CKFuncEncrypt = null;
			CKFuncDecryptInit = null;
			CKFuncDecrypt = null;
			CKFuncSignEncryptUpdate = null;
			CKFuncDecryptVerifyUpdate = null;
			CKFuncGenKeyPair = null;
			CKFuncWrapKey = null;
			CKFuncUnwrapKey = null;
			CKFuncDestroyObject = null;

			loggedIn = false;
			slotHandle = InvalidSlot;
			userType = new IntPtr(1);
			certs.Clear();

			filterData = CryptoBase.EmptyBytes;
			objectData = CryptoBase.EmptyBytes;
			keyId = CryptoBase.EmptyBytes;
			searchID = -1;
			
			// The session is closed only when one is open and the close function is bound. The
			// return code is not checked, so a failed close does not stop the reset.
			if ((sessionHandle != System.IntPtr.Zero) && (CKFuncCloseSess != null)) {
				CKFuncCloseSess(sessionHandle);
			}
			sessionHandle = System.IntPtr.Zero;
			CKFuncCloseSess = null;
			
			CKFuncFinal = null;
			// Any exception from FreeLibrary is swallowed, and the handle is cleared either way.
			if (libHandle != System.IntPtr.Zero) {
				try {
					FreeLibrary(libHandle);
				} catch (Exception) {}
			}
			libHandle = System.IntPtr.Zero;
		}

		/// <summary>
		/// Read/write of advanced options: when entry.IsQuery() is true the current value is returned,
		/// otherwise the value is stored and an empty string is returned. Unknown names go to the
		/// base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry) {
			if (entry.HasName("AlgorithmParameter")) {
				// Text is stored as bytes through EncodeText, and a query returns DecodeText of
				// those bytes.
				if (entry.IsQuery()) return ByteArrayHelper.DecodeText(algorithmParameter);
				algorithmParameter = ByteArrayHelper.EncodeText(entry.Text());
			}
			else if (entry.HasName("KeyId")) {
				if (entry.IsQuery()) return ByteArrayHelper.DecodeText(keyId);
				keyId = ByteArrayHelper.EncodeText(entry.Text());
			}
			else if (entry.HasName("KeyLength")) {
				// A query returns the decimal text of keyLength, which is "-1" until a value is
				// set.
				if (entry.IsQuery()) return Convert.ToString(keyLength);
				keyLength = entry.AsInt();
			}
			//Doesn't match any Advanced options
			else {
				return base.ApplyConfigProperty(entry);
			}
			return "";
		}

		// Log into the token on the slot

		public void Login(string userPin) {
			// Returns at once if already logged in, so a second call with a different pin keeps
			// the first session and pin.
			ckInitialized();

			if (loggedIn) return;

			if (slotHandle == InvalidSlot) throw new CryptoException(202, "Please set the slot id first");
			// The new session handle is written straight into sessionHandle through the ref
			// argument. A failure throws here, before any login is tried.
			int sy = CKFuncOpenSess(slotHandle, new System.IntPtr(6), System.IntPtr.Zero, null, ref sessionHandle);
			CheckforError(sy, "C_OpenSession");

			// On a login failure other than CKR_USER_ALREADY_LOGGED_IN, the session just opened is
			// closed and its handle cleared before CheckforError throws. That way no half-open
			// session stays behind. An already-logged-in result counts as success.
			sy = CKFuncLogin(sessionHandle, userType, userPin, new System.IntPtr(userPin.Length));
			if (sy != 0 && sy != CKR_USER_ALREADY_LOGGED_IN) {
				CKFuncCloseSess(sessionHandle);
				sessionHandle = System.IntPtr.Zero;
				CheckforError(sy, "C_Login");
			}
			loggedIn = true;
			pin = userPin;
		}

		//Logs out of the token and closes the open session

		public void GetThreadCulture() {
			ckInitialized();
			if (!loggedIn) throw new CryptoException(202, "Please login first");

			// The order is logout, then close the session, then clear the handle and the
			// per-session state. ResetSession also forgets the chosen slot, so the next Login
			// needs a new SetSlotId.
			int ret = CKFuncLogout(sessionHandle);
			CheckforError(ret, "C_Logout");
			ret = CKFuncCloseSess(sessionHandle);
			CheckforError(ret, "C_CloseSession");

			sessionHandle = System.IntPtr.Zero;
			ResetSession();   // Reset all existing variables
		}

		public void RefreshSlots() {
			ckInitialized();

			slots.Clear();

			//Get the number of slots (The number of aviable tokens)
			IntPtr pulCount = IntPtr.Zero;
			// First pass, with a null array and tokenPresent true: only the number of slots
			// holding a token is written to pulCount.
			int ret = CKFuncGetSlotList(true, null, ref pulCount);
			CheckforError(ret, "C_GetSlotList");

			// With no token present the count is 0. An empty array is then passed to the second
			// call, and the method throws right after it.
			int slotCount = (int)pulCount;
			uint[] slotList = null;
			slotList = new uint[slotCount];

			//Get all of the slot ids
			ret = CKFuncGetSlotList(true, slotList, ref pulCount);
			CheckforError(ret, "C_GetSlotList");

			//See if no slots are avaliable
			if (slotCount <= 0)
				throw new CryptoException(900, "Cannot connect to token, verify a token is present.");

			// For each slot, slot info goes into an AllocHGlobal buffer that is freed in finally.
			// Token info is read separately, and any failure there leaves a default RawTokenInfo
			// whose null arrays turn into empty strings below.
			for (int i = 0; i < slotCount; i++) {
				IntPtr pInfo = IntPtr.Zero;
				try {
					pInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(RawSlotInfo)));

					//Get the Slot info
					ret = CKFuncGetSlotInfo(new IntPtr(slotList[i]), pInfo);
					CheckforError(ret, "C_GetSlotInfo");

					RawTokenInfo wTInfo;
					wTInfo = new RawTokenInfo();
					try {
						wTInfo = Token((int)slotList[i]);
					} //Token info is optional
					catch (Exception) {
					}
		
					//Convert to C# structure so we can pickout the values
					RawSlotInfo sInfo = (RawSlotInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(pInfo, typeof(RawSlotInfo));

					// Each text field is decoded byte for byte as Latin-1 and stripped of the
					// trailing spaces that pad it.
					string sSlotDescription = ByteArrayHelper.TrimEnd(ByteArrayHelper.Latin1Text(sInfo.SlotDescription), new char[] { ' ' });
					string sManufacturerID = ByteArrayHelper.TrimEnd(ByteArrayHelper.Latin1Text(sInfo.ManufacturerId), new char[] { ' ' });
					long sFlags = sInfo.Flags;
					string sTLabel = wTInfo.Label == null ? "" : ByteArrayHelper.TrimEnd(ByteArrayHelper.Latin1Text(wTInfo.Label), new char[] { ' ' });
					string sTModel = wTInfo.Model == null ? "" : ByteArrayHelper.TrimEnd(ByteArrayHelper.Latin1Text(wTInfo.Model), new char[] { ' ' });
					string sTSerialNumber = wTInfo.SerialNumber == null ? "" : ByteArrayHelper.TrimEnd(ByteArrayHelper.Latin1Text(wTInfo.SerialNumber), new char[] { ' ' });
					// Bit 0x1 of the slot flags marks a token as present.
					bool sTokenPresent = (sFlags & 0x00000001) != 0;
					
					//Fire the slotlist event
					this.NotifySlotInfo((int)slotList[i], sSlotDescription, sManufacturerID, sTokenPresent,
						sTLabel, sTModel, sTSerialNumber);

					// The same values go both to the sink and into slots, in the order the library
					// listed the slot ids.
					DeviceInfo ttt = new DeviceInfo((int)slotList[i], sSlotDescription, sManufacturerID, sTokenPresent,
												   sTLabel, sTModel, sTSerialNumber);
					slots.Add(ttt);
				}
				finally {
					if (pInfo != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(pInfo);
				}
			}
		}

		// Get the secret keys and the certificates with their private keys
		public void ThrowPendingErrors() {
			// Needs an open logged-in session, since every search and attribute read below uses
			// sessionHandle.
			ckInitialized();
			if (!loggedIn)
				throw new CryptoException(202, "Please login first.");

			// The previous results are dropped even if this scan later throws part way through.
			certs.Clear();

			AttributeTemplate[] fnd = null;

			AttributeTemplate[] attributes;

			try {
				// First do the secret keys
				AttributeTemplate classAttr = CreateAttribute(0x00000000 /* CKA_CLASS */, BitConverter.GetBytes(CKO_SECRET_KEY));
				AttributeTemplate tokenAttr = CreateAttribute(0x00000001 /* CKA_TOKEN */, new byte[] { (byte)1 });
				fnd = new AttributeTemplate[] { classAttr, tokenAttr };

				// Get a list of matching objects
				ulong[] objs = ObjList(fnd);

				// Get the attributes for the objects
				int[] atts = new int[] { 0x0000000 /* CKA_CLASS */ , 0x00000100 /* CKA_KEY_TYPE */ , 0x00000102 /* CKA_ID */, 0x00000003 /* CKA_LABEL */, 0x00000011 /* CKA_VALUE */ };
				// A key whose value cannot be read is read again without CKA_VALUE. Any other
				// failure aborts the whole scan.
				for (int i = 0; i < objs.Length; i++) {
					AttributeTemplate[] objAtt = null;
					try {
						try {
							objAtt = GetAttrVal(objs[i], atts);
						} catch (CryptoException) {
							// A sensitive key does not reveal its value, so the other attributes are read alone.
							objAtt = GetAttrVal(objs[i], new int[] { atts[0], atts[1], atts[2], atts[3] });
						}

						// Key type of the secret key
						int dataClass = System.Runtime.InteropServices.Marshal.ReadInt32(objAtt[1].ValuePointer);
						byte[] id = new byte[objAtt[2].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[2].ValuePointer, id, 0, objAtt[2].ValueLength);

						byte[] name = new byte[objAtt[3].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[3].ValuePointer, name, 0, objAtt[3].ValueLength);

						// With the four-entry fallback template only four entries come back, so
						// value stays empty. A zero length means nothing is copied from the value
						// pointer.
						byte[] value = new byte[objAtt.Length > 4 ? objAtt[4].ValueLength : 0];
						if (value.Length > 0) System.Runtime.InteropServices.Marshal.Copy(objAtt[4].ValuePointer, value, 0, value.Length);

						// Fire the data object event
						NotifyKeyFound(id, ByteArrayHelper.Latin1Text(name), value, "SecretKey", dataClass, -1);
					}
					finally {
						// Frees the value buffers GetAttrVal allocated for this object before the
						// loop moves on. Skipped objects are included.
						if (objAtt != null) FreeAttributes(objAtt);
					}
				}
			}
			finally {
				// Frees the two template values created by CreateAttribute, whether or not the
				// search threw.
				if (fnd != null) FreeAttributes(fnd);
			}

			// Now get the certificates
			attributes = null;

			try {
				// Same template shape as for secret keys, but with the certificate class.
				AttributeTemplate classAttr = CreateAttribute(0x00000000 /* CKA_CLASS */, BitConverter.GetBytes(CKO_CERTIFICATE));
				AttributeTemplate tokenAttr = CreateAttribute(0x00000001 /* CKA_TOKEN */, new byte[] { (byte)1 });
				attributes = new AttributeTemplate[] { classAttr, tokenAttr };

				// Get a list of matching objects
				ulong[] objs = ObjList(attributes);

				// Get the attributes for the objects
				int[] atts = new int[] { 0x0000000 /* CKA_CLASS */ ,
													 0x00000080 /* CKA_CERTIFICATE_TYPE */ ,
													 0x00000102 /* CKA_ID */ ,
													 0x00000003 /* CKA_LABEL */ ,
													 0x00000101 /* CKA_SUBJECT */ ,
													 0x00000011 /* CKA_VALUE */
				};

				for (int i = 0; i < objs.Length; i++) {
					AttributeTemplate[] objAtt = null;
					try {
						// Get the attributes for the object
						objAtt = GetAttrVal(objs[i], atts);

						// Skip certificates without id, label and subject
						if (objAtt[2].ValueLength <= 0 && objAtt[3].ValueLength <= 0 && objAtt[4].ValueLength <= 0) continue;

						// Certificate type
						int dataClass = System.Runtime.InteropServices.Marshal.ReadInt32(objAtt[1].ValuePointer);

						byte[] id = new byte[objAtt[2].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[2].ValuePointer, id, 0, objAtt[2].ValueLength);


						byte[] labelBytes = new byte[objAtt[3].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[3].ValuePointer, labelBytes, 0, objAtt[3].ValueLength);
						string label = ByteArrayHelper.Latin1Text(labelBytes);

						byte[] subject = new byte[objAtt[4].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[4].ValuePointer, subject, 0, subject.Length);

						// The DER bytes of CKA_VALUE are wrapped as PEM with a CERTIFICATE label,
						// and certStr is that PEM decoded as Latin-1 text.
						byte[] value = new byte[objAtt[5].ValueLength];
						System.Runtime.InteropServices.Marshal.Copy(objAtt[5].ValuePointer, value, 0, value.Length);
						string certStr = ByteArrayHelper.Latin1Text(ByteArrayHelper.DerToPem(value, "CERTIFICATE"));

						// Attempt to find the private key
						ulong privKeyHandle = X509FindKey(id, subject, labelBytes, true);

						// privKeyHandle is 0 when no private key matched. It is stored anyway,
						// next to the certificate's own handle.
						Hashtable props = new Hashtable();
						ThreadWaiter.Store(props, "PKCS11_PUBLIC_KEY_PEM", certStr);
						ThreadWaiter.Store(props, "PKCS11_CERT_NAME", label);
						ThreadWaiter.Store(props, "PKCS11_KEY_ID", id);
						ThreadWaiter.Store(props, "PKCS11_CERT_SUBJECT", subject);
						ThreadWaiter.Store(props, "PKCS11_PRIVATE_KEY_HANDLE", (object)privKeyHandle);
						ThreadWaiter.Store(props, "PKCS11_PUBLIC_KEY_HANDLE", (object)objs[i]);

						// BuildSlotProperties adds slot and token details to props and serializes
						// them with the pin. The result is passed to Certificate4.
						Certificate4 cert = new Certificate4(20, BuildSlotProperties(props), pin, "*");

						certs.Add((object)cert);

						// Fire the data object event
						NotifyKeyFound(id, label, ByteArrayHelper.Latin1Bytes(certStr), "PublicKey", dataClass, certs.Count - 1);
					}
					finally {
						if (objAtt != null) FreeAttributes(objAtt);
					}
				}
			}
			finally {
				if (attributes != null) FreeAttributes(attributes);
			}
		}

		
		/// <summary>
		/// Loads the PKCS#11 library and collects the certificates of every token the pin opens
		/// </summary>
		/// <param name="dllPath">Absolute or relative path of the PKCS#11 library</param>
		/// <param name="slotID">Specific slot ID to use not required</param>
		/// <param name="pin">Pin to authorize user</param>
		public void ScanAllSlots(string dllPath, string slotID, string pin) {
			//Reset the component
			this.GetError();

			//Storage for errors we dont want to throw
			Exception[] toThrow = new Exception[1];

			// Set once any slot accepts the pin. toThrow holds only the first error seen on any
			// slot.
			bool validToken = false;

			//Storage for the certificates of all slots
			ObjectList preserveCerts = new ObjectList();

			// Loading resets state again. RefreshSlots throws if no slot holds a token, and that
			// error is not caught here.
			SetDllPath(dllPath);
			//Get the slot avaiable numbers and store them in the slot list
			RefreshSlots();

			//Specific slot to filter for
			int sIDfilter = (slotID.Length > 0) ? (int)Convert.ToInt32(slotID) : -1;

			//Search every token for the user pin
			for (int ctr = 0; ctr < slots.Count; ctr++) {
				// A non-empty slotID limits the scan to the matching slot id. Non-numeric text
				// makes Convert.ToInt32 throw before the loop starts.
				if (slotID.Length > 0 && sIDfilter != slots[ctr].Id) {
					continue;
				}
				// Each slot is handled on its own: an exception is recorded and the loop moves on
				// to the next slot.
				try {
					//Assign Slot
					SetSlotId(slots[ctr].Id);

					//Login
					Login(pin);
					// Set right after login, before the scan. A slot where login works but the
					// scan throws still counts as a valid token.
					validToken = true;

					//Search for Certs
					ThrowPendingErrors();
					preserveCerts.K(certs);
				}
				catch (Exception e) {
					if (toThrow[0] == null) toThrow[0] = e;
				}
				finally {
					//Cannot let exception propagate out
					if (IsUseCustomAWTEventQueue()) {
						try {
							GetThreadCulture();
						} catch (Exception) {
							//Ignore this error and carry on with the next token
						}
					}
				}
			}

			//No token had valid pin throw
			if (!validToken && toThrow[0] != null) throw toThrow[0];

			// certs now refers to the gathered list instead of the last slot's list.
			certs = preserveCerts;
		}
		
		/// <summary>
		/// Adds the slot and token details to the properties and serializes them as a certificate store.
		/// </summary>
		/// <param name="props"></param>
		/// <returns></returns>
		public string BuildSlotProperties(Hashtable props) 
		{
			// Uses slotHandle, so the details always describe the slot currently selected, not
			// necessarily the slot where the certificate was found.
			ThreadWaiter.Store(props, "PKCS11_DLL_PATH", Dpath);
			ThreadWaiter.Store(props, "PKCS11_SLOT_ID", (object)(int)slotHandle);

			IntPtr tmpSlotInfo = IntPtr.Zero;
			try {
				tmpSlotInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(RawSlotInfo)));
				// A slot-info failure throws through CheckforError. A token-info failure is
				// swallowed and leaves the token fields null in props.
				CheckforError(CKFuncGetSlotInfo(slotHandle, tmpSlotInfo), "C_GetSlotInfo");
				RawSlotInfo sInfo = (RawSlotInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(tmpSlotInfo, typeof(RawSlotInfo));

				RawTokenInfo wTInfo;
				wTInfo = new RawTokenInfo();

				try {
					wTInfo = Token((int)slotHandle);
				} //Token info is optional
				catch (Exception) {
				}

				ThreadWaiter.Store(props, "PKCS11_SLOT_DESC", sInfo.SlotDescription);
				ThreadWaiter.Store(props, "PKCS11_MANUFACTURER_ID", sInfo.ManufacturerId);
				// Versions are stored as two bytes, major then minor, taken from element 0 of each
				// one-byte array.
				ThreadWaiter.Store(props, "PKCS11_HARDWARE_VERSION", new byte[] { sInfo.HardwareVersion.Major[0], sInfo.HardwareVersion.Minor[0] });
				ThreadWaiter.Store(props, "PKCS11_FIRMWARE_VERSION", new byte[] { sInfo.FirmwareVersion.Major[0], sInfo.FirmwareVersion.Minor[0] });

				ThreadWaiter.Store(props, "PKCS11_TOKEN_LABEL", wTInfo.Label);
				ThreadWaiter.Store(props, "PKCS11_TOKEN_MANUFACTURER_ID", wTInfo.ManufacturerId);
				ThreadWaiter.Store(props, "PKCS11_TOKEN_MODEL", wTInfo.Model);
				ThreadWaiter.Store(props, "PKCS11_SERIAL_NUMBER", wTInfo.SerialNumber);
			}
			finally {
				//Resource Free
				if (tmpSlotInfo != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(tmpSlotInfo);
			}

			// The store is serialized with the current login pin. The returned string is what
			// Certificate4 receives.
			Pkcs11CertificateStore2 store = new Pkcs11CertificateStore2();
			store.Attributes = props;
			return store.SerializeStore(pin);
		}


		public void NotifySlotInfo(int slotId, string slotDescription, string manufacturerId, bool tokenPresent, string tokenLabel, string tokenModel, string serialNumber) {
			if (eventSink != null) {
				eventSink.ReportTransaction(slotId, slotDescription, manufacturerId, tokenPresent, tokenLabel, tokenModel, serialNumber);
			}
		}

		/// <summary>
		/// eventType 0 means the slot is in the current list of token-holding slots, so IsFinal is
		/// true. A value of 1 means it is not. Progress carries the slot id.
		/// </summary>
		public void RaiseSlotEvent(int slotId, int eventType) {
			if (eventSink != null) {
				eventSink.ReportResult(slotId, eventType);
			}

			// The field is read once into a local, so a handler removed on another thread cannot
			// leave a null delegate at the call.
			EventHandler<StatusEventArgs> handler = slotEvent;
			if (handler != null) {
				StatusEventArgs e = new StatusEventArgs();
				e.Progress = slotId;
				e.IsFinal = eventType == 0;
				handler(this, e);
			}
		}

		public override void FireError(int errCode, string errMessage) {
			if (eventSink != null) {
				eventSink.ReportError(errCode, errMessage);
			}
		}

		// Add/Update certificate

		public void NotifyKeyFound(byte[] id, string name, byte[] onum, string type, int dataClass, int objNum) {
			if (eventSink != null) {
				eventSink.ReportCertificate(id, name, onum, type, dataClass, objNum);
			}
		}

		/// <summary>
		/// Reads token info into a temporary buffer that is freed in finally. Errors throw through
		/// CheckforError, and both callers catch them because token info is optional.
		/// </summary>
		private RawTokenInfo Token(int slotId) {
			RawTokenInfo sInfo;
			sInfo = new RawTokenInfo();
			IntPtr tmpTokenInfo = IntPtr.Zero;

			try {
				tmpTokenInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(RawTokenInfo)));
				int ret = CKFuncGetTokenInfo(new IntPtr(slotId), tmpTokenInfo);
				CheckforError(ret, "C_GetTokenInfo");
				sInfo = (RawTokenInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(tmpTokenInfo, typeof(RawTokenInfo));
			}
			finally {
				if (tmpTokenInfo != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(tmpTokenInfo);
			}
			return sInfo;
		}

		/// <summary>
		/// Only the disposing path resets. A call with disposing false does nothing here.
		/// </summary>
		public override void DisposeCore(bool disposing) 
		{		
			if (disposing) {
				//Reset everything if reset called
				this.GetError();
			}
		}

		/// <summary>
		/// Polls C_WaitForSlotEvent without blocking. On no event it sleeps 200 ms. On an event it
		/// checks whether the reported slot now holds a token and raises 0 if so, 1 if not. Any
		/// other return code loops again at once without sleeping.
		/// </summary>
		private void SlotEventLoop() {
			uint flags = 0;

			while (!stopPolling) {
				int ret = CKFuncWaitForSlotEvent(new IntPtr(0x00000001 /* CKF_DONT_BLOCK */), ref flags, System.IntPtr.Zero);
				if (ret == CKR_NO_EVENT) {
					System.Threading.Thread.Sleep(200);
				} else if (ret == 0) { //CKR_OK
					IntPtr count = System.IntPtr.Zero;
					// The first call counts all slots, since tokenPresent is false. The second
					// lists only slots with a token into an array of that size, and count becomes
					// the number written.
					CKFuncGetSlotList(false, null, ref count);
					if (count == System.IntPtr.Zero) {
						continue;
					} //ignore bad data

					uint[] lst = new uint[(int)count];
					CKFuncGetSlotList(true, lst, ref count);

					bool has = false;
					for (int i = 0; i < (int)count; i++) {
						// flags was filled in by C_WaitForSlotEvent with the slot id of the event.
						// If a token was removed from slot 3 and only slot 1 still holds one, the
						// list is [1], has stays false, and RaiseSlotEvent(3, 1) runs.
						if (lst[i] == flags) {
							has = true;
							break;
						}
					}
					RaiseSlotEvent((int)flags, has ? 0 : 1);
				}
			}
		}

		private void LoadPkcs11Library() {
			this.GetError();

			// An empty path leaves the provider reset and unloaded without error.
			if (ByteArrayHelper.IsEmptyText(Dpath)) return;

			try {
				libHandle = LoadLibrary(Dpath);
				if (libHandle == System.IntPtr.Zero) throw new CryptoException(0, "Failed to load PKCS11 library (" + Dpath + ").");

				// Each required entry point is looked up by name, and the first missing one
				// throws. Later lookups are skipped once that happens.
				IntPtr proc = GetProcAddress(libHandle, "C_Initialize");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Initialize function.");
				CKFuncInit = (InitializeDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(InitializeDelegate));

				proc = GetProcAddress(libHandle, "C_Finalize");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Finalize function.");
				CKFuncFinal = (FinalizeDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(FinalizeDelegate));

				proc = GetProcAddress(libHandle, "C_GetSlotList");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GetSlotList function.");
				CKFuncGetSlotList = (GetSlotListDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GetSlotListDelegate));

				proc = GetProcAddress(libHandle, "C_GetSlotInfo");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GetSlotInfo function.");
				CKFuncGetSlotInfo = (GetSlotInfoDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GetSlotInfoDelegate));

				proc = GetProcAddress(libHandle, "C_OpenSession");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_OpenSession function.");
				CKFuncOpenSess = (OpenSessionDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(OpenSessionDelegate));

				proc = GetProcAddress(libHandle, "C_CloseSession");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_CloseSession function.");
				CKFuncCloseSess = (CloseSessionDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(CloseSessionDelegate));

				proc = GetProcAddress(libHandle, "C_Login");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Login function.");
				CKFuncLogin = (LoginDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(LoginDelegate));

				proc = GetProcAddress(libHandle, "C_Logout");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Logout function.");
				CKFuncLogout = (LogoutDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(LogoutDelegate));

				proc = GetProcAddress(libHandle, "C_FindObjectsInit");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_FindObjectsInit function.");
				CKFuncFindInit = (FindObjectsInitDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(FindObjectsInitDelegate));

				proc = GetProcAddress(libHandle, "C_FindObjects");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_FindObjects function.");
				CKFuncFind = (FindObjectsDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(FindObjectsDelegate));

				proc = GetProcAddress(libHandle, "C_FindObjectsFinal");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_FindObjectsFinal function.");
				CKFuncFindFinal = (FindObjectsFinalDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(FindObjectsFinalDelegate));

				proc = GetProcAddress(libHandle, "C_GetAttributeValue");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GetAttributeValue function.");
				CKFuncGetAttrValue = (GetAttributeValueDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GetAttributeValueDelegate));

				proc = GetProcAddress(libHandle, "C_GetTokenInfo");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GetTokenInfo function.");
				CKFuncGetTokenInfo = (GetTokenInfoDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GetTokenInfoDelegate));

				proc = GetProcAddress(libHandle, "C_SignInit");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_SignInit function.");
				CKFuncSignInit = (SignInitDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(SignInitDelegate));

				proc = GetProcAddress(libHandle, "C_Sign");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Sign function.");
				CKFuncSign = (SignDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(SignDelegate));

				proc = GetProcAddress(libHandle, "C_VerifyInit");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_VerifyInit function.");
				CKFuncVerifyInit = (VerifyInitDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(VerifyInitDelegate));

				proc = GetProcAddress(libHandle, "C_Verify");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Verify function.");
				CKFuncVerify = (VerifyDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(VerifyDelegate));

				proc = GetProcAddress(libHandle, "C_EncryptInit");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_EncryptInit function.");
				CKFuncEncryptInit = (EncryptInitDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(EncryptInitDelegate));

				proc = GetProcAddress(libHandle, "C_Encrypt");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Encrypt function.");
				CKFuncEncrypt = (EncryptDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(EncryptDelegate));

				proc = GetProcAddress(libHandle, "C_DecryptInit");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_DecryptInit function.");
				CKFuncDecryptInit = (DecryptInitDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(DecryptInitDelegate));

				proc = GetProcAddress(libHandle, "C_Decrypt");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_Decrypt function.");
				CKFuncDecrypt = (DecryptDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(DecryptDelegate));

				proc = GetProcAddress(libHandle, "C_SignEncryptUpdate");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_SignEncryptUpdate function.");
				CKFuncSignEncryptUpdate = (SignEncryptUpdateDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(SignEncryptUpdateDelegate));

				proc = GetProcAddress(libHandle, "C_DecryptVerifyUpdate");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_DecryptVerifyUpdate function.");
				CKFuncDecryptVerifyUpdate = (DecryptVerifyUpdateDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(DecryptVerifyUpdateDelegate));

				proc = GetProcAddress(libHandle, "C_GenerateKey");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GenerateKey function.");
				CKFuncGenKey = (GenerateKeyDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GenerateKeyDelegate));

				proc = GetProcAddress(libHandle, "C_GenerateKeyPair");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_GenerateKeyPair function.");
				CKFuncGenKeyPair = (GenerateKeyPairDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(GenerateKeyPairDelegate));

				proc = GetProcAddress(libHandle, "C_WrapKey");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_WrapKey function.");
				CKFuncWrapKey = (WrapKeyDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(WrapKeyDelegate));

				proc = GetProcAddress(libHandle, "C_UnwrapKey");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_UnwrapKey function.");
				CKFuncUnwrapKey = (UnwrapKeyDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(UnwrapKeyDelegate));

				proc = GetProcAddress(libHandle, "C_DestroyObject");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_DestroyObject function.");
				CKFuncDestroyObject = (DestroyObjectDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(DestroyObjectDelegate));

				proc = GetProcAddress(libHandle, "C_WaitForSlotEvent");
				if (proc == System.IntPtr.Zero) throw new CryptoException(202, "Invalid library: Cannot load C_WaitForSlotEvent function.");
				CKFuncWaitForSlotEvent = (WaitForSlotEventDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(proc, typeof(WaitForSlotEventDelegate));

				// C_Initialize is called last with null arguments, so the library is initialized
				// only when every lookup succeeded.
				int ret = CKFuncInit(System.IntPtr.Zero);
				if (ret != 0 && ret != CKR_CRYPTOKI_ALREADY_INITIALIZED) throw new CryptoException(900, "Failed to initialize the PKCS#11 library, ErrroCode: " + ret);
			}
			catch (Exception e) {
				// On any failure the path is cleared and the module is unloaded, so the provider
				// ends up as if no path had been set. The original exception is wrapped and
				// rethrown.
				Dpath = "";
				if (libHandle != System.IntPtr.Zero) {
					FreeLibrary(libHandle);
					libHandle = System.IntPtr.Zero;
				}
				throw new CryptoException(e);
			}
		}

		/// <summary>
		/// Checks only the stored path. A successful load is what keeps the path non-empty, since a
		/// failed load clears it.
		/// </summary>
		private void ckInitialized() {
			if(ByteArrayHelper.IsEmptyText(Dpath))
				throw new CryptoException(202, "Please set DllPath first.");
		}

		/// <summary>
		/// Returns only for CKR_OK. Every other code throws CryptoException 900 with the function
		/// name and the code's symbol, including codes some callers accept before they get here.
		/// For example, 0xA0 from C_Login gives "Failed to call function C_Login:
		/// CKR_PIN_INCORRECT(0x000000A0)".
		/// </summary>
		private void CheckforError(int returnValue, string method) {
			string errorMessage = "Failed to call function " + method + ": ";
			switch (returnValue) {
				case CKR_OK:					return; //No result code
				case CKR_CANCEL:				errorMessage += "CKR_CANCEL(0x00000001)"; 				break;
				case CKR_HOST_MEMORY:			errorMessage += "CKR_HOST_MEMORY(0x00000002)"; 			break;
				case CKR_SLOT_ID_INVALID:		errorMessage += "CKR_SLOT_ID_INVALID(0x00000003)"; 		break;
				case CKR_GENERAL_ERROR:			errorMessage += "CKR_GENERAL_ERROR(0x00000005)"; 		break;
				case CKR_FUNCTION_FAILED:		errorMessage += "CKR_FUNCTION_FAILED(0x00000006)"; 		break;
				case CKR_ARGUMENTS_BAD:			errorMessage += "CKR_ARGUMENTS_BAD(0x00000007)"; 		break;
				case CKR_NO_EVENT:				errorMessage += "CKR_NO_EVENT(0x00000008)"; 			break;
				case CKR_NEED_TO_CREATE_THREADS:errorMessage += "CKR_NEED_TO_CREATE_THREADS(0x00000009)"; break;
				case CKR_CANT_LOCK:				errorMessage += "CKR_CANT_LOCK(0x0000000A)"; 			break;
				case CKR_ATTRIBUTE_READ_ONLY:	errorMessage += "CKR_ATTRIBUTE_READ_ONLY(0x00000010)"; 	break;
				case CKR_ATTRIBUTE_SENSITIVE:	errorMessage += "CKR_ATTRIBUTE_SENSITIVE(0x00000011)"; 	break;
				case CKR_ATTRIBUTE_TYPE_INVALID:errorMessage += "CKR_ATTRIBUTE_TYPE_INVALID(0x00000012)"; break;
				case CKR_ATTRIBUTE_VALUE_INVALID:errorMessage+= "CKR_ATTRIBUTE_VALUE_INVALID(0x00000013)";break;
				case CKR_DATA_INVALID:			errorMessage += "CKR_DATA_INVALID(0x00000020)"; 		break;
				case CKR_DATA_LEN_RANGE:		errorMessage += "CKR_DATA_LEN_RANGE(0x00000021)"; 		break;
				case CKR_DEVICE_ERROR:			errorMessage += "CKR_DEVICE_ERROR(0x00000030)"; 		break;
				case CKR_DEVICE_MEMORY:			errorMessage += "CKR_DEVICE_MEMORY(0x00000031)"; 		break;
				case CKR_DEVICE_REMOVED:		errorMessage += "CKR_DEVICE_REMOVED(0x00000032)"; 		break;
				case CKR_ENCRYPTED_DATA_INVALID:errorMessage += "CKR_ENCRYPTED_DATA_INVALID(0x00000040)"; break;
				case CKR_ENCRYPTED_DATA_LEN_RANGE:errorMessage+= "CKR_ENCRYPTED_DATA_LEN_RANGE(0x00000041)";break;
				case CKR_FUNCTION_CANCELED:		errorMessage += "CKR_FUNCTION_CANCELED(0x00000050)"; 	break;
				case CKR_FUNCTION_NOT_PARALLEL:	errorMessage += "CKR_FUNCTION_NOT_PARALLEL(0x00000051)";break;
				case CKR_FUNCTION_NOT_SUPPORTED:errorMessage += "CKR_FUNCTION_NOT_SUPPORTED(0x00000054)";break;
				case CKR_KEY_HANDLE_INVALID:	errorMessage += "CKR_KEY_HANDLE_INVALID(0x00000060)"; 	break;
				case CKR_KEY_SIZE_RANGE:		errorMessage += "CKR_KEY_SIZE_RANGE(0x00000062)"; 		break;
				case CKR_KEY_TYPE_INCONSISTENT:	errorMessage += "CKR_KEY_TYPE_INCONSISTENT(0x00000063)"; break;
				case CKR_KEY_NOT_NEEDED:		errorMessage += "CKR_KEY_NOT_NEEDED(0x00000064)"; 		break;
				case CKR_KEY_CHANGED:			errorMessage += "CKR_KEY_CHANGED(0x00000065)"; 			break;
				case CKR_KEY_NEEDED:			errorMessage += "CKR_KEY_NEEDED(0x00000066)"; 			break;
				case CKR_KEY_INDIGESTIBLE:		errorMessage += "CKR_KEY_INDIGESTIBLE(0x00000067)"; 	break;
				case CKR_KEY_FUNCTION_NOT_PERMITTED:errorMessage += "CKR_KEY_FUNCTION_NOT_PERMITTED(0x00000068)";break;
				case CKR_KEY_NOT_WRAPPABLE:		errorMessage += "CKR_KEY_NOT_WRAPPABLE(0x00000069)"; 	break;
				case CKR_KEY_UNEXTRACTABLE:		errorMessage += "CKR_KEY_UNEXTRACTABLE(0x0000006A)"; 	break;
				case CKR_MECHANISM_INVALID:		errorMessage += "CKR_MECHANISM_INVALID(0x00000070)"; 	break;
				case CKR_MECHANISM_PARAM_INVALID:errorMessage+= "CKR_MECHANISM_PARAM_INVALID(0x00000071)";break;
				case CKR_OBJECT_HANDLE_INVALID:	errorMessage += "CKR_OBJECT_HANDLE_INVALID(0x00000082)";break;
				case CKR_OPERATION_ACTIVE:		errorMessage += "CKR_OPERATION_ACTIVE(0x00000090)"; 	break;
				case CKR_OPERATION_NOT_INITIALIZED:errorMessage += "CKR_OPERATION_NOT_INITIALIZED(0x00000091)";	break;
				case CKR_PIN_INCORRECT:			errorMessage += "CKR_PIN_INCORRECT(0x000000A0)"; 		break;
				case CKR_PIN_INVALID:			errorMessage += "CKR_PIN_INVALID(0x000000A1)"; 			break;
				case CKR_PIN_LEN_RANGE:			errorMessage += "CKR_PIN_LEN_RANGE(0x000000A2)"; 		break;
				case CKR_PIN_EXPIRED:			errorMessage += "CKR_PIN_EXPIRED(0x000000A3)"; 			break;
				case CKR_PIN_LOCKED:			errorMessage += "CKR_PIN_LOCKED(0x000000A4)"; 			break;
				case CKR_SESSION_CLOSED:		errorMessage += "CKR_SESSION_CLOSED(0x000000B0)"; 		break;
				case CKR_SESSION_COUNT:			errorMessage += "CKR_SESSION_COUNT(0x000000B1)"; 		break;
				case CKR_SESSION_HANDLE_INVALID:errorMessage += "CKR_SESSION_HANDLE_INVALID(0x000000B3)";break;
				case CKR_SESSION_PARALLEL_NOT_SUPPORTED:errorMessage += "CKR_SESSION_PARALLEL_NOT_SUPPORTED(0x000000B4)";	break;
				case CKR_SESSION_READ_ONLY:		errorMessage += "CKR_SESSION_READ_ONLY(0x000000B5)"; 	break;
				case CKR_SESSION_EXISTS:		errorMessage += "CKR_SESSION_EXISTS(0x000000B6)"; 		break;
				case CKR_SESSION_READ_ONLY_EXISTS:errorMessage += "CKR_SESSION_READ_ONLY_EXISTS(0x000000B7)";break;
				case CKR_SESSION_READ_WRITE_SO_EXISTS:errorMessage += "CKR_SESSION_READ_WRITE_SO_EXISTS(0x000000B8)";break;
				case CKR_SIGNATURE_INVALID:		errorMessage += "CKR_SIGNATURE_INVALID(0x000000C0)"; 	break;
				case CKR_SIGNATURE_LEN_RANGE:	errorMessage += "CKR_SIGNATURE_LEN_RANGE(0x000000C1)"; 	break;
				case CKR_TEMPLATE_INCOMPLETE:	errorMessage += "CKR_TEMPLATE_INCOMPLETE(0x000000D0)"; 	break;
				case CKR_TEMPLATE_INCONSISTENT:	errorMessage += "CKR_TEMPLATE_INCONSISTENT(0x000000D1)";break;
				case CKR_TOKEN_NOT_PRESENT:		errorMessage += "CKR_TOKEN_NOT_PRESENT(0x000000E0)"; 	break;
				case CKR_TOKEN_NOT_RECOGNIZED:	errorMessage += "CKR_TOKEN_NOT_RECOGNIZED(0x000000E1)"; break;
				case CKR_TOKEN_WRITE_PROTECTED:	errorMessage += "CKR_TOKEN_WRITE_PROTECTED(0x000000E2)";break;
				case CKR_UNWRAPPING_KEY_HANDLE_INVALID:errorMessage += "CKR_UNWRAPPING_KEY_HANDLE_INVALID(0x000000F0)";break;
				case CKR_UNWRAPPING_KEY_SIZE_RANGE:	errorMessage += "CKR_UNWRAPPING_KEY_SIZE_RANGE(0x000000F1)";break;
				case CKR_UNWRAPPING_KEY_TYPE_INCONSISTENT:errorMessage += "CKR_UNWRAPPING_KEY_TYPE_INCONSISTENT(0x000000F2)";break;
				case CKR_USER_ALREADY_LOGGED_IN:errorMessage += "CKR_USER_ALREADY_LOGGED_IN(0x00000100)"; break;
				case CKR_USER_NOT_LOGGED_IN:	errorMessage += "CKR_USER_NOT_LOGGED_IN(0x00000101)"; 	break;
				case CKR_USER_PIN_NOT_INITIALIZED:errorMessage += "CKR_USER_PIN_NOT_INITIALIZED(0x00000102)";break;
				case CKR_USER_TYPE_INVALID:		errorMessage += "CKR_USER_TYPE_INVALID(0x00000103)"; 	break;
				case CKR_USER_ANOTHER_ALREADY_LOGGED_IN:errorMessage += "CKR_USER_ANOTHER_ALREADY_LOGGED_IN(0x00000104)";break;
				case CKR_USER_TOO_MANY_TYPES:	errorMessage += "CKR_USER_TOO_MANY_TYPES(0x00000105)"; 	break;
				case CKR_WRAPPED_KEY_INVALID:	errorMessage += "CKR_WRAPPED_KEY_INVALID(0x00000110)"; 	break;
				case CKR_WRAPPED_KEY_LEN_RANGE:	errorMessage += "CKR_WRAPPED_KEY_LEN_RANGE(0x00000112)"; break;
				case CKR_WRAPPING_KEY_HANDLE_INVALID:errorMessage += "CKR_WRAPPING_KEY_HANDLE_INVALID(0x00000113)";break;
				case CKR_WRAPPING_KEY_SIZE_RANGE:errorMessage += "CKR_WRAPPING_KEY_SIZE_RANGE(0x00000114)"; break;
				case CKR_WRAPPING_KEY_TYPE_INCONSISTENT:errorMessage += "CKR_WRAPPING_KEY_TYPE_INCONSISTENT(0x00000115)";break;
				case CKR_RANDOM_SEED_NOT_SUPPORTED:errorMessage += "CKR_RANDOM_SEED_NOT_SUPPORTED(0x00000120)";break;
				case CKR_RANDOM_NO_RNG:			errorMessage += "CKR_RANDOM_NO_RNG(0x00000121)"; 		break;
				case CKR_DOMAIN_PARAMS_INVALID:	errorMessage += "CKR_DOMAIN_PARAMS_INVALID(0x00000130)";break;
				case CKR_BUFFER_TOO_SMALL:		errorMessage += "CKR_BUFFER_TOO_SMALL(0x00000150)"; 	break;
				case CKR_SAVED_STATE_INVALID:	errorMessage += "CKR_SAVED_STATE_INVALID(0x00000160)"; 	break;
				case CKR_INFORMATION_SENSITIVE:	errorMessage += "CKR_INFORMATION_SENSITIVE(0x00000170)";break;
				case CKR_STATE_UNSAVEABLE:		errorMessage += "CKR_STATE_UNSAVEABLE(0x00000180)"; 	break;
				case CKR_CRYPTOKI_NOT_INITIALIZED:errorMessage += "CKR_CRYPTOKI_NOT_INITIALIZED(0x00000190)";break;
				case CKR_CRYPTOKI_ALREADY_INITIALIZED:errorMessage += "CKR_CRYPTOKI_ALREADY_INITIALIZED(0x00000191)";break;
				case CKR_MUTEX_BAD:				errorMessage += "CKR_MUTEX_BAD(0x000001A0)"; 			break;
				case CKR_MUTEX_NOT_LOCKED:		errorMessage += "CKR_MUTEX_NOT_LOCKED(0x000001A1)"; 	break;
				case CKR_NEW_PIN_MODE:			errorMessage += "CKR_NEW_PIN_MODE(0x000001B0)"; 		break;
				case CKR_NEXT_OTP:				errorMessage += "CKR_NEXT_OTP(0x000001B1)"; 			break;
				case CKR_FUNCTION_REJECTED:		errorMessage += "CKR_FUNCTION_REJECTED(0x00000200)"; 	break;
				default:
					// Codes without a case are printed as eight hex digits of the int. A return of
					// 0x80000001 becomes CKR_VENDOR_DEFINED(0x80000001).
					errorMessage += "CKR_VENDOR_DEFINED(0x" + returnValue.ToString("X8") + ")"; 	break;
			}
			throw new CryptoException(900, errorMessage);
		}

		/// <summary>
		/// Clears login state, options and the slot, but leaves sessionHandle and the library
		/// untouched. GetThreadCulture closes its session before calling this.
		/// </summary>
		private void ResetSession() {
			pin = "";
			loggedIn = false;
			searchID = -1;
			slotHandle = InvalidSlot;
			objectClassFilter = 1;
			keyId = CryptoBase.EmptyBytes;
			keyLength = -1;
			algorithmParameter = CryptoBase.EmptyBytes;
			filterData = CryptoBase.EmptyBytes;
			objectData = CryptoBase.EmptyBytes;
			certs.Clear();
		}

		//Helper functions

		private AttributeTemplate CreateAttribute(int type, byte[] value) {
			// A null or empty value gives a zero pointer and length, which is how GetAttrVal asks
			// for sizes. Otherwise the bytes are copied into new unmanaged memory that the caller
			// must free.
			AttributeTemplate attr = new AttributeTemplate();
			attr.AttributeType = type;
			if (value != null && value.Length != 0) {
				attr.ValueLength = value.Length;
				attr.ValuePointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(value.Length);
				System.Runtime.InteropServices.Marshal.Copy(value, 0, attr.ValuePointer, value.Length);
			} else {
				attr.ValueLength = 0;
				attr.ValuePointer = System.IntPtr.Zero;
			}
			return attr;
		}

		//Need to marshal each struct in a contigous block of memory
		private IntPtr AttrPt(AttributeTemplate[] attrs) {
			//Allocate memory for a list of structures
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(AttributeTemplate)) * attrs.Length);
			// Each entry is written at i times the struct size from the block start. With Pack = 1
			// in a 64-bit process the struct is 4 + 8 + 4 = 16 bytes, so entries sit at offsets 0,
			// 16 and 32. The block is freed by the caller, while the value buffers stay owned by
			// the array.
			Int64 start = block.ToInt64();
			//Convert the C# struct to a blob in this case a c array then do this again for each element in this array
			for (int i = 0; i < attrs.Length; i++) {
				IntPtr resp = new IntPtr(start + i*System.Runtime.InteropServices.Marshal.SizeOf(typeof(AttributeTemplate)));
				System.Runtime.InteropServices.Marshal.StructureToPtr(attrs[i], resp, false);
			}
			return block;
		}

		/// <summary>
		/// Frees each value buffer and zeroes the pointer in the array. Calling this twice on the
		/// same array does not free anything twice.
		/// </summary>
		private void FreeAttributes(AttributeTemplate[] attrs) {
			for (int i = 0; i < attrs.Length; i++) {
				if (attrs[i].ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(attrs[i].ValuePointer);
				attrs[i].ValuePointer = System.IntPtr.Zero;
			}
		}

		//Takes an unmanged pointer of arrays of undefined struct structures and translates them one at a time
		//This is because C# cannot marshal arrays of variable arrays of structures
		private AttributeTemplate[] ReadAttributes(System.IntPtr ptToAttrs, int count) {
			// Copies each struct back out of unmanaged memory. The ValuePointer fields still refer
			// to the same buffers, so ownership stays with whoever allocated them.
			AttributeTemplate[] ret = new AttributeTemplate[count];

			Int64 startPos = ptToAttrs.ToInt64();
			for (int i = 0; i < count; i++) {
				IntPtr currStructPt = new IntPtr(startPos + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(AttributeTemplate)));
				ret[i] = (AttributeTemplate)System.Runtime.InteropServices.Marshal.PtrToStructure(currStructPt, typeof(AttributeTemplate));
			}
			return ret;
		}

		/// <summary>
		/// Two-pass read. Each requested attribute first goes out with no buffer so the library
		/// reports its length; then buffers of those lengths are allocated and the call is repeated
		/// to fill them. If CKA_ID is 20 bytes and CKA_LABEL is 5, the second pass gets 20- and
		/// 5-byte buffers. The returned array owns these buffers, which the caller frees with
		/// FreeAttributes.
		/// </summary>
		private AttributeTemplate[] GetAttrVal(ulong obj, int[] atts) {
			IntPtr pointer = System.IntPtr.Zero;
			AttributeTemplate[] attrs = null;
			try {
				attrs = new AttributeTemplate[atts.Length];
				//Create the template containing the types to get
				for (int i = 0; i < attrs.Length; i++) {
					attrs[i] = CreateAttribute(atts[i], null);
				}

				//Marshal all the attributes into one big chunk of contigous memory
				IntPtr searchHandle = new IntPtr((Int64)obj);
				IntPtr templateSize = new System.IntPtr((Int64)attrs.Length);
				pointer = AttrPt(attrs);

				//Call with null attribute values for each element which will place the lengths in the ValueLength fields
				int retn = CKFuncGetAttrValue(sessionHandle, searchHandle, pointer , templateSize);
				// A failing first call, for example on a sensitive value, throws here.
				// ThrowPendingErrors relies on that exception to retry without CKA_VALUE.
				CheckforError(retn, "C_GetAttributeValue");

				//Create a new structureand copy in the values from the pointer
				AttributeTemplate[] tmpAtts = ReadAttributes(pointer, attrs.Length);

				//Create any neccessary memory not indicated by the first call
				for (int i = 0; i < attrs.Length; i++) {
					attrs[i].ValueLength = tmpAtts[i].ValueLength;
					// Allocates exactly the reported length for each attribute, including
					// attributes the library reports as empty.
					attrs[i].ValuePointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(attrs[i].ValueLength);
				}

				//Marshal all the attributes in a contigous chunk
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
				pointer = System.IntPtr.Zero;
				pointer = AttrPt(attrs);

				//Call again to actually get the attribute values this time
				retn = CKFuncGetAttrValue(sessionHandle, searchHandle, pointer, templateSize);
				CheckforError(retn, "C_GetAttributeValue");

				//Create a new structureand copy in the values from the pointer
				return ReadAttributes(pointer, attrs.Length);
			}
			finally {
				if (pointer != System.IntPtr.Zero) {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
					pointer = System.IntPtr.Zero;
				}
			}
		}

		//Find all objects matching the template
		private ulong[] ObjList(AttributeTemplate[] attrs) {
			//List of Objects found
			List<ulong> objFound = new List<ulong>();

			int retn = 0;
			IntPtr pointer = System.IntPtr.Zero;
			try {
				// The template array is freed right after C_FindObjectsInit, whether the call
				// succeeds or throws.
				pointer = AttrPt(attrs);
				retn = CKFuncFindInit(sessionHandle, pointer, new System.IntPtr(attrs.Length));
				CheckforError(retn, "C_FindObjectsInit");
			}
			finally {
				if (pointer != System.IntPtr.Zero) {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
					pointer = System.IntPtr.Zero;
				}
			}

			// Room for one handle; each C_FindObjects call returns at most one object.
			IntPtr[] obj = new System.IntPtr[] { System.IntPtr.Zero };
			IntPtr quantity = System.IntPtr.Zero;
			IntPtr numObj = new System.IntPtr(1);
			//Find the next object

			while (true) {
				retn = CKFuncFind(sessionHandle, obj, numObj, ref quantity);
				// The search ends on any error or when no object is returned. A failing
				// C_FindObjects therefore ends the list without throwing.
				if (retn != 0 || (long)quantity != 1) {
					break;
				}
				objFound.Add((ulong)(long)obj[0]);
			}

			// C_FindObjectsFinal always follows a successful init, so the next search on this
			// session can start.
			retn = CKFuncFindFinal(sessionHandle);
			CheckforError(retn, "C_FindObjectsFinal");

			return objFound.ToArray();
		}

		private ulong FindKeyObject(byte[] classValue, byte[] idval, byte[] subval, byte[] labelval) {
			//Class and token flag together with the Id, the Subject or the Label identify the key
			//The Id is tried first, then the Subject, then the Label

			AttributeTemplate classAttr = new AttributeTemplate(), tokenAttr = new AttributeTemplate(), idAttr = new AttributeTemplate(), subjectAttr = new AttributeTemplate(), labelAttr = new AttributeTemplate();
            // Zeroed pointers let the finally block free only the values CreateAttribute actually
            // allocated.
            labelAttr.ValuePointer = subjectAttr.ValuePointer = idAttr.ValuePointer = tokenAttr.ValuePointer = classAttr.ValuePointer = System.IntPtr.Zero;

			ulong[] objs = null;
			try {
				classAttr = CreateAttribute(0x00000000 /* CKA_CLASS */, classValue);
				tokenAttr = CreateAttribute(0x00000001 /* CKA_TOKEN */, new byte[] { (byte)1 });
				idAttr = CreateAttribute(0x00000102 /* CKA_ID */, idval);
				subjectAttr = CreateAttribute(0x00000101 /* CKA_SUBJECT */, subval);
				labelAttr = CreateAttribute(0x00000003 /* CKA_LABEL */, labelval);

				// Returns the first handle from the first search that finds anything. If all three
				// searches find nothing, the method falls through to return 0.
				objs = ObjList(new AttributeTemplate[] { classAttr, tokenAttr, idAttr });
				if (objs.Length != 0) 
					return objs[0];

				objs = ObjList(new AttributeTemplate[] { classAttr, tokenAttr, subjectAttr });
				if (objs.Length != 0) 
					return objs[0];

				objs = ObjList(new AttributeTemplate[] { classAttr, tokenAttr, labelAttr });
				if (objs.Length != 0) 
					return objs[0];
			}
			finally {
				if (classAttr.ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(classAttr.ValuePointer);
				if (tokenAttr.ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(tokenAttr.ValuePointer);
				if (idAttr.ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(idAttr.ValuePointer);
				if (subjectAttr.ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(subjectAttr.ValuePointer);
				if (labelAttr.ValuePointer != System.IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(labelAttr.ValuePointer);
			}


			return 0;
		}


		private ulong X509FindKey(byte[] id, byte[] subject, byte[] label, bool privateKey) {
			// The class value is four bytes of the private or public key class, which
			// FindKeyObject uses as CKA_CLASS in all three searches.
			byte[] classValue = BitConverter.GetBytes(privateKey ? CKO_PRIVATE_KEY : CKO_PUBLIC_KEY);
			return this.FindKeyObject(classValue, id, subject, label);
		}
	}
}
