/*
 * Checks that a file on disk is listed in a signed Windows catalog and that its contents hash to
 * the digest the catalog records for it. VerifyImageMapFile runs three steps in order. First,
 * VerifySignature checks the catalog's own signature through WinVerifyTrust. Second, GetThumbrints
 * walks the catalog's members with the CryptCAT APIs and builds a dictionary keyed by each
 * member's "FilePath" attribute. Third, VerifyThumbprint hashes the file with the algorithm named
 * by that entry's OID and compares lowercase hex strings. Interop structures live in HGlobal
 * memory released through using blocks, and every failure is logged and reported as false rather
 * than thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ComponentModel;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// Implements ITamperProof as a set of independent checks; the only state shared between calls
    /// is the logger.
    /// </summary>
    public class TamperProof : ITamperProof
    {
        /// <summary>
        /// Set once by the constructor and used by every check to record why it returned false.
        /// </summary>
        ILogger _logger;

        #region Enums
        // Action identifiers
        enum StateAction : int
        {
            /// <summary>
            /// WinVerifyTrust is called first with Verify, which leaves provider state open, then
            /// again with Close to release it; Ignore is only the constructor's default.
            /// </summary>
            Ignore = 0,
            Verify = 1,
            Close = 2,
            AutoCache = 3,
            AutoCacheFlush = 4,
        }

        // Revocation enum
        enum RevocationCheckFlags : int
        {
            /// <summary>
            /// The WINTRUST_DATA constructor sets None, so no revocation checks are requested.
            /// </summary>
            None = 0,
            WholeChain = 1,
        }

        // TrustProviderFlags values
        enum TrustProviderFlags : int
        {
            /// <summary>
            /// These are bit flags that could be combined, but the constructor sets only
            /// UseDefaultOSVerCheck.
            /// </summary>
            UseIE4Trust = 1,
            NoIE4Chain = 2,
            NoPolicyUsage = 4,
            RevocationCheckNone = 16,
            RevocationCheckEndCert = 32,
            RevocationCheckChain = 64,
            RecovationCheckChainExcludeRoot = 128,
            Safer = 256,                  // for SAFER
            HashOnly = 512,
            UseDefaultOSVerCheck = 1024,
            LifetimeSigning = 2048,
        }

        // UI choices
        enum UiChoice : int
        {
            All = 1,
            /// <summary>
            /// The constructor selects NoUI so verification never shows a dialog.
            /// </summary>
            NoUI = 2,
            NoBad = 3,
            NoGood = 4,
        }

        // UI context
        enum UIContext : int
        {
            Execute = 0,
            Install = 1
        }

        // Union choices
        enum UnionChoice : int
        {
            /// <summary>
            /// File means pInfoStruct points to a WINTRUST_FILE_INFO, which is the case
            /// WINTRUST_DATA.Dispose tests for.
            /// </summary>
            File = 1,
            Catalog = 2,
            Blob = 3,
            Signer = 4,
            Cert = 5
        }

        // Allocation method for UnamangedPointer class
        enum AllocMethod
        {
            /// <summary>
            /// The recorded method decides whether UnmanagedPointer frees its block with
            /// FreeHGlobal or FreeCoTaskMem.
            /// </summary>
            HGlobal,
            CoTaskMem
        };


        /// <summary>
        /// Holds the HRESULT codes that WinVerifyTrust returns as uint. A code not listed here
        /// still casts into this type, and GetDescription then returns null for it.
        /// </summary>
        private enum WinVerifyTrustResult : uint
        {
            /// <summary>
            /// Zero is the only result VerifySignature accepts; every other code fails the check.
            /// </summary>
            Success                      = 0,
  
            [Description("Trust provider is not recognized on this system")]
            ProviderUnknown              = 0x800B0001,

            [Description("Trust provider does not support the specified action")]
            ActionUnknown                = 0x800B0002,

            [Description("Trust provider does not support the form specified for the subject")]
            SubjectFormUnknown           = 0x800B0003,

            [Description("Subject failed the specified verification action")]
            SubjectNotTrusted            = 0x800B0004,

            [Description("File was not signed")]
            FileNotSigned                = 0x800B0100,

            [Description("Signer's certificate is in the Untrusted Publishers store")]
            SubjectExplicitlyDistrusted  = 0x800B0111,

            [Description("File was probably corrupt")]
            SignatureOrFileCorrupt       = 0x80096010,

            [Description("Signer's certificate was expired")]
            SubjectCertExpired           = 0x800B0101,

            [Description(" Subject's certificate was revoked")]
            SubjectCertificateRevoked    = 0x800B010C,
            
            [Description("A certification chain processed correctly but terminated in a root certificate that is not trusted by the trust provider")]
            UntrustedRoot                = 0x800B0109,
            
            [Description("Error reading catalog signature, catalog may not be signed")]
            CryptEFileError              = 0x80092003
            
        }
        #endregion

        #region DllImports - Wintrust
        /// <summary>
        /// The returned handle is compared against INVALID_HANDLE_VALUE, and SetLastError lets the
        /// caller read the Win32 error after a failure.
        /// </summary>
        [DllImport("Wintrust.dll", SetLastError = true)]
        public static extern IntPtr CryptCATOpen([MarshalAs( UnmanagedType.LPTStr)]string pwszFileName, uint fdwOpenFlags,
            IntPtr hProv, uint dwPublicVersion, uint dwEncodingType);

        /// <summary>
        /// Because this value is IntPtr.Zero, GetThumbrints treats a zero handle from CryptCATOpen
        /// as an open failure.
        /// </summary>
        public static IntPtr INVALID_HANDLE_VALUE = IntPtr.Zero;

        [DllImport("Wintrust.dll", SetLastError = true)]
        public static extern bool CryptCATClose(IntPtr hProv);

        /// <summary>
        /// Passing the previous member returns the next one, and zero marks the end of the catalog.
        /// </summary>
        [DllImport("Wintrust.dll")]
        public static extern IntPtr CryptCATEnumerateMember(IntPtr hCatalog, IntPtr pPrevMember);

        /// <summary>
        /// Field order and types must match the native member record, because GetThumbrints fills
        /// this class from a raw pointer with PtrToStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class CRYPTCATMEMBER
        {
            public uint cbStruct;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszReferenceTag;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszFileName; 

            /// <summary>
            /// Mirrors the native GUID layout of 4, 2, 2 and 8 bytes, so the fields after it land
            /// at the right offsets.
            /// </summary>
            public GUID gSubjectType;

            public uint fdwMemberFlags;

            /// <summary>
            /// Points to the SIP_INDIRECT_DATA that holds the member's digest and digest algorithm.
            /// </summary>
            public IntPtr pIndirectData;

            public uint dwCertVersion;

            public uint dwReserved;

            public IntPtr hReserved;

            public CRYPTOAPI_BLOB sEncodedIndirectData;

            public CRYPTOAPI_BLOB sEncodedMemberInfo;
        }

        /// <summary>
        /// pbData points to cbData bytes; GetThumbrints reads exactly that many bytes from the
        /// pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPTOAPI_BLOB
        {
            public uint cbData;
            public IntPtr pbData;
        };

        /// <summary>
        /// The fields are private and never read; they exist only to give the containing structure
        /// the right size and offsets.
        /// </summary>
        public struct GUID
        {
            int _Data1;

            short _Data2;

            short _Data3;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            byte[] _Data4;
        }


        /// <summary>
        /// Walks the attributes of one member using the same previous-pointer chaining as member
        /// enumeration.
        /// </summary>
        [DllImport("Wintrust.dll", SetLastError = true)]
        public static extern IntPtr CryptCATEnumerateAttr(IntPtr hCatalog, IntPtr pCatMember, IntPtr pPrevAttr);

        /// <summary>
        /// Read from unmanaged memory by pointer; pwszReferenceTag and pbValue are later read as
        /// UTF-16 strings.
        /// </summary>
        public struct CRYPTCATATTRIBUTE
        {
            public int cbStruct;

            public IntPtr pwszReferenceTag;

            public int dwAttrTypeAndAction;

            public int cbValue;

            public IntPtr pbValue;

            public int dwReserved;
        }
        
        /// <summary>
        /// Digest holds the raw hash bytes, and DigestAlgorithm.pszObjId becomes
        /// ThumbprintData.HashAlgoID.
        /// </summary>
        public struct SIP_INDIRECT_DATA
        {
            // Files catalog file atrributes
            public CRYPT_ATTRIBUTE_TYPE_VALUE Data;

            public CRYPT_ALGORITHM_IDENTIFIER DigestAlgorithm;

            public CRYPTOAPI_BLOB Digest;
        };

        public struct CRYPT_ATTRIBUTE_TYPE_VALUE
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string pszObjId;

            public CRYPTOAPI_BLOB Value;
        };

        public struct CRYPT_ALGORITHM_IDENTIFIER
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string pszObjId;

            public CRYPTOAPI_BLOB Parameters;
        };

        /// <summary>
        /// The action GUID and the trust data are passed as pointers to unmanaged copies, and the
        /// HRESULT comes back as uint.
        /// </summary>
        [DllImport("Wintrust.dll")]
        private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

        // File Trust
        internal struct WINTRUST_FILE_INFO : IDisposable
        {
            /// <summary>
            /// The native API uses cbStruct to check the structure size, so it is set to the
            /// marshaled size, not the managed size.
            /// </summary>
            public uint cbStruct;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string pcwszFilePath;

            public IntPtr hFile;

            public IntPtr pgKnownSubject;

            /// <summary>
            /// Allocates unmanaged memory for the subject GUID only when one is given;
            /// WinVerifyTrust passes Guid.Empty, so pgKnownSubject stays zero there.
            /// </summary>
            public WINTRUST_FILE_INFO(string fileName, Guid subject)
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
                pcwszFilePath = fileName;
  
                if (subject != Guid.Empty)
                {
                    pgKnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                    Marshal.StructureToPtr(subject, pgKnownSubject, true);
                }
                else
                {
                    pgKnownSubject = IntPtr.Zero;
                }
                hFile = IntPtr.Zero;
            }


            /// <summary>
            /// Frees only the subject GUID block; the path string is marshaled separately each time
            /// the structure is copied to unmanaged memory.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
            }

            private void Dispose(bool disposing)
            {
                if (pgKnownSubject != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(pgKnownSubject, typeof(Guid));
                    Marshal.FreeHGlobal(pgKnownSubject);
                }
            }

        };


        /// <summary>
        /// Its constructor copies the file info into an HGlobal block that it owns through
        /// pInfoStruct.
        /// </summary>
        struct WINTRUST_DATA : IDisposable
        {
            public uint cbStruct;

            public IntPtr pPolicyCallbackData;

            public IntPtr pSIPCallbackData;

            public UiChoice dwUIChoice;

            public RevocationCheckFlags fdwRevocationChecks;

            public UnionChoice dwUnionChoice;

            public IntPtr pInfoStruct;

            public StateAction dwStateAction;

            public IntPtr hWVTStateData;

            IntPtr pwszURLReference;

            public TrustProviderFlags dwProvFlags;

            public UIContext dwUIContext;

            // constructor for file trust info 
            public WINTRUST_DATA (WINTRUST_FILE_INFO fileInfo)
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
                pInfoStruct = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // marshaled fields to release.
                Marshal.StructureToPtr(fileInfo, pInfoStruct, false);
                dwUnionChoice = UnionChoice.File;
                pPolicyCallbackData = IntPtr.Zero; 
                pSIPCallbackData = IntPtr.Zero;
                dwUIChoice = UiChoice.NoUI;
                fdwRevocationChecks = RevocationCheckFlags.None;
                dwStateAction = StateAction.Ignore;
                hWVTStateData = IntPtr.Zero;
                pwszURLReference = IntPtr.Zero;
                dwProvFlags = TrustProviderFlags.UseDefaultOSVerCheck; 
                dwUIContext = UIContext.Execute;
            }

            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// For the File union, this releases the marshaled fields of the file info, such as its
            /// path string, before FreeHGlobal frees the block that holds it.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (dwUnionChoice == UnionChoice.File)
                {
                    WINTRUST_FILE_INFO info = new WINTRUST_FILE_INFO();
                    Marshal.PtrToStructure(this.pInfoStruct, info);
                    info.Dispose();
                    Marshal.DestroyStructure(this.pInfoStruct, typeof(WINTRUST_FILE_INFO));
                }
                Marshal.FreeHGlobal(this.pInfoStruct);
            }
        }
        #endregion

        /// <summary>
        /// Runs a Verify call and then a Close call against the same unmanaged WINTRUST_DATA, and
        /// returns only the Verify result.
        /// </summary>
        private WinVerifyTrustResult WinVerifyTrust(string fileName)
        {
            Guid action = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

            WinVerifyTrustResult lStatus = WinVerifyTrustResult.Success;

            using (WINTRUST_FILE_INFO wdFileStruct = new WINTRUST_FILE_INFO(fileName, Guid.Empty))
            using (UnmanagedPointer guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
            using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA))), AllocMethod.HGlobal))
            {
                WINTRUST_DATA wdFileData = new WINTRUST_DATA(wdFileStruct);
                // Verify is needed so that the provider state created here can be released by the
                // Close call that follows.
                wdFileData.dwStateAction = StateAction.Verify;

                IntPtr pGuid = guidPtr;
                IntPtr pData = wvtDataPtr;
                // The action GUID and trust data must be in unmanaged memory because the native
                // import takes raw pointers.
                Marshal.StructureToPtr(action, pGuid, true);
                Marshal.StructureToPtr(wdFileData, pData, true);
                lStatus = (WinVerifyTrustResult)TamperProof.WinVerifyTrust(IntPtr.Zero, pGuid, pData);

                // Patches only dwStateAction in the unmanaged copy instead of marshaling it again,
                // so the hWVTStateData that the Verify call wrote there is passed to Close.
                Marshal.WriteInt32(pData, (int)Marshal.OffsetOf(typeof(WINTRUST_DATA), "dwStateAction"), (int)StateAction.Close);
                // The Close result is ignored; lStatus already holds the verification outcome.
                TamperProof.WinVerifyTrust(IntPtr.Zero, pGuid, pData);
            }

            return lStatus;
        }

        public TamperProof(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The catalog's signature is checked before any digest is read from it, so a catalog that
        /// fails WinVerifyTrust is never consulted.
        /// </summary>
        public bool VerifyImageMapFile(string assetImageMapFileName, string catalogFile)
        {
            if (!VerifySignature(catalogFile)) // verify the catalog file
                return false;

            Dictionary<string, ThumbprintData> thumbprints = GetThumbrints(catalogFile);
            // Lookup uses the bare file name, for example "C:\data\map.xml" becomes "map.xml". It
            // must equal the catalog's FilePath value exactly, since the dictionary uses the
            // default case-sensitive comparer.
            string fileName = Path.GetFileName(assetImageMapFileName);

            // An empty result also covers a catalog that failed to open or threw during
            // enumeration, because GetThumbrints returns an empty dictionary in those cases.
            if (thumbprints.Count == 0)
            {
                _logger.Log(string.Format("TamperProof.VerifyImageMapFile: no thumbprints in catalog - {0}", catalogFile));
                return false;
            }
            else if (!thumbprints.ContainsKey(fileName))
            {
                _logger.Log(string.Format("TamperProof.VerifyImageMapFile: for file {0} in catalog {1}", fileName, catalogFile));
                return false;
            }
            
            ThumbprintData thumbprintData = thumbprints[fileName];
            if (!VerifyThumbprint(thumbprintData, assetImageMapFileName))
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Any exception from marshaling or the native call is logged and turned into false, so
        /// callers only ever see a boolean.
        /// </summary>
        public bool VerifySignature(string fileName)
        {
            try
            {
                WinVerifyTrustResult lStatus;
                lStatus = WinVerifyTrust(fileName);
                if (lStatus != WinVerifyTrustResult.Success)
                {

                    // GetDescription returns null for codes without a Description attribute, and
                    // string.Format prints that as an empty string.
                    _logger.Log(string.Format("TamperProof.VerifySignature for file {0} - error: {1}", fileName, GetDescription(lStatus)));
                    return false;
                }

                _logger.Log(string.Format("TamperProof.VerifySignature for file {0} - success", fileName));

            }
            catch (Exception excp)
            {
                _logger.Log(string.Format("TamperProof.VerifySignature Error: {0}", excp.Message));
                return false;
            }

            return true;
        }
   
        /// <summary>
        /// Hashes the whole file with the algorithm named by the catalog OID and compares the
        /// result with the catalog digest; open or hashing failures return false.
        /// </summary>
        public bool VerifyThumbprint(ThumbprintData thumbprintData, string fileName)
        {
            string hashString = string.Empty;
            try
            {
                using (var fs = File.OpenRead(fileName))
                {
                    HashAlgorithm hashAlgo = null;
 
                    try
                    {
                        hashAlgo = HashCryptoFactory.CreateHashAlgo(thumbprintData.HashAlgoID);

                        if (hashAlgo != null)
                        {
                            // BitConverter produces uppercase pairs separated by dashes; for
                            // example, bytes 0xAB 0x01 become "AB-01", which is normalized before
                            // the comparison.
                            hashString = BitConverter.ToString(hashAlgo.ComputeHash(fs));
                        }
                        else
                        {
                            _logger.Log(string.Format("VerifyThumbprint: unable to obtain hash algo for ID: {0}", thumbprintData.HashAlgoID));
                            return false;
                        }
                    }
                    catch (Exception innerExcp)
                    {
                        _logger.Log(string.Format("VerifyThumbprint: exceptio  caught: {0}", innerExcp.Message));
                        return false;
                    }
                    finally
                    {
                        // Exceptions from Dispose are swallowed so they cannot replace the result
                        // already decided above.
                        if (hashAlgo != null)
                        {
                            try
                            {
                                hashAlgo.Dispose();
                            }
                            catch (Exception) { };
                        }
                    }
                }

                // Compare HashValue
                if (!string.IsNullOrEmpty(thumbprintData.HashValue))
                {
                    // "AB-01" becomes "ab01", which matches the lowercase x2 format GetThumbrints
                    // uses. If HashValue is null or empty, the comparison is skipped and the
                    // method returns true once hashing succeeds.
                    hashString = hashString.Replace("-", "").ToLower();

                    if (thumbprintData.HashValue.ToLower() != hashString)
                    {
                        _logger.Log(string.Format("TamperProof.VerifyThumbprint file checksum {0} and thumbprint from catalog {1} do not match for {2} algo:{3}", hashString, thumbprintData.HashValue, fileName, thumbprintData.HashAlgoID));

                        return false;
                    }
                }
            }
            catch (Exception excp)
            {
                // The outer catch covers failures outside the hashing block, such as File.OpenRead
                // throwing for a missing or locked file.
                _logger.Log(string.Format("TamperProof.VerifyThumbprint Error: {0}", excp.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a map from each member's FilePath attribute value to its digest and algorithm
        /// OID. The map is empty if the catalog cannot be opened, and holds the entries gathered so
        /// far if an exception interrupts the walk.
        /// </summary>
        public Dictionary<string, ThumbprintData> GetThumbrints(string catalogFile)
        {
            IntPtr hCatAdmin = IntPtr.Zero;
            Dictionary<string, ThumbprintData> thumbprints = new Dictionary<string, ThumbprintData>();
            try
            {
                // The catalog is opened with zero flags, no provider handle and zero version and
                // encoding type.
                hCatAdmin = CryptCATOpen(catalogFile, 0, IntPtr.Zero, 0, 0);
                if (hCatAdmin == INVALID_HANDLE_VALUE)
                {
                    // GetLastWin32Error is meaningful here only because CryptCATOpen is imported
                    // with SetLastError set to true.
                    _logger.Log(string.Format("TamperProof.GetThumbrints Error - GetLastWin32Error: {0}", Marshal.GetLastWin32Error()));

                     return thumbprints; //return empty
                }

                IntPtr pMbr = IntPtr.Zero;
                // Passing IntPtr.Zero as the previous member returns the first member; each
                // member is then passed back to get the next, until zero ends the walk.
                while ((pMbr = CryptCATEnumerateMember(hCatAdmin, pMbr)) != IntPtr.Zero)
                {

                // Reset for each member so that the attribute walk starts from that member's first
                // attribute.
                IntPtr pAttr = IntPtr.Zero;
                CRYPTCATATTRIBUTE cAttr;

                // Walks the attributes of the current catalog member, and stops at its first
                // "FilePath" attribute, so at most one entry is added per member.
                while ((pAttr = CryptCATEnumerateAttr(hCatAdmin, pMbr, pAttr)) != IntPtr.Zero)
                {
                    cAttr = (TamperProof.CRYPTCATATTRIBUTE)Marshal.PtrToStructure(pAttr, typeof(CRYPTCATATTRIBUTE));
                    string szReferenceTag = Marshal.PtrToStringUni(cAttr.pwszReferenceTag);

                    // Ordinal, case-sensitive match; members without this tag add nothing to the
                    // map.
                    if (szReferenceTag == "FilePath")
                    {
                        // pbValue is read as a null-terminated UTF-16 string and becomes the
                        // dictionary key.
                        string szValue = Marshal.PtrToStringUni(cAttr.pbValue);

                        // Get the members of hCatalog.
                        CRYPTCATMEMBER cm = (CRYPTCATMEMBER)Marshal.PtrToStructure(pMbr, typeof(CRYPTCATMEMBER));

                        // Get the indirect data for the member.
                        SIP_INDIRECT_DATA iDataPtr = (SIP_INDIRECT_DATA)Marshal.PtrToStructure(cm.pIndirectData, typeof(SIP_INDIRECT_DATA));

                        // Convert RGBbyte array to a string.
                        StringBuilder hashString = new StringBuilder();
                        IntPtr dataPtr = iDataPtr.Digest.pbData;

                        // Reads cbData bytes one at a time; for example, a 20-byte digest yields a
                        // 40-character hex string.
                        for (int i = 0; i < iDataPtr.Digest.cbData; i++)
                        {
                            byte hashByte = System.Runtime.InteropServices.Marshal.ReadByte(dataPtr);
                            // The x2 format is lowercase and zero-padded, so byte 0x0A becomes
                            // "0a" and every byte adds exactly two characters.
                            hashString.Append(hashByte.ToString("x2"));

                            dataPtr = dataPtr + 1;
                        }

                        ThumbprintData thumbprintData = new ThumbprintData();
                        thumbprintData.Filename = szValue;
                        thumbprintData.HashValue = hashString.ToString();
                        thumbprintData.HashAlgoID = iDataPtr.DigestAlgorithm.pszObjId;

                        // Assigns through the indexer rather than Add, so a later member with the
                        // same FilePath replaces an earlier one instead of throwing.
                        thumbprints[thumbprintData.Filename] = thumbprintData;
                        break;
                    }
                }
                }

                // Reached only when enumeration finishes without an exception.
                CryptCATClose(hCatAdmin);
            }
            catch (Exception excp)
            {
                _logger.Log(string.Format("TamperProof.GetThumbrints Error: {0}", excp.Message));
            }
            return thumbprints;
        }


        /// <summary>
        /// Uses reflection to find the enum field for the value and returns its Description text.
        /// It returns null when the value has no named member or the field has no Description, as
        /// with Success.
        /// </summary>
        string GetDescription(Enum value)
        {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    DescriptionAttribute attr =
                           Attribute.GetCustomAttribute(field,
                                     typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Owns one unmanaged block and frees it with the method recorded at construction; the
        /// finalizer frees it too if Dispose is never called.
        /// </summary>
        sealed class UnmanagedPointer : IDisposable
        {
            private IntPtr m_ptr;
            private AllocMethod m_meth;

            internal UnmanagedPointer(IntPtr ptr, AllocMethod method)
            {
                m_meth = method;
                m_ptr = ptr;
            }

            ~UnmanagedPointer()
            {
                Dispose(false);
            }

            private void Dispose(bool disposing)
            {
                if (m_ptr != IntPtr.Zero)
                {
                    if (m_meth == AllocMethod.HGlobal)
                    {
                        Marshal.FreeHGlobal(m_ptr);
                    }
                    else if (m_meth == AllocMethod.CoTaskMem)
                    {
                        Marshal.FreeCoTaskMem(m_ptr);
                    }
                    // Zeroing the pointer after freeing makes a second Dispose, or the finalizer
                    // after Dispose, a no-op.
                    m_ptr = IntPtr.Zero;
                }
                // SuppressFinalize is called only from an explicit Dispose, because a finalizer
                // run has no need to suppress itself.
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// Hands out the raw pointer without transferring ownership; after Dispose it yields
            /// IntPtr.Zero.
            /// </summary>
            public static implicit operator IntPtr(UnmanagedPointer ptr)
            {
                return ptr.m_ptr;
            }
        }
    }
}
