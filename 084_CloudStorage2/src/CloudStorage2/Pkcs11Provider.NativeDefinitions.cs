/*
 * Declares the native side of a PKCS#11 bridge. It holds the Windows loader imports, the
 * object-class and return-code constants, the structures laid out to match the library's
 * attribute, slot and token records, and the delegate types for its C_ entry points. The loader
 * imports yield a module handle and raw function addresses, which the other part of the class
 * turns into instances of these delegates and calls through. Return codes from those calls are
 * matched against the CKR_ constants here to build the error text.
 */
using System;

namespace CloudStorage2 {
	//Convert c++ headers into C#
	internal sealed partial class Pkcs11Provider {
		// DLL Import for other native functions
		[System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		internal static extern IntPtr LoadLibrary(String dllname);

		/// <summary>
		/// Releases a module handle obtained from LoadLibrary. The provider calls it when resetting
		/// and when a load fails part way, and sets its handle field back to zero straight after,
		/// so the same handle is not released twice.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool FreeLibrary(IntPtr dllHandle);

		/// <summary>
		/// Looks up an exported function by its exact name. A zero result means the export is
		/// missing, and the loader turns that into an error naming the C_ function. CharSet.Ansi is
		/// used because Windows export names are byte strings, not wide strings.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		internal static extern IntPtr GetProcAddress(IntPtr hModule, String procName);

		//Object classes
		private const int CKO_CERTIFICATE				= 0x00000001;
		/// <summary>
		/// CKO_PUBLIC_KEY and CKO_PRIVATE_KEY are chosen between by X509FindKey. The certificate
		/// and secret-key classes drive the two scans in ThrowPendingErrors. In each case
		/// BitConverter turns the constant into four bytes in the machine's byte order, which
		/// become the CKA_CLASS value of a search template.
		/// </summary>
		private const int CKO_PUBLIC_KEY				= 0x00000002;
		private const int CKO_PRIVATE_KEY				= 0x00000003;
		private const int CKO_SECRET_KEY				= 0x00000004;
				
		//API Results
		private const int CKR_OK                        = unchecked((int)0x00000000);  // No result code
		/// <summary>
		/// Each of these codes has its own case in CheckforError, which names it in the exception
		/// text. A returned code not listed here falls to that switch's default branch and is
		/// reported as vendor defined, in hexadecimal.
		/// </summary>
		private const int CKR_CANCEL                    = unchecked((int)0x00000001);
		private const int CKR_HOST_MEMORY               = unchecked((int)0x00000002);
		private const int CKR_SLOT_ID_INVALID           = unchecked((int)0x00000003);
		private const int CKR_GENERAL_ERROR             = unchecked((int)0x00000005);
		private const int CKR_FUNCTION_FAILED           = unchecked((int)0x00000006);
		private const int CKR_ARGUMENTS_BAD             = unchecked((int)0x00000007);
		/// <summary>
		/// SlotEventLoop treats this code as "nothing happened yet". It sleeps 200 ms and then
		/// polls again instead of raising an event.
		/// </summary>
		private const int CKR_NO_EVENT                  = unchecked((int)0x00000008);
		private const int CKR_NEED_TO_CREATE_THREADS    = unchecked((int)0x00000009);
		private const int CKR_CANT_LOCK                 = unchecked((int)0x0000000A);
		private const int CKR_ATTRIBUTE_READ_ONLY       = unchecked((int)0x00000010);
		private const int CKR_ATTRIBUTE_SENSITIVE       = unchecked((int)0x00000011);
		private const int CKR_ATTRIBUTE_TYPE_INVALID    = unchecked((int)0x00000012);
		private const int CKR_ATTRIBUTE_VALUE_INVALID   = unchecked((int)0x00000013);
		private const int CKR_DATA_INVALID              = unchecked((int)0x00000020);
		private const int CKR_DATA_LEN_RANGE            = unchecked((int)0x00000021);
		private const int CKR_DEVICE_ERROR              = unchecked((int)0x00000030);
		private const int CKR_DEVICE_MEMORY             = unchecked((int)0x00000031);
		private const int CKR_DEVICE_REMOVED            = unchecked((int)0x00000032);
		private const int CKR_ENCRYPTED_DATA_INVALID    = unchecked((int)0x00000040);
		private const int CKR_ENCRYPTED_DATA_LEN_RANGE  = unchecked((int)0x00000041);
		private const int CKR_FUNCTION_CANCELED         = unchecked((int)0x00000050);
		private const int CKR_FUNCTION_NOT_PARALLEL     = unchecked((int)0x00000051);
		private const int CKR_FUNCTION_NOT_SUPPORTED    = unchecked((int)0x00000054);
		private const int CKR_KEY_HANDLE_INVALID        = unchecked((int)0x00000060);
		private const int CKR_KEY_SIZE_RANGE            = unchecked((int)0x00000062);
		private const int CKR_KEY_TYPE_INCONSISTENT     = unchecked((int)0x00000063);
		private const int CKR_KEY_NOT_NEEDED            = unchecked((int)0x00000064);
		private const int CKR_KEY_CHANGED               = unchecked((int)0x00000065);
		private const int CKR_KEY_NEEDED                = unchecked((int)0x00000066);
		private const int CKR_KEY_INDIGESTIBLE          = unchecked((int)0x00000067);
		private const int CKR_KEY_FUNCTION_NOT_PERMITTED = unchecked((int)0x00000068);
		private const int CKR_KEY_NOT_WRAPPABLE         = unchecked((int)0x00000069);
		private const int CKR_KEY_UNEXTRACTABLE         = unchecked((int)0x0000006A);
		private const int CKR_MECHANISM_INVALID         = unchecked((int)0x00000070);
		private const int CKR_MECHANISM_PARAM_INVALID   = unchecked((int)0x00000071);
		private const int CKR_OBJECT_HANDLE_INVALID     = unchecked((int)0x00000082);
		private const int CKR_OPERATION_ACTIVE          = unchecked((int)0x00000090);
		private const int CKR_OPERATION_NOT_INITIALIZED = unchecked((int)0x00000091);
		private const int CKR_PIN_INCORRECT             = unchecked((int)0x000000A0);
		private const int CKR_PIN_INVALID               = unchecked((int)0x000000A1);
		private const int CKR_PIN_LEN_RANGE             = unchecked((int)0x000000A2);
		private const int CKR_PIN_EXPIRED               = unchecked((int)0x000000A3);
		private const int CKR_PIN_LOCKED                = unchecked((int)0x000000A4);
		private const int CKR_SESSION_CLOSED            = unchecked((int)0x000000B0);
		private const int CKR_SESSION_COUNT             = unchecked((int)0x000000B1);
		private const int CKR_SESSION_HANDLE_INVALID    = unchecked((int)0x000000B3);
		private const int CKR_SESSION_PARALLEL_NOT_SUPPORTED = unchecked((int)0x000000B4);
		private const int CKR_SESSION_READ_ONLY         = unchecked((int)0x000000B5);
		private const int CKR_SESSION_EXISTS            = unchecked((int)0x000000B6);
		private const int CKR_SESSION_READ_ONLY_EXISTS  = unchecked((int)0x000000B7);
		private const int CKR_SESSION_READ_WRITE_SO_EXISTS = unchecked((int)0x000000B8);
		private const int CKR_SIGNATURE_INVALID         = unchecked((int)0x000000C0);
		private const int CKR_SIGNATURE_LEN_RANGE       = unchecked((int)0x000000C1);
		private const int CKR_TEMPLATE_INCOMPLETE       = unchecked((int)0x000000D0);
		private const int CKR_TEMPLATE_INCONSISTENT     = unchecked((int)0x000000D1);
		private const int CKR_TOKEN_NOT_PRESENT         = unchecked((int)0x000000E0);
		private const int CKR_TOKEN_NOT_RECOGNIZED      = unchecked((int)0x000000E1);
		private const int CKR_TOKEN_WRITE_PROTECTED     = unchecked((int)0x000000E2);
		private const int CKR_UNWRAPPING_KEY_HANDLE_INVALID = unchecked((int)0x000000F0);
		private const int CKR_UNWRAPPING_KEY_SIZE_RANGE = unchecked((int)0x000000F1);
		private const int CKR_UNWRAPPING_KEY_TYPE_INCONSISTENT = unchecked((int)0x000000F2);
		/// <summary>
		/// Login accepts this code as success from C_Login, so a session whose user is already
		/// logged in is kept instead of being closed.
		/// </summary>
		private const int CKR_USER_ALREADY_LOGGED_IN    = unchecked((int)0x00000100);
		private const int CKR_USER_NOT_LOGGED_IN        = unchecked((int)0x00000101);
		private const int CKR_USER_PIN_NOT_INITIALIZED  = unchecked((int)0x00000102);
		private const int CKR_USER_TYPE_INVALID         = unchecked((int)0x00000103);
		private const int CKR_USER_ANOTHER_ALREADY_LOGGED_IN = unchecked((int)0x00000104);
		private const int CKR_USER_TOO_MANY_TYPES       = unchecked((int)0x00000105);
		private const int CKR_WRAPPED_KEY_INVALID       = unchecked((int)0x00000110);
		private const int CKR_WRAPPED_KEY_LEN_RANGE     = unchecked((int)0x00000112);
		private const int CKR_WRAPPING_KEY_HANDLE_INVALID = unchecked((int)0x00000113);
		private const int CKR_WRAPPING_KEY_SIZE_RANGE   = unchecked((int)0x00000114);
		private const int CKR_WRAPPING_KEY_TYPE_INCONSISTENT = unchecked((int)0x00000115);
		private const int CKR_RANDOM_SEED_NOT_SUPPORTED = unchecked((int)0x00000120);
		private const int CKR_RANDOM_NO_RNG             = unchecked((int)0x00000121);
		private const int CKR_DOMAIN_PARAMS_INVALID     = unchecked((int)0x00000130);
		private const int CKR_BUFFER_TOO_SMALL          = unchecked((int)0x00000150);
		private const int CKR_SAVED_STATE_INVALID       = unchecked((int)0x00000160);
		private const int CKR_INFORMATION_SENSITIVE     = unchecked((int)0x00000170);
		private const int CKR_STATE_UNSAVEABLE          = unchecked((int)0x00000180);
		private const int CKR_CRYPTOKI_NOT_INITIALIZED  = unchecked((int)0x00000190);
		/// <summary>
		/// LoadPkcs11Library accepts this code as well as CKR_OK from C_Initialize. Because of
		/// that, initializing a library that is already initialized in the process does not abort
		/// the load.
		/// </summary>
		private const int CKR_CRYPTOKI_ALREADY_INITIALIZED = unchecked((int)0x00000191);
		private const int CKR_MUTEX_BAD                 = unchecked((int)0x000001A0);
		private const int CKR_MUTEX_NOT_LOCKED          = unchecked((int)0x000001A1);
		private const int CKR_NEW_PIN_MODE              = unchecked((int)0x000001B0);
		private const int CKR_NEXT_OTP                  = unchecked((int)0x000001B1);
		private const int CKR_FUNCTION_REJECTED			= unchecked((int)0x00000200);

		// Data types
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
		internal struct AttributeTemplate {
			/// <summary>
			/// Mirrors a CK_ATTRIBUTE entry: attribute type, pointer to the value bytes, and their
			/// length. GetAttrVal first sends entries with a zero pointer so the library fills in
			/// ValueLength. It then sends them again with buffers of that size. AttrPt writes
			/// arrays of these back to back for the native calls.
			/// </summary>
			public int AttributeType;
			/// <summary>
			/// Holds AllocHGlobal memory set up by CreateAttribute or GetAttrVal, or zero when
			/// there is no value. FreeAttributes releases it and zeroes the field again.
			/// </summary>
			public IntPtr ValuePointer;
			/// <summary>
			/// Number of bytes at ValuePointer. After the sizing call in GetAttrVal it holds the
			/// length the library reported for that attribute.
			/// </summary>
			public int ValueLength;
		}

		/// <summary>
		/// Two one-byte fields, as in CK_VERSION. Each is marshalled as a one-element array, so
		/// readers take element 0, as BuildSlotProperties does for the hardware and firmware
		/// versions.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
		internal struct VersionPair {
			//byte array represents blob
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1)]
			public byte[] Major;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1)]
			public byte[] Minor;
		}

		/// <summary>
		/// Token description filled in by C_GetTokenInfo. Token allocates a buffer of
		/// Marshal.SizeOf bytes for it and reads it back with PtrToStructure. When the read fails,
		/// callers keep a default instance whose arrays are null, and they check for that before
		/// decoding.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
		internal struct RawTokenInfo {
			/// <summary>
			/// Label, manufacturer, model and serial number are fixed-width byte fields padded with
			/// spaces. RefreshSlots decodes them as Latin-1 and trims the trailing spaces.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] Label;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] ManufacturerId;

			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] Model;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] SerialNumber;

			/// <summary>
			/// These counters and flags are pointer-sized: four bytes in a 32-bit process and eight
			/// in a 64-bit one. Only then do the two version pairs and the time bytes after them
			/// land at the offsets the library writes.
			/// </summary>
			public IntPtr Flags;
			public IntPtr MaxSessionCount;
			public IntPtr SessionCount;
			public IntPtr MaxRwSessionCount;
			public IntPtr RwSessionCount;
			public IntPtr MaxPinLength;
			public IntPtr MinPinLength;
			public IntPtr TotalPublicMemory;
			public IntPtr FreePublicMemory;
			public IntPtr TotalPrivateMemory;
			public IntPtr FreePrivateMemory;

			// Fixed size unmanaged data
			public VersionPair HardwareVersion;
			public VersionPair FirmwareVersion;

			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] UtcTime;
		}

		/// <summary>
		/// Slot description filled in by C_GetSlotInfo through a caller-allocated buffer.
		/// RefreshSlots and BuildSlotProperties each allocate, read and free that buffer on their
		/// own.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
		internal struct RawSlotInfo {
			/// <summary>
			/// The 64-byte description and 32-byte manufacturer id are space padded. RefreshSlots
			/// trims them after Latin-1 decoding, while BuildSlotProperties stores the raw byte
			/// arrays.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
			public byte[] SlotDescription;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] ManufacturerId;

			//CK_FLAGS, checked against the CKF constants
			public int Flags;

			/// <summary>
			/// Read by BuildSlotProperties, which stores major and minor as a two-byte array.
			/// </summary>
			public VersionPair HardwareVersion;
			public VersionPair FirmwareVersion;
		}

		// Function Pointers
		//cdecl for consistency since it may default differently depending on whether 32 bit/64 bit
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int InitializeDelegate(IntPtr initArgs);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int FinalizeDelegate(IntPtr reserved);
		/// <summary>
		/// Used in the two-call pattern. The first call passes a null list so the library writes
		/// only the count. The second passes an array of that length and gets the count of ids
		/// actually written. tokenPresent true limits the result to slots that hold a token.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GetSlotListDelegate(bool tokenPresent, uint[] slotList, ref IntPtr count);
		/// <summary>
		/// info must point to a buffer of at least Marshal.SizeOf(RawSlotInfo) bytes. The caller
		/// allocates it and frees it afterwards.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GetSlotInfoDelegate(IntPtr slotId, IntPtr info);
		/// <summary>
		/// Type of the notify callback for C_OpenSession. Login passes null, so no callback is ever
		/// registered.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int SessionCallbackDelegate(uint session, uint eventType, IntPtr application);
		/// <summary>
		/// The new session handle comes back through the ref argument. Login writes it straight
		/// into its sessionHandle field.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int OpenSessionDelegate(IntPtr slotId, IntPtr flags, IntPtr application, SessionCallbackDelegate notify, ref IntPtr session);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int CloseSessionDelegate(IntPtr session);
		/// <summary>
		/// The pin string goes through default string marshalling and its length is passed
		/// separately. Login passes userPin.Length.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int LoginDelegate(IntPtr session, IntPtr userType, string pin, IntPtr pinLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int LogoutDelegate(IntPtr session);
		/// <summary>
		/// template points to a contiguous array built by AttrPt, and count is the number of
		/// entries. ObjList frees that array right after this call returns.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int FindObjectsInitDelegate(IntPtr session, IntPtr template, IntPtr count);
		/// <summary>
		/// Writes up to maxCount handles into objects and reports through count how many were
		/// written. ObjList asks for one handle per call and stops when count is not 1.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int FindObjectsDelegate(IntPtr session, IntPtr[] objects, IntPtr maxCount, ref IntPtr count);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int FindObjectsFinalDelegate(IntPtr session);
		/// <summary>
		/// GetAttrVal calls this twice for the same object and template size: once with zero value
		/// pointers to learn the lengths, then with buffers of those lengths to get the values.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GetAttributeValueDelegate(IntPtr session, IntPtr obj, IntPtr template, IntPtr count);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GetTokenInfoDelegate(IntPtr slotId, IntPtr info);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int SignInitDelegate(IntPtr session, IntPtr mechanism, IntPtr key);
		/// <summary>
		/// For the sign, encrypt and decrypt style calls, the output goes to an unmanaged buffer.
		/// The number of bytes produced, or needed, comes back through the ref length.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int SignDelegate(IntPtr session, byte[] data, IntPtr dataLength, IntPtr signature, ref IntPtr signatureLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int VerifyInitDelegate(IntPtr session, IntPtr mechanism, IntPtr key);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int VerifyDelegate(IntPtr session, byte[] data, IntPtr dataLength, byte[] signature, IntPtr signatureLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int EncryptInitDelegate(IntPtr session, IntPtr mechanism, IntPtr key);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int EncryptDelegate(IntPtr session, byte[] data, IntPtr dataLength, IntPtr encrypted, ref IntPtr encryptedLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int DecryptInitDelegate(IntPtr session, IntPtr mechanism, IntPtr key);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int DecryptDelegate(IntPtr session, byte[] encrypted, IntPtr encryptedLength, IntPtr data, ref IntPtr dataLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int SignEncryptUpdateDelegate(IntPtr session, byte[] part, IntPtr partLength, IntPtr encryptedPart, ref IntPtr encryptedPartLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int DecryptVerifyUpdateDelegate(IntPtr session, byte[] encryptedPart, IntPtr encryptedPartLength, IntPtr part, ref IntPtr partLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GenerateKeyDelegate(IntPtr session, IntPtr mechanism, IntPtr template, IntPtr count, ref IntPtr key);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int GenerateKeyPairDelegate(IntPtr session, IntPtr mechanism, IntPtr publicTemplate, IntPtr publicCount, IntPtr privateTemplate, IntPtr privateCount, ref IntPtr publicKey, ref IntPtr privateKey);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int WrapKeyDelegate(IntPtr session, IntPtr mechanism, IntPtr wrappingKey, IntPtr key, IntPtr wrappedKey, ref IntPtr wrappedKeyLength);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int UnwrapKeyDelegate(IntPtr session, IntPtr mechanism, IntPtr unwrappingKey, IntPtr wrappedKey, IntPtr wrappedKeyLength, IntPtr template, IntPtr count, ref IntPtr key);
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int DestroyObjectDelegate(IntPtr session, IntPtr obj);
		/// <summary>
		/// The id of the slot that changed comes back through slot. SlotEventLoop passes a
		/// non-blocking flag, so this returns at once and the loop does its own waiting.
		/// </summary>
		[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private delegate int WaitForSlotEventDelegate(IntPtr flags, ref uint slot, IntPtr reserved);
	}
}
