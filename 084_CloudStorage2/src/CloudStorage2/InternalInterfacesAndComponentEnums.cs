/*
 * Declares internal contracts for two object-to-object delegates and a large set of interfaces,
 * plus public enums in nsoftware.CloudStorage for encryption algorithm, SSL provider, access
 * policy and redirect choices. Nothing here executes. Each interface fixes only the member
 * signatures an implementing class must supply. Event interfaces are built up by inheritance, so
 * one object can take transfer, SSL and listing callbacks through a single reference. Many pairs
 * have the same member shapes under different type names, yet they stay separate types that cannot
 * stand in for each other without an adapter.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace CloudStorage2
{
	//
	// Internal interfaces
	//

	internal delegate object ObjectConverter(object arg);
	internal delegate object ObjectFilter(object arg);

	/// <summary>
	/// Has the same member shape as IChainedReader (string selector, array/offset/count/bool
	/// transform, reset, byte[] result, clone), but the two are unrelated types. An implementation
	/// of one does not satisfy the other unless a class declares both.
	/// </summary>
	interface IChunkWriter {
		void SelectAlgorithm(String str);
		void Transform(byte[] b, int start, int len, bool flush);
		void Reset();
		byte[] GetHash();
		/// <summary>
		/// Clone is typed as IChunkWriter, so callers get a copy without seeing the concrete class.
		/// Whether that copy shares state with its source is up to the implementation.
		/// </summary>
		IChunkWriter Clone();
	}

	/// <summary>
	/// Mirrors IKeyHolder member for member, with EcParams where IKeyHolder uses EcCurveInfo. Code
	/// written against one cannot take an object of the other unless the class implements both.
	/// </summary>
	interface ICryptoContext {
		void ImportEdDsaKey(EcParams templ);
		void ClearEdDsaKey();
		EcParams ExportEdDsaKey();
		/// <summary>
		/// The int argument is the only input to generation. The returned EcParams has the same
		/// type ImportEdDsaKey accepts, so generated parameters can be fed straight back in.
		/// </summary>
		EcParams GenerateEdDsaKeyPair(int format);
		void SetContextLength(int format);
		byte[] SignMessage(byte[] data);
		bool VerifyMessage(byte[] data, byte[] signdata);
		/// <summary>
		/// The detailed overloads add a bool and an extra byte[] to the plain
		/// SignMessage/VerifyMessage pair. Verification returns bool, so failure is reported
		/// through the result rather than required to throw.
		/// </summary>
		byte[] SignMessageDetailed(byte[] data, bool pad, byte[] oid);
		bool VerifyMessageDetailed(byte[] digest, byte[] signdigest, bool verifyPadding, byte[] oid);
		byte[] SignWithKey(EcParams signer, int algorithm, byte[] carray, byte[] xarray, byte[] garray);
		/// <summary>
		/// Takes seven arguments: an EcParams, a string and five byte arrays. Arguments are
		/// positional, so reordering the arrays at a call site still compiles but passes each value
		/// into the wrong slot.
		/// </summary>
		byte[] SignWithKeyAndContext(EcParams carray, String str, byte[] iarray, byte[] xarray, byte[] garray, byte[] uarray, byte[] oarray);
	}

	/// <summary>
	/// Same shape as IDataSink. Both select an algorithm with a string plus a byte[], unlike
	/// IChunkWriter and IChainedReader, whose selectors take only a string and which also offer
	/// Clone.
	/// </summary>
	interface IDataBlockProcessor {
		void SelectKeyedAlgorithm(String str, byte[] carray);
		void Transform(byte[] b, int offset, int count, bool finalBlock);
		void Reset();
		byte[] GetHash();
	}

	/// <summary>
	/// Identical in members to IStreamCryptoTransform. ICryptoTransform already extends
	/// IDisposable, so the extra IDisposable adds no member. Implementers must supply the
	/// ICryptoTransform block members and Dispose as well as GetTag and SetAdditionalData.
	/// </summary>
	interface ICryptoStreamTransform : ICryptoTransform, IDisposable {
		byte[] GetTag();
		void SetAdditionalData(byte[] value);
	}

	/// <summary>
	/// Same shape as IDsaKeyHolder. Both move key material as the DSAParameters struct, so import
	/// and export hand over a value rather than a shared reference to the key object.
	/// </summary>
	interface IDsaKeyStore {
		void ImportParameters(DSAParameters parameters);
		void ResetKey();
		DSAParameters ExportParameters();
		DSAParameters GenerateKey(int algorithm);
		byte[] SignHash(byte[] hashvalue, string hashName, int algorithm);
		bool VerifySignature(byte[] hashvalue, byte[] signature, string hashName);
	}

	/// <summary>
	/// Same shape as IRsaKeyHolder, except the import and export pair here is one overloaded name.
	/// Parameters(RSAParameters) returns void and Parameters() returns RSAParameters, and the
	/// compiler tells them apart only by argument count.
	/// </summary>
	interface IRsaKeyStore {
		void Parameters(RSAParameters template);
		void Reset();
		RSAParameters Parameters();
		RSAParameters GenerateKey(int format);
		byte[] Encrypt(byte[] data, bool pad, byte[] oid, string hashName, string sigPaddingSchemeName);
		byte[] Decrypt(byte[] data, bool pad, byte[] oid, string hashName, string sigPaddingSchemeName);
		byte[] Sign(byte[] hashValue, string hashName, bool pad, string padding, int format);
		/// <summary>
		/// Takes seven positional arguments, two byte arrays then five bool/string/int settings,
		/// and differs from Sign by also taking a trailing bool. Its Decrypt and Encrypt siblings
		/// share a five-argument shape.
		/// </summary>
		bool Verify(byte[] digest, byte[] signdigest, string hashName, bool verifyPadding, string padding, int format, bool trimTrailingZeros);
	}

	/// <summary>
	/// Same shape as IBlockCipher. Initialize takes both CipherMode and PaddingMode from
	/// System.Security.Cryptography, so the mode and padding are set there and not on each Encrypt
	/// or Decrypt call.
	/// </summary>
	interface ISymmetricCipher {
		void Initialize(string algorithm, byte[] key, byte[] iv, bool lockKey, CipherMode mode, PaddingMode padding, string alg);
		byte[] Encrypt(byte[] message, int start, int count, bool close);
		byte[] Decrypt(byte[] message, int start, int count, bool close);
		/// <summary>
		/// Unlike the other transform members, this returns void and takes a second array. Any
		/// output can only surface through that array or through the object's own state.
		/// </summary>
		void TransformBlock(byte[] barray, int boffset, byte[] oarray, bool blast);
		byte[] EncryptBlocks(byte[] barray, int boffset, int bcount, bool blast);
		byte[] DecryptBlocks(byte[] barray, int boffset, int bcount, bool blast);
	}

	/// <summary>
	/// Same shape as IOperationEvents: ReportError(int, string) plus an eight-argument ReportPart.
	/// Because the types are separate, one sink class must declare both interfaces to be handed to
	/// code expecting either.
	/// </summary>
	interface IErrorLogSink {
		void ReportError(int t, String str);
		void ReportPart(int msgIndex,string appID,string etag,int incompleteParts,int size,int totalParts,string versionID,bool eof);
	}

	/// <summary>
	/// Reports through five void methods. Only ReportServerCertificate carries a bool[], the single
	/// channel in this interface by which a handler can pass a value back, since the caller sees
	/// element writes.
	/// </summary>
	interface IStatusSink {
		void ReportError(int i, String str);
		void ReportConnection(int localPort,string localAddress,int remotePort,string remoteAddress,bool isServer);
		void ReportStatus(int status, String desc, string connectionID);
		void ReportServerCertificate(string connIndex, int serverPort, byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
		void ReportStateChange(string connectionID,int oldState,string newState);
	}

	/// <summary>
	/// Bundles a bool getter/setter pair with reset, close, send and process operations. SetActive
	/// and IsActive are separate methods, not a property, so implementers keep whatever backing
	/// state links them.
	/// </summary>
	interface IWaitControl {
		bool IsActive();
		void SetActive(bool value);
		void ResetBase();
		void CloseBase();
		void SendPacket(byte[] value);
		void ProcessBase();
	}

	/// <summary>
	/// Same shape as IBlobEvents: two (int, string) reports plus a three-argument ReportStatus.
	/// </summary>
	interface ILogSink {
		void ReportConnected(int statusCode, String description);
		void ReportDisconnected(int statusCode, String description);
		void ReportStatus(int statusCode, String description, String item);
	}

	/// <summary>
	/// Inherits ITransferEvents, which already extends ISslEventSink, so listing ISslEventSink
	/// again adds no members. Unlike most listing interfaces here, it has no FireFragmentComplete.
	/// </summary>
	interface IResourceListEvents : ITransferEvents, ISslEventSink {
		void FireResourceList(string resource,string type,int total,long size,long creationTime,long modifiedTime,string path,string etag,string extra,int incomplete);
	}

	interface IAppKeyListEvents : ITransferEvents, ISslEventSink {
		void FireAppKeyList(string appID,string key,string timestamp,string timeString,string sortKey,long size);
		void FireBucketList(string bucketName,string createDate,string timeString,long size);
		void FireFileList(string appID,string etag,string name,long size,string timestamp,long fileSize,long revisionCount,string tag,string timeString);
		/// <summary>
		/// Every listing interface that declares FireFragmentComplete uses this exact signature. A
		/// class implementing several of them can meet all of those declarations with one public
		/// method.
		/// </summary>
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireMetadataList(string appID,string name,string value,string etag);
		void FirePartList(int index,string partID,long created,long size,string timeString);
	}

	/// <summary>
	/// Declares its own transfer callbacks with the same signatures as ITransferEvents minus
	/// FireHeader, but does not inherit ITransferEvents. An IDirListEvents object therefore cannot
	/// be passed where ITransferEvents is expected.
	/// </summary>
	interface IDirListEvents : ISslEventSink {
		void FireDirList(string item, bool isDir, long fileSize, string modifiedDate);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, String description);
		void FireLog(int logLevel, string message, string logType);
		void FireProgress(int direction, long totalSize, long totalTransferred, int percentDone);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	interface IChangeListEvents : ITransferEvents, ISslEventSink {
		void FireChangeList(string id,string parentID,bool deleted,string timeString,int time);
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FirePermissionList(string docID,int reason,int role,string timeString,string userID,bool skipped);
		/// <summary>
		/// FireResourceList has a different parameter list in each listing interface. A class
		/// implementing several of them gets overloads, and each call binds by argument types, so
		/// swapping a string and an int argument can select a different overload or fail to
		/// compile.
		/// </summary>
		void FireResourceList(string itemTitle,string fileID,string created,string createdBy,int itemType,string description,string path,string contentURL,long size,bool shared);
		void FireSharedDriveList(string id,string title,string kind,bool isRoot,int time,int capabilities);
	}

	interface IDocumentLibraryListEvents : ITransferEvents, ISslEventSink {
		void FireDocumentLibraryList(string id,string name,string owner,string url,string webURL);
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireResourceList(string itemTitle,string fileID,string itemNumber,int itemType,string timeString,string createdBy,long size,string ownerName,bool shared);
		void FireSiteList(string id,string name,string webURL);
	}

	interface ISharedLinkListEvents : ITransferEvents, ISslEventSink {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireResourceList(string itemTitle,string ID,string description,int itemType,string contentURL,long size,int commentCount,string created,string createdBy,bool shared);
		void FireSharedLinkList(string id,string type,string url,string token,int accessType,int entryStatus,string linkURL);
	}

	interface IMetadataListEvents : ITransferEvents, ISslEventSink {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireMetadataList(string appID,string itemName,int keyCount,string scope,string template,string version);
		void FireResourceList(string itemTitle,string ID,string description,int itemType,string contentURL,string created,long size,string createdBy,string metadataID,string changeKey,bool shared,string parentID);
	}

	interface IDriveListEvents : ITransferEvents, ISslEventSink {
		void FireDriveList(string itemName,string type,string ID,int size,string description,string path);
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireResourceList(string itemTitle,string ID,string desc,string parent,int itemType,string created,string createdBy,long size,string extra,bool shared);
	}

	interface IItemListEvents : ITransferEvents, ISslEventSink {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		/// <summary>
		/// With eleven positional parameters, most of them strings, a call with two strings swapped
		/// still compiles. Only int and long positions get type checking against misplaced values.
		/// </summary>
		void FireItemList(string id,string name,string parentID,string webURL,string webDavURL,int rank,string owner,string description,string created,string modified,long fileSize);
		void FireLinkList(string url,string id,string embedURL,int itemCount,int type,string scope,string loginName,bool passwordRequired,int role,int permissionID,bool hasExpiration);
		void FirePermissionList(string userID,string email,bool canRead,bool canWrite,bool canDelete,bool canManagePermissions,bool canProperties,bool canFolder,bool canInvite,bool canDeleteIndefinitely);
		void FireUserList(string id,string name,string email,string obsfucatedEmail,string loginName,string loginEmail);
	}

	interface IBlobListEvents : ITransferEvents, ISslEventSink {
		/// <summary>
		/// Twelve parameters. Two bools and an int sit among the strings near the end, which are
		/// the only positions where a misplaced argument is caught at compile time.
		/// </summary>
		void FireBlobList(string container,string name,int snapshotTime,string snapshotVersion,long size,string etag,string lastModified,string contentTypeString,string lockStatus,bool metadataEncrypted,bool accessTier,int mode);
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireBlockList(string listType,int freshInfoTime,int pos);
		void FireContainerList(string container,string lastModified,string unusedProperty,bool metadataEncrypted,int unusedProperty2);
		void FireMetadataList(string container,string blob,string name,string value,string etag);
		void FirePrefixList(string prefix);
	}

	interface IShareListEvents : ITransferEvents, ISslEventSink {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
		void FireResourceList(string resourceType,string resource,string displayName,int total,string createdBy,long dateCreated,string itemPermissions);
		void FireShareList(string collectionName,string baseURL,string userEmail,int accessRole);
	}

	/// <summary>
	/// Same shape as IBucketEvents: an error report, five single-string writers, and a
	/// parameterless Begin/End pair around them.
	/// </summary>
	interface IHeaderWriter {
		void ReportError(int t, String str);
		void WriteHeader(string initiateHeader);
		void WriteStem(string stem);
		void WritePart(string partRequest);
		void WriteComplete(string complete);
		void WriteExtra(string extra);
		void Begin();
		void End();
	}

	interface IJobListEvents : ITransferEvents, ISslEventSink {
		/// <summary>
		/// Fifteen parameters. The last is a long, unlike the string ARN fields elsewhere in this
		/// interface, so a string passed there does not compile.
		/// </summary>
		void FireJobList(int index,string jobID,long created,string parentFolderID,bool containsSubfolders,string inventoryRetrievalParameters,string jobDescription,string retrievalByteRange,string sha256TreeHash,string snsToipc,string status,int statusCode,string statusMessage,string uploadID,long vaultARNtimeString);
		void FirePartList(string multipartUploadID,string creationDate,string archiveDescription,long partSize,long totalSize,string vaultARNcreationDate,string deltaHash);
		void FireVaultList(string creationDate,string lastInventoryDate,string vaultARN,string vaultName,int sizeInBytes,long numberOfArchives);
		void FireMultipartUploadList(string creationDate,string archiveDescription,string multipartUploadId,string vaultARN,int partSizeInBytes);
	}

	interface ICountProvider {
		int GetBitLength();
	}

	/// <summary>
	/// Extends IFolderSource, whose GetParameters returns an IEntryAccessor exposing three
	/// BigNumber3 getters. It adds GetPublicValue, declared identically on IRecordReader, so one
	/// method can satisfy both if a class implements the two.
	/// </summary>
	interface IObjectReader : IFolderSource, PublicKeyInfo, IBytesProvider {
		BigNumber3 GetPublicValue();
	}

	/// <summary>
	/// GetCurveParameters is the only member. IItemReader and IRecordSource both inherit it
	/// alongside IBytesProvider.
	/// </summary>
	interface ITokenSource {
		DomainParameters GetCurveParameters();
	}

	interface IFolderSource {
		IEntryAccessor GetParameters();
	}

	/// <summary>
	/// Combines PublicKeyInfo, IBytesProvider and ITokenSource and adds GetPrivateValue.
	/// PublicKeyInfo appears as an interface base, so the language requires it to be an interface.
	/// </summary>
	interface IItemReader : PublicKeyInfo, IBytesProvider, ITokenSource {
		BigNumber3 GetPrivateValue();
	}

	/// <summary>
	/// Adds GetPublicExponent on top of IBaseReader's GetModulus. IStreamReader declares the same
	/// two getters but inherits PrivateKeyInfo2 instead of PublicKeyInfo.
	/// </summary>
	interface IEntryReader : PublicKeyInfo, IBytesProvider, IBaseReader {
		BigNumber3 GetPublicExponent();
	}

	interface IRecordReader : IFolderSource, PrivateKeyInfo2, IBytesProvider {
		BigNumber3 GetPublicValue();
	}

	/// <summary>
	/// Like IItemReader, but inherits PrivateKeyInfo2 and returns an AffinePoint instead of a
	/// BigNumber3 value.
	/// </summary>
	interface IRecordSource : PrivateKeyInfo2, IBytesProvider, ITokenSource {
		AffinePoint GetKeyPair();
	}

	/// <summary>
	/// Consumers reach these three getters through IFolderSource.GetParameters, which returns an
	/// IEntryAccessor instead of exposing the values directly.
	/// </summary>
	interface IEntryAccessor {

		BigNumber3 GetPrime();
		BigNumber3 GetSubprime();
		BigNumber3 GetGenerator();
	}

	/// <summary>
	/// Already gets PublicKeyInfo, IBytesProvider and IBaseReader through IEntryReader, so
	/// re-listing them adds nothing. An implementer supplies GetModulus, GetPublicExponent,
	/// ToBytes, the PublicKeyInfo members and these six getters.
	/// </summary>
	interface IFullReader : IEntryReader, PublicKeyInfo, IBytesProvider, IBaseReader {
		BigNumber3 GetPrivateExponent();
		BigNumber3 GetPrimeP();
		BigNumber3 GetPrimeQ();
		BigNumber3 GetPrimeExponentP();
		BigNumber3 GetPrimeExponentQ();
		BigNumber3 GetCrtCoefficient();
	}

	interface IBaseReader {
		BigNumber3 GetModulus();
	}

	interface IStreamReader : PrivateKeyInfo2, IBytesProvider, IBaseReader {
		BigNumber3 GetPublicExponent();
	}

	/// <summary>
	/// The single ToBytes member is shared by six reader interfaces above. One implementation
	/// serves every one of them that a class declares.
	/// </summary>
	interface IBytesProvider {
		byte[] ToBytes();
	}

	/// <summary>
	/// ReportCertificate receives the certificate and its chain as separate byte arrays, with an
	/// int status and reason, and returns nothing, so a handler here cannot send a decision back.
	/// </summary>
	interface IRequestEvents {
		void ReportError(int t, String str);
		void ReportTransaction(int transactionID,string Filepath,string Path,bool Processed,string Timestamp,string Exdata,string Type);
		void ReportResult(int id, int rv);
		void ReportCertificate(byte[] certEncoded,string certSubject,byte[] certChainEncoded,string certIssuer,int status,int reason);
	}

	/// <summary>
	/// Only WriteFromBuffer returns a value (an int). The other six members are void, including
	/// OnError, which takes a CryptoException object instead of having one thrown.
	/// </summary>
	interface IBufferStream {
		int WriteFromBuffer(byte[] d, int n, int v);
		void SendWithTag(byte[] d, int n, int v, int v2, int v3);
		void SendTagged(byte[] dv);
		void OnError(CryptoException error);
		void OnIdle();
		void ReleaseHandler(bool v);
		void RequestPoll();
	}

    /// <summary>
    /// A synchronous counterpart to IAsyncStreamControl. It reads and writes through methods
    /// returning int or void instead of Task, and exposes settings as separate Set methods, so a
    /// value set here is visible only through whatever getter an implementation provides.
    /// </summary>
    interface IConnectionStream {
		bool HasPendingAppData();
		int ReadAppData(byte[] d, int n, int v);
		void ProcessIncomingBytes(byte[] d, int n, int v);
		void WriteAppData(byte[] d, int n, int v, int v2);
		Object GetSessionObject();
		Object GetNullSession();
		/// <summary>
		/// Returns the non-generic System.Collections.Hashtable, so keys and values come back as
		/// object and callers must cast them.
		/// </summary>
		System.Collections.Hashtable GetSslInfoTable();
		/// <summary>
		/// The IBufferStream passed here is the only handle this interface receives for I/O. It is
		/// taken as an interface, so any class implementing IBufferStream can serve.
		/// </summary>
		void StartHandshake(IBufferStream stream);
		void SetCipherFilter(string v);
		void SetServerNameOverride(string v);
		void SetRequireClientCert(bool v);
		void SetLocalCert(Certificate4 certificate);
		void SetSessionObject(Object v);
		void SetProtocolFlags(int v);
		void SetSessionCache(SessionCache cache);
		void SetVerifyPeer(bool v);
		void SetClientMode(bool v);
		void SetTrustedCaFile(string v);
		void SetEventSinks(Object v);
		void ShutdownEngine();
		void SetAllowRenegotiation(bool v);
    }

	/// <summary>
	/// Three void receivers: two take a byte[] and one takes an int with a string. Nothing is
	/// returned to the sender.
	/// </summary>
	interface IChunkSink2 {
		void ReceiveData(byte[] authArray);
		void ReceiveBlock(byte[] sarray);
		void ReceiveStatus(int close, string description);
	}

	/// <summary>
	/// IBlockWriter, IBlockSink2 and IBlockWriterSink each declare only Write(byte[], int, int).
	/// They are three separate types, so an object typed as one does not convert to another without
	/// a cast to a class implementing both.
	/// </summary>
	interface IBlockWriter {
		void Write(byte[] d, int off, int num);
	}

	/// <summary>
	/// Returns long, like ILengthSource.GetLength below. The two are separate types despite the
	/// matching return type.
	/// </summary>
	interface ILengthProvider {
		long GetTotalBytesRead();
	}

	/// <summary>
	/// WriteFile takes data, a name and an int, and Close takes nothing. The interface itself
	/// imposes no call order, so any ordering rule lives in the implementations.
	/// </summary>
	interface IFileWriter {
		void WriteFile(byte[] d, String name, int set);
		void ReportError(int status, String desc);
		void Close();
	}

	/// <summary>
	/// Extends ISslEventSink, not ISslEvents, so an implementation passes where ISslEventSink is
	/// required but not where ISslEvents is.
	/// </summary>
	interface IDirectoryEvents : ISslEventSink {
		void ReportConnected(int statusCode, String desc);
		void ReportEntry(string name, int size, string id);
		void ReportDisconnected(int statusCode, String desc);
		void ReportEndTransfer(int t);
		void ReportError(int statusCode, String desc);
		void ReportHeader(string subject, string issuer);
		void ReportLog(int statusCode, String desc, String msg);
		void ReportRedirect(string subject, bool[] accept);
		void ReportStateChange(string connID, string newState, string signState, string expState, string errMsg, bool aborted);
		void ReportFile(String filespec, int size, String streamID);
		void ReportStartTransfer(int t);
		void ReportTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	/// <summary>
	/// Stream callbacks identify the stream by a long. ReceiveStreamData hands over an array with
	/// offset and length rather than a trimmed copy, so a handler should read only that range.
	/// </summary>
	interface IOffsetEvents : ISslEventSink {
		void ReportErrorLog(int i, String str);
		void ReportAlert(string subject, int close, string description);
		void ReportFailure(int i, String str);
		void ReportError(int i, String str);
		void ReportQuicLog(int i, String str, String str2);
		void OnStreamPeerClosed(long j);
		void OnStreamAbort(long j);
		void ReceiveStreamData(long j, byte[] barray, int offset, int len);
		void OnStreamClosed(long j);
	}

	/// <summary>
	/// Member for member the same as IFullEvents, except that this one extends ISslEventSink and
	/// IFullEvents extends ISslEvents. An object typed as either needs a class declaring both to
	/// fit the other.
	/// </summary>
	interface IHttpEvents : ISslEventSink {
		void FireReturnURL(string returnURL,string token,string[] attributeNames,string[] attributes);
		void FireLaunchBrowser(string[] attributeNames, string[] attributeValues);
		void FireConnected(int statusCode, String description);
		void FireConnectionStatus(string connectionEvent,int statusCode,string description);
		void FireDisconnected(int statusCode, String description);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, String description);
		void FireHeader(string field, String value);
		void FireRedirect(string location, bool[] accept);
		/// <summary>
		/// Six cookie attributes arrive as separate positional parameters, five strings and a
		/// trailing bool. Passing them in a different order compiles as long as the bool stays
		/// last.
		/// </summary>
		void FireSetCookie(string name, String value, String expires, String domain, String path, bool secure);
		void FireStatus(string httpVersion, int statusCode, String description);
		void FireLog(int logLevel, string message, string logType);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	/// <summary>
	/// Same single member as IErrorSink. Both are one-method interfaces, but delegates would not
	/// stand in for them without an adapter.
	/// </summary>
	interface IErrorEvents {
		void FireError(int errorCode, String description);
	}

	/// <summary>
	/// Same thirteen members as IPathEvents, differing only in parameter names. Parameter names do
	/// not affect interface matching, but they do matter to callers that use named arguments.
	/// </summary>
	interface IFileOpEvents {
		void NotifyCharacters(string cert);
		void NotifyComment(string name);
		void NotifyStartElement(string filterStr, string source, string param,bool legacy);
		void NotifyEntityReference(string certID);
		void NotifyError(int errorCode, String description);
		void NotifyPrefixMappings(string URL, string[] data);
		void NotifyWhitespace(string credentials);
		void NotifyResource(string resource);
		void NotifyDocumentType(string stmValue);
		void NotifyProcessingInstruction(string resource, string fileStem);
		void NotifyEndElement(String filterStr, String source, String param, bool legacy);
		void NotifyMetaTag(string resource, String fileStem);
		void NotifyCData(String resource);
	}

	/// <summary>
	/// Inherits IFolderEvents, so an implementer also supplies its three members, including two
	/// that take bool[] or int[] and string[] arrays a handler can fill. IMetadataEvents has the
	/// same shape over IListingEvents.
	/// </summary>
	interface IUploadEvents : IFolderEvents {
		void ReportRequest(string credentials, int close, String str);
		void ConfirmRequest(string filter, int close, bool[] sign);
		void ReportData(string resource, byte[] valueArray, bool encrypt);
		void ReportResponse(string resource, int close, String str);
		void ReportFailure(String resource, int close, String str);
		void ReportUrl(string URL);
	}

	/// <summary>
	/// Identical to IPartSink below, with the same three members and signatures.
	/// </summary>
	interface IPartEvents {
		void OnPartStarted(int close);
		void OnPartError(int close, String str);
		void OnPartData(int close, String str, byte[] barray);
	}

	/// <summary>
	/// Apart from FireError, every member takes at most one string. NotifyStart and NotifyEnd take
	/// none, so they cannot identify which item they bracket.
	/// </summary>
	interface IStatusEvents {
		void NotifyNodeStart(string subject);
		void NotifyNodeEnd(string subject);
		void FireError(int errorCode, String description);
		void NotifyText(string identifier);
		void NotifyComment(string URL);
		void NotifyStart();
		void NotifyEnd();
	}

	/// <summary>
	/// OnCertificateSelect takes an int[] and three string[] arrays. As reference types, their
	/// element writes are visible to the caller.
	/// </summary>
	interface IFolderEvents {
		void OnClientCertificateRequest(String credentials, byte[] rsrc, string mode, string extra, string cfg, bool[] confirm);
		void OnSignRequest(string rsrc, string file);
		void OnCertificateSelect(string credentials, string productID, string file, int[] mode, String[] str, String[] str2, String[] str3);
	}

	/// <summary>
	/// NotifyElementWritten has three strings then a bool, the same shape as the element callbacks
	/// in IFileOpEvents, under a different name.
	/// </summary>
	interface IShareEvents {
		void NotifyName(string credentials);
		void NotifyEntityWritten(string name);
		void NotifyAttributeWritten(string expected, string subject, string token, bool keepAlive);
		void NotifyCommentWritten(string identifier);
		void FireError(int errorCode, String description);
		void NotifyNamespaces(string URL, string[] data);
		void NotifyTextWritten(string timeout);
		void NotifyDocumentTypeWritten(string failures);
		void NotifyCDataWritten(string parameters);
		void NotifyProcessingInstruction(string name, String str);
		void NotifyElementWritten(String restrictions, String mode, String config, bool asynchronous);
		void NotifyAttributeAdded(string name, String str);
	}

	/// <summary>
	/// Combines IObjectEvents (which already extends ITransferEvents and ISslEventSink) with
	/// FireFragmentComplete. IFragmentListEvents builds the same members over IObjectListEvents and
	/// the ISslEvents family.
	/// </summary>
	interface IFragmentEvents : IObjectEvents, ITransferEvents, ISslEventSink {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
	}

	/// <summary>
	/// Same seven members as IProgressEvents, but rooted in ISslEventSink instead of ISslEvents.
	/// Code expecting one family does not accept objects of the other.
	/// </summary>
	interface ITransferEvents : ISslEventSink {
		void FireEndTransfer(int direction);
		void FireError(int errorCode, String description);
		void FireHeader(string field, String value);
		void FireLog(int logLevel, string message, string logType);
		void FireProgress(int direction, long totalSize, long totalTransferred, int percentDone);
		void FireStartTransfer(int direction);
		/// <summary>
		/// FireTransfer gives bytesTransferred as int and totalSize as long, while FireProgress
		/// gives both totals as long. A transferred count above int.MaxValue cannot pass through
		/// this member.
		/// </summary>
		void FireTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	/// <summary>
	/// The synchronous core of IAsyncStream. It has the same mark, rewind and restore members, and
	/// WriteData and FlushStream where IAsyncStream uses Write and Flush. IsMarkUnsupported returns
	/// true for the unsupported case, so a false result means marking is available.
	/// </summary>
	interface IStreamSink {
		void SetCloseOnFinish(bool value);
		void WriteData(byte[] varray, int boffset, int bcount);
		void WriteByte(int value);
		void FlushStream();
		void FinishStream();
		void SetMark(String value);
		/// <summary>
		/// Returns bool, so a failed rewind can be reported without an exception. Callers should
		/// check the result before relying on the position.
		/// </summary>
		bool RewindToMark(String value);
		void RestorePosition();
		bool IsMarkUnsupported();
	}

	/// <summary>
	/// Same five members as IObjectListEvents, which sits on IProgressEvents and ISslEvents instead
	/// of ITransferEvents and ISslEventSink.
	/// </summary>
	interface IObjectEvents : ITransferEvents, ISslEventSink {
		void FireBucketList(string bucketName,string createDate,string timeString,string extra);
		void FireMetadataList(string objName,string name);
		void FireObjectList(string objName,string path,string acl,long size,string createDate,string extra,string timeString,string nextPath,string name,bool metadataEncrypted,bool CSEncrypted);
		void FirePrefixList(string objName,string path);
		void FirePartList(int index,string partID,string partFile,long size,string extra,string timeString,string modifiedDate);
	}

	interface IPrintSink {
		void ReportStatus(int close, String str);
		void ReportCode(int t);
	}

	/// <summary>
	/// Same shape as IStreamLengthSource. After Update calls, the result is available both as bytes
	/// and as a long.
	/// </summary>
	interface IBufferSource {
		void Update(byte[] barray, int boffset, int bcount);
		byte[] GetChecksumBytes();
		long GetChecksumValue();
	}

	/// <summary>
	/// Same shape as IRequestSink, but extends ISslEventSink where IRequestSink extends ISslEvents.
	/// </summary>
	interface ICommandEvents : ISslEventSink {
		void ReportError(int close, String str);
		void ReportCommand(string subject, int close, String str);
		void ReceiveOutput(byte[] receivedBytes, bool atEnd);
		void ReportWarning(int t, String str);
		void ReportStatus(int close, String str);
		void Complete();
	}

	/// <summary>
	/// The key-taking selector (string plus byte[]) matches IDataBlockProcessor. This interface has
	/// no Clone, unlike IChainedReader.
	/// </summary>
	interface IDataSink {
		void SetAlgorithm(String str, byte[] barray);
		void TransformData(byte[] barray, int offset, int count, bool t);
		void ResetHash();
		byte[] GetHashValue();
	}

	interface IDsaKeyHolder {
		void LoadParameters(DSAParameters parameters);
		void Reset();
		DSAParameters GetParameters();
		DSAParameters GenerateParameters(int t);
		byte[] SignHash(byte[] barray, String str, int t);
		bool VerifyHash(byte[] barray, byte[] barray2, String str);
	}

	/// <summary>
	/// The Clone return type is IChainedReader itself, so chains of copies stay within this
	/// interface.
	/// </summary>
	interface IChainedReader {
		void SetAlgorithm(String str);
		void TransformData(byte[] barray, int offset, int count, bool t);
		void ResetHash();
		byte[] GetHashValue();
		IChainedReader Clone();
	}

	/// <summary>
	/// Same shape as ISymmetricCipher. The two are separate types, so code accepting one will not
	/// take an ISymmetricCipher-only object.
	/// </summary>
	interface IBlockCipher {
		void Initialize(String str, byte[] barray, byte[] barray2, bool t, CipherMode i, PaddingMode paddingMode, String str2);
		byte[] Encrypt(byte[] barray, int offset, int count, bool t);
		byte[] Decrypt(byte[] barray, int offset, int count, bool t);
		void TransformBlock(byte[] barray, int offset, byte[] barray2, bool t);
		byte[] EncryptBlocks(byte[] barray, int offset, int count, bool t);
		byte[] DecryptBlocks(byte[] barray, int offset, int count, bool t);
	}

	interface IRsaKeyHolder {
		void ImportParameters(RSAParameters template);
		void ClearKeyMaterial();
		RSAParameters ExportParameters();
		RSAParameters ExportFullParameters(int t);
		byte[] Encrypt(byte[] barray, bool t, byte[] barray2, String str, String str2);
		byte[] Decrypt(byte[] barray, bool t, byte[] barray2, String str, String str2);
		byte[] SignHash(byte[] barray, String str, bool t, String str2, int t2);
		bool VerifySignature(byte[] digest, byte[] signdigest, String str, bool t, String str2, int t2, bool t3);
	}

	/// <summary>
	/// Same shape as ICryptoContext over EcCurveInfo. SealData and OpenData line up with
	/// SignWithKey and SignWithKeyAndContext by argument count and types.
	/// </summary>
	interface IKeyHolder {
		void LoadParameters(EcCurveInfo template);
		void Reset();
		EcCurveInfo GetParameters();
		EcCurveInfo GenerateParameters(int t);
		void SetContextLength(int t);
		byte[] SignData(byte[] barray);
		bool VerifyData(byte[] barray, byte[] barray2);
		byte[] EncryptData(byte[] barray, bool t, byte[] barray2);
		bool VerifyDataWithOptions(byte[] barray, byte[] barray2, bool t, byte[] barray3);
		byte[] SealData(EcCurveInfo signer, int t, byte[] barray, byte[] barray2, byte[] barray3);
		byte[] OpenData(EcCurveInfo template, String str, byte[] barray, byte[] barray2, byte[] barray3, byte[] barray4, byte[] barray5);
	}

	/// <summary>
	/// Identical to ICryptoStreamTransform. An object must implement both interfaces to be passed
	/// to code expecting either.
	/// </summary>
	interface IStreamCryptoTransform : ICryptoTransform, IDisposable {
		byte[] GetTag();
		void SetAdditionalData(byte[] value);
	}

	/// <summary>
	/// Identical to IDescriptiveSerializable. GetShouldSerialize is a method rather than a
	/// property, so it can be computed on each call.
	/// </summary>
	interface IDescriptiveProps {
		string[] GetDescriptiveProps();
		bool GetShouldSerialize();
	}

    /// <summary>
    /// Same shape as IObjectEvents2. WriteFile carries two trailing ints after four strings, and
    /// AppendFile ends with a bool.
    /// </summary>
    interface IFileTransferEvents {
		void WriteFile(byte[] data, String metadataValue, String filename, string type, int d, int offset);
		void AppendFile(byte[] data, String type, String stem, string upcaseFilename, bool deleteFiles);
		void ReportOperation(string rsrc, int close, String str, int t);
		void ReportError(int t, String str);
		void ReportMessage(String message);
		void ReportLog(int t, String str, String str2);
    }


    interface IStreamLengthSource {
		void Update(byte[] d, int n, int v);
		byte[] GetBytes();
		long GetValue();
	}

	interface IResponseEvents {
		void ReportError(int t, String str);
		void ReportResponse(int i, String str, int i2, String str2, bool z);
		void ReportStatus(int t, String str, string status);
		void ReportCertificate(string type, int t, byte[] barray, string properties, string filename, string other, bool[] aborted);
		void ReportRedirect(string rsrc, int close, string str);
	}

	/// <summary>
	/// A single Task-returning write with the same array/int/int arguments as the synchronous block
	/// writers.
	/// </summary>
	interface IAsyncWriter {
		System.Threading.Tasks.Task WriteAsync(byte[] d, int n, int v);
	}

	/// <summary>
	/// Extends ISslEvents and adds twelve connection and transfer members. ConfirmRedirect is the
	/// one that takes a bool[] a handler can write to.
	/// </summary>
	interface IExtendedEvents : ISslEvents {
		void ReportRetry(int currentRetry, String result);
		void ReportRedirectStatus(string nextLocation, int statusCode, String description);
		void ReportConnected(int statusCode, String description);
		void ReportEndTransfer(int t);
		void ReportDisconnected(int t, String str);
		void ReportVersion(string version, string ID);
		void ReportLog(int statusCode, String description, string extra);
		void ConfirmRedirect(string filename, bool[] accept);
		void ReportConnectionState(string connectionEvent, string oldState, string event2, string newState, string errorStr, bool z);
		void ReportStatus(string returnURL, int statusCode, string description);
		void ReportStartTransfer(int direction);
		void ReportTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	interface ILengthSource {
        long GetLength();
	}

	/// <summary>
	/// Reset takes a byte[] and OnLine takes an int with a string. All three members return void.
	/// </summary>
	interface IByteSink {
		void CopyIn(byte[] array);
		void Reset(byte[] arrayArray);
		void OnLine(int t, String msg);
	}

	/// <summary>
	/// Each asynchronous member has a synchronous twin (Write/WriteAsync, Flush/FlushAsync).
	/// Implementers must provide both, and the interface does not say whether they may be mixed on
	/// one instance.
	/// </summary>
	interface IAsyncStream {
		void SetCloseOnFinish(bool keepAlive);
		void Write(byte[] array, int offset, int count);
		System.Threading.Tasks.Task WriteAsync(byte[] array, int offset, int count);
		void WriteByte(int restMaxConnections);
		void Flush();
		System.Threading.Tasks.Task FlushAsync();
		void Finish();
		void SetMark(string value);
		bool RewindToMark(string value);
		void RestorePosition();
		bool IsMarkUnsupported();
	}

	interface IBlockSink2 {
		void Write(byte[] barray, int offset, int count);
	}

	/// <summary>
	/// Several members exist in both a synchronous and a Task form, such as RaiseError and
	/// FireErrorAsync, with identical parameter types. Which one a caller awaits decides whether
	/// the caller's code waits for the handler.
	/// </summary>
	interface IAsyncEvents : ISslEvents {
		System.Threading.Tasks.Task ReportErrorAsync(int statusCode, String description);
		void LogMessage(string filename, int close, String str);
		System.Threading.Tasks.Task FireErrorAsync(int close, String str);
		void RaiseError(int close, String str);
		void LogQuic(int level, String message, String logType);
		void OnStreamReset(long t);
		void OnStreamOpened(long t);
		System.Threading.Tasks.Task ReceiveDataAsync(long totalBytes, byte[] text, int start,int count);
		void CloseStream(long t);
	}

	interface IErrorSink {
		void FireError(int t, String str);
	}

	/// <summary>
	/// The asynchronous counterpart to IConnectionStream. ProcessRecordAsync takes an IAsyncReader
	/// where StartHandshake takes an IBufferStream, and the setters take Certificate2 and
	/// CertificateCache instead of Certificate4 and SessionCache.
	/// </summary>
	interface IAsyncStreamControl {
		bool HasReadAhead();
		int ReadFromAhead(byte[] d, int n, int v);
		System.Threading.Tasks.Task WriteAsync(byte[] d, int n, int v);
		System.Threading.Tasks.Task SendRecordAsync(byte[] d, int n, int v, int t);
		Object GetTlsSink();
		Object GetNullState();
		System.Collections.Hashtable GetSslParameters();
		System.Threading.Tasks.Task ProcessRecordAsync(IAsyncReader reader);
		void SetHostNameFilter(string filter);
		void SetServerName(string serverName);
		void SetRenegotiating(bool ignoreNotification);
		void SetCertificateSource(Certificate2 certificate);
		void SetTlsSink(Object value);
		void SetProtocolFlags(int value);
		void SetSessionStore(CertificateCache cache);
		void SetVerifyPeer(bool value);
		void SetHandshakeDone(bool value);
		void SetKeyPassword(String value);
		void SetEventSinks(Object value);
		System.Threading.Tasks.Task ReadApplicationDataAsync();
		void SetUseExtendedMaster(bool value);
	}

	/// <summary>
	/// Parameter names differ from IFileOpEvents, but signatures match. A class implementing both
	/// can satisfy each pair with one public method.
	/// </summary>
	interface IPathEvents {
		void NotifyCharacters(string rsrc);
		void NotifyComment(string rsrc);
		void NotifyStartElement(string cert, string name, string file, bool append);
		void NotifyEntityReference(string destFile);
		void NotifyError(int result, String value);
		void NotifyPrefixMappings(string last, string[] results);
		void NotifyWhitespace(string rsrc);
		void NotifyResource(string value);
		void NotifyDocumentType(string exists);
		void NotifyProcessingInstruction(string fileStem, string resourcePath);
		void NotifyEndElement(String src, String rsrc, String among, bool legacy);
		void NotifyMetaTag(String rsrc, String fileStem);
		void NotifyCData(String rsrc);
	}

	/// <summary>
	/// ReadIntoBufferAsync returns Task&lt;int&gt;, the only generic Task in this interface. Its
	/// result is the value callers must await to get a count back.
	/// </summary>
	interface IAsyncReader {
		System.Threading.Tasks.Task<int> ReadIntoBufferAsync(byte[] d, int n, int v);
		System.Threading.Tasks.Task SendFrameAsync(byte[] d, int n, int v, int option, int t);
		void SendRaw(byte[] value);
		void OnError(CodecException value);
		System.Threading.Tasks.Task NoOpAsync();
		void Disconnect(bool value);
		System.Threading.Tasks.Task HostCloseAsync();
	}

	/// <summary>
	/// Inherits IDisposable, so a using statement works on an IClientSession reference.
	/// GetNativeHandle and SetNativeHandle exchange a raw IntPtr that the type system does not
	/// track.
	/// </summary>
	interface IClientSession : IDisposable {
		/// <summary>
		/// Thirteen positional parameters mixing strings, ints and object types. The ints at
		/// positions two to four and the strings near the end are easy to transpose without a
		/// compile error.
		/// </summary>
		void AddCreatedCertificate(string signer, int rsrc, int encrypt, int mode, Certificate2 version, Pkcs12Context consumer, ObjectList2 exdata, string param, int num, string param2, string param3, string param4, string keyword);
		void EnumerateCertificates(CertificateCollector asyncResult);
		void RemoveCertificate(string credentials);
		Pkcs12Context FindCertificateByThumbprint(string name);
		Pkcs12Context FindCertificateBySubject(string token, byte[] something);
		Pkcs12Context FindCertificateByIssuerAndSerial(string token, string something);
		byte[] ExportPfx(string credentials);
		Certificate2[] GetCertificateChain(string credentials);
		IntPtr GetNativeHandle();
		int GetKeyNumber();
		string ExportPrivateKey(string expected);
		bool HasPrivateKey(string description);
		string GetKeyContainerName(string URL);
		PrivateKeyObject ExportPrivateKeyObject(string URL);
		string ExportPublicKey(string URL, byte[] something);
		IEncodable GetPublicKeyObject(string URL, byte[] something);
		void AddCertificateWithKeyContainer(byte[] source, string dest, string parameters, int close);
		void AddCreatedCertificateNoKeyUsage(string sigIndex, int isSig, int close, int mode, Certificate2 version, Pkcs12Context consumer, ObjectList2 exdata, string param, int num, string param2, string param3, string param4);
		void OpenStore(int index, byte[] array, string parameters);
		void CloseStore();
		void SetNativeHandle(IntPtr ptr);
		string SignCertificateRequest(byte[] array, int boffset, int bcount, int UPPoffset16, string str);
		System.Collections.Hashtable CreateAttributeTable();
	}

	/// <summary>
	/// Same members as IPartEvents. Despite this, neither type converts to the other.
	/// </summary>
	interface IPartSink {
		void OnPartStarted(int t);
		void OnPartError(int t, String str);
		void OnPartData(int t, String str, byte[] barray);
	}

	/// <summary>
	/// Same shape as IHeaderWriter, with differently named string parameters.
	/// </summary>
	interface IBucketEvents {
		void ReportError(int i, String str);
		void WriteHeader(string httpVersion);
		void WriteStem(string statusMessage);
		void WritePart(string exchange);
		void WriteComplete(string stage);
		void WriteExtra(string timeout);
		void Begin();
		void End();
	}

	interface IBlobEvents {
		void ReportConnected(int t, String str);
		void ReportDisconnected(int t, String str);
		void ReportStatus(int t, String str, String str2);
	}

	/// <summary>
	/// ITransferEvents' twin under ISslEvents. IObjectListEvents and IFragmentListEvents build on
	/// this branch.
	/// </summary>
	interface IProgressEvents : ISslEvents {
		void FireEndTransfer(int direction);
		void FireError(int errorCode, String description);
		void FireHeader(string field, String value);
		void FireLog(int logLevel, string message, string logType);
		void FireProgress(int direction, long totalSize, long totalTransferred, int percentDone);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	/// <summary>
	/// Same shape as IPrintSink: a status report with text and a bare int code.
	/// </summary>
	interface IDeleteEvents {
		void ReportStatus(int close, String str);
		void ReportCode(int close);
	}

	/// <summary>
	/// Same member shapes as IFolderEvents under different names. RaiseClientAuth carries a bool[]
	/// a handler can set.
	/// </summary>
	interface IListingEvents {
		void RaiseClientAuth(string rsrc, byte[] rsrc2, string type, string mode, string extra, bool[] confirm);
		void RaiseAlert(string credentials, string data);
		void RaiseClientExtensions(string productID, string rsrc, string file, int[] mode, string[] str, string[] str2, string[] deltaToken);
	}

	/// <summary>
	/// Identical in members to ISslEventSink. The two families (ISslEvents and ISslEventSink) stay
	/// separate through every interface that extends them.
	/// </summary>
	interface ISslEvents {
		void FireSSLStatus(string message);
		void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
	}

	/// <summary>
	/// Member for member the same as IHttpEvents, but under ISslEvents.
	/// </summary>
	interface IFullEvents : ISslEvents {
		void FireReturnURL(string returnURL,string token,string[] attributeNames,string[] attributes);
		void FireLaunchBrowser(string[] attributeNames, string[] attributeValues);
		void FireConnected(int statusCode, String description);
		void FireConnectionStatus(string connectionEvent,int statusCode,string description);
		void FireDisconnected(int statusCode, String description);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, String description);
		void FireHeader(string field, String value);
		void FireRedirect(string location, bool[] accept);
		void FireSetCookie(string name, String value, String expires, String domain, String path, bool secure);
		void FireStatus(string httpVersion, int statusCode, String description);
		void FireLog(int logLevel, string message, string logType);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long totalSize, int bytesTransferred, byte[] text);
	}

	/// <summary>
	/// Same shape as IErrorLogSink, with generic parameter names.
	/// </summary>
	interface IOperationEvents {
		void ReportError(int errorCode, String description);
		void ReportPart(int msgIndex, string param,  string exdata, int legacy, int encrypt, int t5, string source, bool other);
	}

	/// <summary>
	/// Three members come in synchronous and Task pairs (FireName, FireValue, FireEndElement).
	/// FireText, FireComment and FireEndDocument have only a synchronous form.
	/// </summary>
	interface IAsyncPathEvents {
		void FireName(String value);
		System.Threading.Tasks.Task FireNameAsync(String value);
		void FireValue(String value);
		System.Threading.Tasks.Task FireValueAsync(String value);
		void FireError(int errorCode, String description);
		void FireText(string credentials);
		void FireComment(string name);
		void FireEndDocument();
		void FireEndElement();
		System.Threading.Tasks.Task FireEndElementAsync();
	}

	/// <summary>
	/// Re-lists ISslEvents, which IProgressEvents already brings in, so no members are added by
	/// that base.
	/// </summary>
	interface IObjectListEvents : IProgressEvents, ISslEvents {
		void FireBucketList(string bucketName,string createDate,string timeString,string extra);
		void FireMetadataList(string objName,string name);
		void FireObjectList(string objName,string path,string acl,long size,string createDate,string extra,string timeString,string nextPath,string name,bool metadataEncrypted,bool CSEncrypted);
		void FirePrefixList(string objName,string path);
		void FirePartList(int index,string partID,string partFile,long size,string extra,string timeString,string modifiedDate);
	}

	/// <summary>
	/// Naming IProgressEvents and ISslEvents again after IObjectListEvents adds nothing. The only
	/// new member is FireFragmentComplete.
	/// </summary>
	interface IFragmentListEvents : IObjectListEvents, IProgressEvents, ISslEvents {
		void FireFragmentComplete(int recFragLength, int totalRecBytes, bool[] fragmentComplete);
	}

	/// <summary>
	/// Twelve Raise/Fire members. RaiseList is the only one taking a string[].
	/// </summary>
	interface IContainerEvents {
		void RaiseText(string destination);
		void RaiseElement(string proxyPort);
		void RaiseExtended(String mode, String cfg, String str, bool aync);
		void RaiseName(string name);
		void FireError(int t, String str);
		void RaiseList(String query, String[] fileStem);
		void RaiseValue(string path);
		void RaiseLabel(string delta);
		void RaiseAttribute(string jobID);
		void RaiseTagPair(string name, String str);
		void RaiseDetails(String name, String str, String str2, bool atomicUpdate);
		void RaisePair(string name, String str);
	}

	/// <summary>
	/// Same members as IUploadEvents, built over IListingEvents instead of IFolderEvents.
	/// </summary>
	interface IMetadataEvents : IListingEvents {
		void ReportRequest(string rsrc, int i, String str);
		void ConfirmRequest(string filter, int close, bool[] sign);
		void ReportData(string source, byte[] valueArray, bool encrypt);
		void ReportResponse(string rsrc, int close, String str);
		void ReportFailure(string rsrc, int close, String str);
		void ReportUrl(string URL);
	}

	/// <summary>
	/// ICommandEvents' twin under ISslEvents.
	/// </summary>
	interface IRequestSink : ISslEvents {
		void ReportError(int t, String str);
		void ReportCommand(string destination, int close, String str);
		void ReceiveOutput(byte[] encPassw, bool z);
		void ReportWarning(int t, String str);
		void ReportStatus(int t, String str);
		void Complete();
	}

	/// <summary>
	/// A third Write-only interface alongside IBlockWriter and IBlockSink2.
	/// </summary>
	interface IBlockWriterSink {
		void Write(byte[] barray, int offset, int count);
	}

	/// <summary>
	/// Identical to IDescriptiveProps.
	/// </summary>
	interface IDescriptiveSerializable {
		string[] GetDescriptiveProps();
		bool GetShouldSerialize();
	}

    /// <summary>
    /// Same shape as IFileTransferEvents.
    /// </summary>
    interface IObjectEvents2 {
		void WriteFile(byte[] data, String metadataValue, string upcaseFilename, string filename, int d, int offset);
		void AppendFile(byte[] data, String type, string prefix, string upcaseFilename, bool append);
		void ReportOperation(String param, int close, String str, int opValue);
		void ReportError(int t, String str);
		void ReportMessage(String str);
		void ReportLog(int close, String str, String str2);
    }

	/// <summary>
	/// Send takes two Certificate4 values, two strings, a List&lt;string&gt;, a byte[] and a
	/// List&lt;byte[]&gt;. The lists are reference types, so changes the implementation makes to
	/// them are visible to the caller.
	/// </summary>
	interface IPutRequest {
		void Send(Certificate4 vector, Certificate4 vector2, string filter, string param, List<string> stringArrayArray, byte[] barray, List<byte[]> barrayArray);
	}

	/// <summary>
	/// Identical to ISslEvents. This is the root of the ITransferEvents family and many of the
	/// listing interfaces.
	/// </summary>
	interface ISslEventSink {
		void FireSSLStatus(string message);
		void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
	}

	/// <summary>
	/// Parallel to IClientSession, but built on Certificate4, ProviderSettings and ObjectList.
	/// FindCertificate is overloaded on its second argument (byte[] versus string), so a null
	/// literal there is ambiguous without a cast.
	/// </summary>
	interface IClientConnection : IDisposable {
		void AddCertificate(String str, int close, int value, int encrypt, Certificate4 certificate, ProviderSettings option, ObjectList chain, string param, int num, string param2, string param3, string param4, String str7);
		void EnumerateCertificates(CertificateStoreSettings settings);
		void RemoveCertificate(String str);
		ProviderSettings FindByThumbprint(String str);
		ProviderSettings FindCertificate(String str, byte[] barray);
		ProviderSettings FindCertificate(String credentials, String str);
		byte[] ExportPfx(String str);
		Certificate4[] GetCertificateChain(String str);
		IntPtr GetHandle();
		int GetKeySpec();
		string ExportPrivateKeyPem(String str);
		bool HasPrivateKey(String str);
		string GetKeyContainerName(String str);
		PublicKeyInfo GetPrivateKeyParameters(String str);
		string ExportPublicKeyPem(String str, byte[] barray);
		PrivateKeyInfo2 GetPublicKeyParameters(string identifier, byte[] barray);
		void ImportPrivateKey(byte[] barray, String str, String str2, int close);
		void ImportCertificate(string filename, int close, int i2, int i3, Certificate4 certificate, ProviderSettings value, ObjectList chain, string filespec, int timeout, string param, string param2, string param3);
		void OpenStore(int t, byte[] barray, String param);
		void CloseStore();
		void SetHandle(IntPtr pconn);
		string CreateCertificateRequest(byte[] array, int boffset, int bcount, int UPPoffset16, string str);
		System.Collections.Hashtable CreateAttributes();
	}

}

namespace nsoftware.CloudStorage
{
	//
	// Public enums
	//

	/// <summary>The encryption algorithm to use.</summary>
	public enum AmazonGlacierEncryptionAlgorithms{
		/// <summary>
		/// Values run from 0 to 12 without gaps. default(AmazonGlacierEncryptionAlgorithms) is
		/// eaAES, and a cast such as (AmazonGlacierEncryptionAlgorithms)13 compiles but matches no
		/// member.
		/// </summary>
		eaAES = 0,
		eaBlowfish = 1,
		eaCAST = 2,
		eaDES = 3,
		eaIDEA = 4,
		eaRC2 = 5,
		eaRC4 = 6,
		eaTEA = 7,
		eaTripleDES = 8,
		eaTwofish = 9,
		/// <summary>
		/// eaRijndael is its own value (10), separate from eaAES (0). Code that switches on this
		/// enum sees them as different cases.
		/// </summary>
		eaRijndael = 10,
		eaChaCha = 11,
		eaXSalsa20 = 12,
	}

	/// <summary>SSL implementation for AmazonGlacier to use.</summary>
	public enum AmazonGlacierSSLProviders{
		/// <summary>
		/// default(AmazonGlacierSSLProviders) is sslpAutomatic, because it holds 0.
		/// </summary>
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2,
	}

	/// <summary>The bucket or object access policy.</summary>
	public enum AmazonS3AccessPolicies{
		/// <summary>
		/// default(AmazonS3AccessPolicies) is ptPrivate (0), not ptNone. ptNone has value 6 and is
		/// only used when chosen explicitly.
		/// </summary>
		ptPrivate = 0,
		ptPublicRead = 1,
		ptPublicReadWrite = 2,
		ptAuthenticatedRead = 3,
		ptBucketOwnerRead = 4,
		ptBucketOwnerFullControl = 5,
		ptNone = 6,
	}

	/// <summary>The encryption algorithm to use.</summary>
	public enum AmazonS3EncryptionAlgorithms{
		/// <summary>
		/// Same names and numbers as AmazonGlacierEncryptionAlgorithms but a separate type.
		/// Converting goes through int:
		/// (AmazonS3EncryptionAlgorithms)(int)AmazonGlacierEncryptionAlgorithms.eaChaCha yields
		/// eaChaCha, since both are 11.
		/// </summary>
		eaAES = 0,
		eaBlowfish = 1,
		eaCAST = 2,
		eaDES = 3,
		eaIDEA = 4,
		eaRC2 = 5,
		eaRC4 = 6,
		eaTEA = 7,
		eaTripleDES = 8,
		eaTwofish = 9,
		eaRijndael = 10,
		eaChaCha = 11,
		eaXSalsa20 = 12,
	}

	/// <summary>Determines whether to follow redirects.</summary>
	public enum AmazonS3FollowRedirects{
		/// <summary>
		/// frNever holds 0, so an unset AmazonS3FollowRedirects field starts as frNever.
		/// </summary>
		frNever = 0,
		frAlways = 1,
		frSameScheme = 2,
	}

	/// <summary>SSL implementation for AmazonS3 to use.</summary>
	public enum AmazonS3SSLProviders{
		/// <summary>
		/// Uses the same three values as AmazonGlacierSSLProviders, but the two enums do not
		/// convert implicitly.
		/// </summary>
		sslpAutomatic = 0,
		sslpPlatform = 1,
		sslpInternal = 2,
	}

	/// <summary>The encryption algorithm to use.</summary>
	public enum AzureBlobEncryptionAlgorithms{
		/// <summary>
		/// Matches the other two encryption enums value for value (eaAES 0 through eaXSalsa20 12).
		/// A new member added to one must be added to the others at the same number, or casts
		/// through int will map to the wrong member.
		/// </summary>
		eaAES = 0,
		eaBlowfish = 1,
		eaCAST = 2,
		eaDES = 3,
		eaIDEA = 4,
		eaRC2 = 5,
		eaRC4 = 6,
		eaTEA = 7,
		eaTripleDES = 8,
		eaTwofish = 9,
		eaRijndael = 10,
		eaChaCha = 11,
		eaXSalsa20 = 12,
	}
}
