/*
 * Declares COM interop contracts that let managed code call an unmanaged component through
 * imported interfaces, each bound to its COM interface by its Guid attribute. ICylenoVssGACtrl
 * takes job Guids, unsigned ttl counts, paths and string arrays. ICylenoRemoteConsoleInstallInfo
 * is filled through setter-only properties. ICylenoRemoteConsoleCtrl starts a console, sends to it
 * and accepts an event object through its EvtSubscription setter. The same three callbacks appear
 * on the dual ICylenoRemoteConsoleEvt and on the dispatch-only ICylenoRemoteConsoleEvtDistrib,
 * whose delegate types are declared alongside.
 */
namespace FensaVik;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Dual and non-extensible, so callers may bind either through the vtable or through IDispatch.
/// ComImport members have no managed body, so each call is forwarded by the runtime to the wrapped
/// COM object. None of the members uses PreserveSig, so a failing HRESULT surfaces as a managed
/// exception rather than a return code.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
[Guid("4299F46E-CC5E-464A-9C89-2E7649F86894")]
[ComImport]
public interface ICylenoVssGACtrl
{
    /// <summary>
    /// Returns a bool and fills two out values written by the callee: a job Guid, and a BSTR
    /// converted to a managed string. A null BSTR arrives as a null string, so pJobName should not
    /// be assumed non-null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    bool IsSnapshotInProgress([Out] out Guid pJobUID, [Out][MarshalAs(UnmanagedType.BStr)] out string pJobName);
    /// <summary>
    /// Takes the same Guid-and-name pair that IsSnapshotInProgress hands out, so a caller can pass
    /// on what it read. Both values are marshaled inbound only.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    void Freeze([In] Guid pJobUID, [In][MarshalAs(UnmanagedType.BStr)] string pJobName);
    /// <summary>
    /// Only a getter is declared, so the state can be read but not set here; ComAliasName records
    /// the type-library alias of the enum.
    /// </summary>
    [ComAliasName("FensaVik.ECylenoVssFreezeState")]
    [DispId(1610743810)]
    ECylenoVssFreezeState FreezeState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] [return: ComAliasName("FensaVik.ECylenoVssFreezeState")]  get; }
    /// <summary>
    /// MarshalAs Error treats pErrCode as an HRESULT-style error code rather than a plain integer.
    /// pDescr receives the matching description as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743811)]
    void GetFreezeError([MarshalAs(UnmanagedType.Error)] [Out] out int pErrCode, [Out][MarshalAs(UnmanagedType.BStr)] out string pDescr);
    /// <summary>
    /// ttl is unsigned, so a managed int must be cast before the call and negative values cannot be
    /// expressed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743812)]
    void Unfreeze([In] uint ttl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743813)]
    void KeepSnapshot([In] uint ttl);
    /// <summary>
    /// A managed bool in a COM interface method is marshaled as a VARIANT_BOOL by default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743814)]
    void FinishSnapshot([In] bool bTruncate);
    /// <summary>
    /// Each folder list goes out as a SAFEARRAY of BSTR with every element converted, while
    /// outputDir travels as a single BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743815)]
    void Index([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] incFolders, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] excFolders, [In][MarshalAs(UnmanagedType.BStr)] string outputDir);
    /// <summary>
    /// The returned SAFEARRAY of BSTR is converted into a managed string array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743816)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    string[] GetAvailableIndexVolumes();
    /// <summary>
    /// SCylenoDiskID is passed by value as an input structure.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743817)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    string[] GetMountPoints([In][ComAliasName("FensaVik.SCylenoDiskID")] SCylenoDiskID diskID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743818)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    string[] GetDirs([In][MarshalAs(UnmanagedType.BStr)] string pPath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743819)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
    string[] GetFiles([In][MarshalAs(UnmanagedType.BStr)] string pPath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743820)]
    void CreateDir([In][MarshalAs(UnmanagedType.BStr)] string pTargetPath, [In] bool bDeep);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743821)]
    void PutFile([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    /// <summary>
    /// Three 64-bit values follow the two paths. For example, bytes 4096 through 8191 of a
    /// 10000-byte file would be fileSize 10000, startPos 4096, lenght 4096.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743822)]
    void PutPartial([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath, [In] long fileSize, [In] long startPos, [In] long lenght);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743823)]
    void Rename([In][MarshalAs(UnmanagedType.BStr)] string pOldName, [In][MarshalAs(UnmanagedType.BStr)] string pNewName);
    /// <summary>
    /// The Hv-prefixed members share their shapes with the plain snapshot calls: the same out pair
    /// here, and a ttl or bTruncate on the calls below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743824)]
    bool HvIsSnapshotInProgress([Out] out Guid pJobUID, [Out][MarshalAs(UnmanagedType.BStr)] out string pJobName);
    /// <summary>
    /// Unlike Freeze, this call takes a ttl together with the job Guid and name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743825)]
    void HvPrepareSnapshot([In] Guid pJobUID, [In][MarshalAs(UnmanagedType.BStr)] string pJobName, [In] uint ttl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743826)]
    void HvKeepSnapshot([In] uint ttl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743827)]
    void HvFinishSnapshot([In] bool bTruncate);
    /// <summary>
    /// Each of these three setters takes a source path and a target path, both as BSTRs, and
    /// nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743828)]
    void SetFileSDInfo([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743829)]
    void SetFileTime([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743830)]
    void SetFileAttributes([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    /// <summary>
    /// Returns two strings in one call through BSTR out parameters, host first and database name
    /// second.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743831)]
    void GetVcDatabaseInfo([Out][MarshalAs(UnmanagedType.BStr)] out string pDatabaseHost, [Out][MarshalAs(UnmanagedType.BStr)] out string pDatabaseName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743832)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHostName();
    /// <summary>
    /// The database names are sent as one SAFEARRAY of BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743833)]
    void ExcludeDbsFromFreeze([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)][In] string[] databases);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743834)]
    void DelFile([In][MarshalAs(UnmanagedType.BStr)] string pFilePath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743835)]
    void DelFolder([In][MarshalAs(UnmanagedType.BStr)] string pFolderPath);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743836)]
    void ImportFileAttributesSDTime([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    /// <summary>
    /// Takes one string and returns one string, both as BSTRs; the signature fixes nothing about
    /// their content.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743837)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHostInformation([In][MarshalAs(UnmanagedType.BStr)] string pXmlObjects);
    /// <summary>
    /// Keyed by pJobUID. ContinuePersistentVssSnapshot and GetPersistentVssSnapshotState take a
    /// Guid for the job too, so the value given here is what later calls refer back to.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743838)]
    void StartPersistentVssSnapshot([In] Guid pJobUID, [In][MarshalAs(UnmanagedType.BStr)] string pJobName, [In][MarshalAs(UnmanagedType.BStr)] string snapshotAlias, [In] bool bKeepInGuestAfterSnapFinish);
    /// <summary>
    /// Reports a success flag together with a ttl for the job identified by jobUid.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743839)]
    void ContinuePersistentVssSnapshot([In] Guid jobUid, [In] bool bSnapshotSucceeded, [In] uint ttl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743840)]
    [return: ComAliasName("FensaVik.ECylenoVssSnapState")]
    ECylenoVssSnapState GetPersistentVssSnapshotState([In] Guid jobUid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743841)]
    void DeleteAllPersistentSnapshots();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743842)]
    void RevertToLatestSnapshotSet();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743843)]
    void StartVolumeRevertToLatestSnapshot([In][MarshalAs(UnmanagedType.BStr)] string volume);
    /// <summary>
    /// Takes the same volume string as StartVolumeRevertToLatestSnapshot and returns a bool for
    /// that volume.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743844)]
    bool GetVolumeRevertStatus([In][MarshalAs(UnmanagedType.BStr)] string volume);
    /// <summary>
    /// The Ex variants add a job Guid in front of the KeepSnapshot and FinishSnapshot parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743845)]
    void KeepSnapshotEx([In] Guid jobUid, [In] uint ttl);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743846)]
    void FinishSnapshotEx([In] Guid jobUid, [In] bool bTruncate);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743847)]
    void GetFileFromGADir([In][MarshalAs(UnmanagedType.BStr)] string pSourcePath, [In][MarshalAs(UnmanagedType.BStr)] string pTargetPath);
    /// <summary>
    /// iTimeToWaitMs is a signed int, unlike the unsigned ttl values, so negative numbers can be
    /// passed through.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743848)]
    void WaitForFileCreationAtGADir([In][MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int iTimeToWaitMs);
    /// <summary>
    /// Takes no arguments and returns nothing; any effect stays within the COM object's own state.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743849)]
    void InitSecuredStrings();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743850)]
    void DropSecuredStrings();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743851)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string RequestPublicKey();
    /// <summary>
    /// MarshalAs Interface returns the pointer for the BlobCreator interface type itself rather
    /// than a bare IUnknown or IDispatch, and the runtime wraps it for managed use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743852)]
    [return: MarshalAs(UnmanagedType.Interface)]
    BlobCreator GetBlobCreator();
}

