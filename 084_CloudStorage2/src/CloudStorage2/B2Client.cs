/*
 * Holds the settings and per-request state of a client for the B2 storage API: credentials, list
 * paging markers and limits, upload data, and resumable-upload progress. The constructor takes an
 * event listener from the owner when the owner implements IApiEvents, then calls ResetState6 to
 * return every field to its default. The limit setters check ranges and throw CodecException with
 * code 202 on bad input. BuildResumeToken and ResumeUpload write and read upload progress using
 * one shared separator, and FillMetadataList copies indexed name/value pairs into entries and
 * optional events.
 */
using System;

namespace CloudStorage2 {
	internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents
	{
		private AccountInfo2 options = new AccountInfo2();
		private ObjectList2 appKeyList = new ObjectList2();
		private ObjectList2 bucketList = new ObjectList2();
		private ObjectList2 customFieldList = new ObjectList2();
		private ObjectList2 metadataList = new ObjectList2();
		private ObjectList2 partList = new ObjectList2();
		private ObjectList2 requestHeaders = new ObjectList2();
		private TextBuilder3 apiRootBuffer = new TextBuilder3();
		private TextBuilder3 appKeyMarkerBuffer = new TextBuilder3();
		/// <summary>
		/// Despite its name, this buffer holds the application key, which GetApplicationKey and
		/// SetApplicationKey use.
		/// </summary>
		private TextBuilder3 checksumBuffer = new TextBuilder3();
		/// <summary>
		/// Holds the application key id, not a content type; GetContentType reads ownerBuffer
		/// instead.
		/// </summary>
		private TextBuilder3 contentTypeBuffer = new TextBuilder3();
		private TextBuilder3 reservedBuffer = new TextBuilder3();
		private TextBuilder3 ownerBuffer = new TextBuilder3();
		private TextBuilder3 delimiterBuffer = new TextBuilder3();
		private TextBuilder3 sha1Buffer = new TextBuilder3();
		private TextBuilder3 fileNameBuffer = new TextBuilder3();
		private ByteBuffer4 payloadBuffer = new ByteBuffer4();
		private TextBuilder3 fileMarkerBuffer = new TextBuilder3();
		private TextBuilder3 authTokenBuffer = new TextBuilder3();
		private TextBuilder3 partMarkerBuffer = new TextBuilder3();
		private TextBuilder3 prefixBuffer = new TextBuilder3();
		private TextBuilder3 otherHeadersBuffer = new TextBuilder3();
		private TextBuilder3 idempotencyKeyBuffer = new TextBuilder3();
		private TextBuilder3 partHashBuffer = new TextBuilder3();
		private TextBuilder3 resumeTokenBuffer = new TextBuilder3();
		private TextBuilder3 partSha1Buffer = new TextBuilder3();
		private TextBuilder3 lastErrorBuffer = new TextBuilder3();
		private bool isInitialized;
		private int maxAppKeyResults;
		private int maxPartResults;
		private int maxResults;
		private bool isStreaming;
		protected internal long simpleUploadLimit;
		private int resumePartCount;
		/// <summary>
		/// Only ResetState6 sets this value here, to 0.
		/// </summary>
		private int authorizationState;
		/// <summary>
		/// Set to true when a non-empty application key or key id is replaced by a different value,
		/// compared without regard to case; ResetState6 clears it.
		/// </summary>
		private bool hasPendingChanges;
		private bool isCancelled;
		private int lastPartNumber;
		/// <summary>
		/// Stays null unless the owner passed to the constructor implements IApiEvents.
		/// </summary>
		private IApiEvents listener = null;

		public B2Client(object owner, object context) : base(owner, context)
		{
			if (owner is IApiEvents) listener = (IApiEvents) owner;
			this.ResetState6();
		}

		/// <summary>
		/// Numeric limits start at -1, which the limit setters also accept, and every buffer and
		/// list is emptied, so a reset client keeps no credentials, markers or resume state.
		/// </summary>
		private void ResetState6()
		{
			hasPendingChanges = false;
			authorizationState = 0;
			// This direct assignment bypasses SetFragmentSize, so -1 is stored here even though
			// that setter would reject it.
			FragmentSize = -1;
			lastPartNumber = -1;
			isInitialized = false;
			maxAppKeyResults = -1;
			maxPartResults = -1;
			maxResults = -1;
			resumePartCount = 0;
			SkipRangeCheck = true;
			isStreaming = false;
			simpleUploadLimit = -1L;
			isCancelled = false;
			options.Reset();
			apiRootBuffer.Reset();
			appKeyMarkerBuffer.Reset();
			appKeyList.Clear();
			checksumBuffer.Reset();
			contentTypeBuffer.Reset();
			lastErrorBuffer.Reset();
			partHashBuffer.Reset();
			resumeTokenBuffer.Reset();
			partSha1Buffer.Reset();
			bucketList.Clear();
			reservedBuffer.Reset();
			ownerBuffer.Reset();
			delimiterBuffer.Reset();
			sha1Buffer.Reset();
			fileNameBuffer.Reset();
			payloadBuffer.Empty();
			this.fileMarkerBuffer.Reset();
			customFieldList.Clear();
			authTokenBuffer.Reset();
			metadataList.Clear();
			partMarkerBuffer.Reset();
			partList.Clear();
			prefixBuffer.Reset();
			requestHeaders.Clear();
			otherHeadersBuffer.Reset();
			idempotencyKeyBuffer.Reset();
		}

		public AccountInfo2 GetAccount()
		{
			return options;
		}

		public string GetAppKeyMarker()
		{
			return appKeyMarkerBuffer.AsString();
		}

		public void SetAppKeyMarker(string value)
		{
			appKeyMarkerBuffer.SetTo(value);
		}

		public ObjectList2 GetAppKeys()
		{
			return appKeyList;
		}

		public string GetApplicationKey()
		{
			return checksumBuffer.AsString();
		}

		public void SetApplicationKey(string value)
		{
			// A change counts as pending only when an application key was already set and the new value
			// differs; the first assignment never sets the flag.
			if (checksumBuffer.CharCount() > 0 && ! checksumBuffer.EqualsNoCase(value)) hasPendingChanges = true;
			checksumBuffer.SetTo(value);
		}

		public string GetApplicationKeyId()
		{
			return contentTypeBuffer.AsString();
		}

		public void SetApplicationKeyId(string value)
		{
			if (contentTypeBuffer.CharCount() > 0 && !contentTypeBuffer.EqualsNoCase(value)) hasPendingChanges = true;
			contentTypeBuffer.SetTo(value);
		}

		public ObjectList2 GetBuckets()
		{
			return bucketList;
		}

		public string GetContentType()
		{
			return ownerBuffer.AsString();
		}

		public void SetContentType(string value)
		{
			ownerBuffer.SetTo(value);
		}

		public string GetDelimiter()
		{
			return delimiterBuffer.AsString();
		}

		public void SetDelimiter(string value)
		{
			delimiterBuffer.SetTo(value);
		}

		public byte[] GetFileData()
		{
			return payloadBuffer.ToBytes();
		}

		public void SetFileData(byte[] value)
		{
			payloadBuffer.SetContent(value);
		}

		public string GetFileMarker()
		{
			return this.fileMarkerBuffer.AsString();
		}

		public void SetFileMarker(string value)
		{
			this.fileMarkerBuffer.SetTo(value);
		}

		public ObjectList2 GetFiles()
		{
			return customFieldList;
		}

		public override int GetFragmentSize()
		{
			return FragmentSize;
		}

		public override void SetFragmentSize(int value)
		{
			// The lower bound 5242880 is 5 × 1024 × 1024, so 4194304 throws and 5242880 is
			// accepted.
			if (value < 5242880 || value > 2147483647)
			{
				throw new CodecException(202, "Valid values for FragmentSize are 5242880 to 2147483647, inclusive.");
			}
			FragmentSize = value;
		}

		private int GetMaxAppKeyResults()
		{
			return maxAppKeyResults;
		}

		private void SetMaxAppKeyResults(int value)
		{
			// The accepted values are -1 and 1 through 10000. For 0 the first clause is true and
			// it throws; 10001 fails on the upper bound.
			if (!(value == -1 || value >= 1) || value > 10000)
			{
				throw new CodecException(202, "Valid values for MaxAppKeyResults are -1 or 1-10000 (inclusive).");
			}
			maxAppKeyResults = value;
		}

		private int GetMaxPartResults()
		{
			return maxPartResults;
		}

		private void SetMaxPartResults(int value)
		{
			// Same rule as MaxAppKeyResults, with an upper bound of 1000.
			if (!(value == -1 || value >= 1) || value > 1000)
			{
				throw new CodecException(202, "Valid values for MaxPartResults are -1 or 1-1000 (inclusive).");
			}
			maxPartResults = value;
		}

		private int GetMaxResults()
		{
			return maxResults;
		}

		private void SetMaxResults(int value)
		{
			if (!(value == -1 || value >= 1) || value > 10000)
			{
				throw new CodecException(202, "Valid values for MaxResults are -1 or 1-10000 (inclusive).");
			}
			maxResults = value;
		}

		public ObjectList2 GetMetadata()
		{
			return metadataList;
		}

		public string GetOtherHeaders()
		{
			return this.otherHeadersBuffer.AsString();
		}

		public void SetOtherHeaders(string value)
		{
			this.otherHeadersBuffer.SetTo(value);
		}

		public string GetPartMarker()
		{
			return partMarkerBuffer.AsString();
		}

		public void SetPartMarker(string value)
		{
			partMarkerBuffer.SetTo(value);
		}

		public ObjectList2 GetParts()
		{
			return partList;
		}

		public string GetNamePrefix()
		{
			return this.prefixBuffer.AsString();
		}

		public void SetNamePrefix(string value)
		{
			this.prefixBuffer.SetTo(value);
		}

		public ObjectList2 GetRetentionList()
		{
			return requestHeaders;
		}

		public string GetRangeText()
		{
			return base.Range.AsString();
		}

		public void SetRangeText(string value)
		{
			base.Range.SetTo(value);
		}

		/// <summary>
		/// Returns "" unless at least one part is counted and a token is present. With token T and
		/// count 3 the result is T&lt;#[|]#&gt;3, and the part SHA-1 and hash are added only when
		/// both are non-empty. It writes into ContentBuffer, so any earlier contents of that buffer
		/// are replaced.
		/// </summary>
		public string BuildResumeToken()
		{
			if (resumePartCount <= 0 || this.resumeTokenBuffer.CharCount() == 0) return "";
			ContentBuffer.SetFrom(this.resumeTokenBuffer);
			ContentBuffer.Add("<#[|]#>");
			ContentBuffer.AppendInteger(resumePartCount);
			if (this.partSha1Buffer.CharCount() > 0 && partHashBuffer.CharCount() > 0)
			{
				ContentBuffer.Add("<#[|]#>");
				ContentBuffer.Add(this.partSha1Buffer.AsString());
				ContentBuffer.Add("<#[|]#>");
				ContentBuffer.Add(partHashBuffer.AsString());
			}
			return ContentBuffer.AsString();
		}

		/// <summary>
		/// Splits the value on the separator used by BuildResumeToken, so it accepts only 2 or 4
		/// pieces. With 2 pieces the stored part SHA-1 and hash keep their previous values.
		/// </summary>
		public void ResumeUpload(string value)
		{
			StringList parts = new StringList();
			this.ReadHeaderValues(value, "<#[|]#>", parts);
			if (parts.Size() != 2 && !(parts.Size() == 4))
			{
				throw new CodecException(202, "Invalid ResumableUploadState value.");
			}
			// The token is stored before the count is checked, so a value with a bad count still
			// replaces the token before the exception.
			this.resumeTokenBuffer.SetTo(parts.ItemAt(0));
			resumePartCount = parts.NumberAt(1);
			// A count of 0 or less is rejected, which matches BuildResumeToken returning "" in
			// that case.
			if (!(resumePartCount > 0))
			{
				throw new CodecException(202, "Invalid ResumableUploadState value.");
			}
			if (parts.Size() == 4)
			{
				this.partSha1Buffer.SetTo(parts.ItemAt(2));
				this.partHashBuffer.SetTo(parts.ItemAt(3));
			}
		}

		public long GetSimpleUploadLimit()
		{
			return simpleUploadLimit;
		}

		public void SetSimpleUploadLimit(long value)
		{
			// -1 and every value from 0 upward are accepted; -2 and lower throw.
			if (value < -1L)
			{
				throw new CodecException(202, "Invalid SimpleUploadLimit value.");
			}
			simpleUploadLimit = value;
		}

		public string GetIdempotencyKey()
		{
			return this.idempotencyKeyBuffer.AsString();
		}

		public void SetIdempotencyKey(string value)
		{
			this.idempotencyKeyBuffer.SetTo(value);
		}

		/// <summary>
		/// Builds the path from the stored API root: root R and operation X give R/b2api/v2/X. If
		/// the root is empty, the result starts with /b2api/.
		/// </summary>
		private void BuildRequestPath(string operation, TextBuilder3 target)
		{
			target.SetTo(apiRootBuffer.AsString());
			target.Add("/b2api/");
			target.Add("v2");
			target.AppendCharacter('/');
			target.Add(operation);
		}

		/// <summary>
		/// Passes "sha1" and payloadBuffer to ComputeHash with both flags false and writes the hash
		/// into result.
		/// </summary>
		private void ComputeSha1(string text, ByteBuffer4 data, TextBuilder3 result)
		{
			this.ComputeHash("sha1", text, data, payloadBuffer, false, false, result);
		}

		/// <summary>
		/// Events are raised only when eventName is non-empty. A null target skips building
		/// entries, so the method can fire events without collecting a list.
		/// </summary>
		private void FillMetadataList(string prefix, string eventName, string itemName, ObjectList2 target)
		{
			bool raiseEvents = GetCharCount(eventName) > 0;
			base.ReadTextAsync(prefix);
			// The loop index runs from 1 to the count inclusive, so a count of 3 visits 1, 2 and
			// 3, and a count of 0 visits nothing.
			for (int count = GetLocalPath(), index = 1; !(index > count); index++)
			{
				// Selects the item for this index before the name and value are read below.
				AppendIndex(prefix, index);
				if (target != null)
				{
					FileInfoEntry entry = new FileInfoEntry();
					entry.SetName(GetLocalFileStore());
					entry.SetValue(base.GetEncryptionKey());
					target.Add(entry);
				}
				if (raiseEvents)
				{
					FireMetadataList(eventName, itemName, GetLocalFileStore(), base.GetEncryptionKey());
				}
			}
		}
	}
}