/// <summary>
/// Configuration is pushed through properties that declare only setters, so values written here
/// cannot be read back through this interface.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
[Guid("A47746B1-9857-43B5-AB62-301A6E688FCE")]
[ComImport]
public interface ICylenoRemoteConsoleInstallInfo
{
    /// <summary>
    /// Both the local full path and the remote relative path go in as BSTRs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    void AddAgentPckgFile([In][MarshalAs(UnmanagedType.BStr)] string pckgLocalFullPath, [In][MarshalAs(UnmanagedType.BStr)] string remoteRelativePath);
    [DispId(1610743809)]
    string AgentExecPath { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743809)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// This setter takes SCylenoAgentVersion by value, while AddAgentCompatibility below takes the
    /// same struct by ref.
    /// </summary>
    [ComAliasName("FensaVik.SCylenoAgentVersion")]
    [DispId(1610743810)]
    SCylenoAgentVersion AgentVersion { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] [param: In][param: ComAliasName("FensaVik.SCylenoAgentVersion")] set; }

    /// <summary>
    /// Passed by reference, so the callee receives a pointer to the caller's struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743811)]
    void AddAgentCompatibility([In][ComAliasName("FensaVik.SCylenoAgentVersion")] ref SCylenoAgentVersion pCompatibleVersion);
    [DispId(1610743812)]
    bool AgentAutoUninstall { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] [param: In] set; }

    [DispId(1610743813)]
    string AgentSvcName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743813)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// A plain int, with no range check on the managed side, so any value, including negatives,
    /// reaches the COM object.
    /// </summary>
    [DispId(1610743814)]
    int AgentRpcPort { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743814)] [param: In] set; }

    [DispId(1610743815)]
    string AgentWorkingDir { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743815)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
}

/// <summary>
/// Dispatch-only interface, so calls go through IDispatch::Invoke by DispIds 1 to 3 instead of
/// through a vtable. An implementer must answer Invoke for those three ids.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("4DC3A2CD-2E05-459E-860E-E73A7B3C735A")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ICylenoRemoteConsoleEvtDistrib
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void OnStdOutputEvt([In][MarshalAs(UnmanagedType.BStr)] string bstrData);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void OnStdErrorEvt([In][MarshalAs(UnmanagedType.BStr)] string bstrErrDescr);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void OnChannelStateChangedEvt([In][ComAliasName("FensaVik.ECylenoRemoteConsoleChannelState")] ECylenoRemoteConsoleChannelState enChannelState, [In][MarshalAs(UnmanagedType.BStr)] string bstrOptionalData);
}

/// <summary>
/// Three delegate types matching the three event methods one to one. ComVisible(false) keeps them
/// out of COM exposure.
/// </summary>
[ComVisible(false)]
public delegate void ICylenoRemoteConsoleEvtDistrib_OnChannelStateChangedEvtEventHandler([ComAliasName("FensaVik.ECylenoRemoteConsoleChannelState")] [In] ECylenoRemoteConsoleChannelState enChannelState, [MarshalAs(UnmanagedType.BStr)][In] string bstrOptionalData);
[ComVisible(false)]
public delegate void ICylenoRemoteConsoleEvtDistrib_OnStdErrorEvtEventHandler([MarshalAs(UnmanagedType.BStr)][In] string bstrErrDescr);
[ComVisible(false)]
public delegate void ICylenoRemoteConsoleEvtDistrib_OnStdOutputEvtEventHandler([MarshalAs(UnmanagedType.BStr)][In] string bstrData);
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
[Guid("43D38F4E-D387-4D45-A75B-C643B4FFE69C")]
[ComImport]
public interface ICylenoRemoteConsoleCtrl
{
    /// <summary>
    /// Returns an int, so the caller gets a value back on success, while a failing HRESULT becomes
    /// an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    int Start([MarshalAs(UnmanagedType.BStr)][In] string bstrNonDefaultCmdLineArgs);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    void Send([MarshalAs(UnmanagedType.BStr)][In] string msg);
    /// <summary>
    /// Setter-only property that passes a CylenoRemoteConsoleEvt as its own interface pointer to
    /// the COM object.
    /// </summary>
    [DispId(1610743810)]
    CylenoRemoteConsoleEvt EvtSubscription { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] [param: MarshalAs(UnmanagedType.Interface)][param: In] set; }
}

/// <summary>
/// Dual counterpart of ICylenoRemoteConsoleEvtDistrib with the same three callbacks, minus the Evt
/// suffix. They are bound by the same large DispIds as the other dual interfaces rather than by 1
/// to 3.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
[Guid("E7D21E36-BC51-4146-B20C-AB23119AFFBE")]
[ComImport]
public interface ICylenoRemoteConsoleEvt
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    void OnStdOutput([MarshalAs(UnmanagedType.BStr)][In] string bstrData);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    void OnStdError([MarshalAs(UnmanagedType.BStr)][In] string bstrErrDescr);
    /// <summary>
    /// The channel state arrives as the ECylenoRemoteConsoleChannelState enum, with an accompanying
    /// BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    void OnChannelStateChanged([In][ComAliasName("FensaVik.ECylenoRemoteConsoleChannelState")] ECylenoRemoteConsoleChannelState enChannelState, [MarshalAs(UnmanagedType.BStr)][In] string bstrOptionalData);
}
