/*
 * Prepares blob storage requests and reads their replies: it pulls copy and metadata values from
 * response headers and page ranges from the reply document, builds the query string, header text
 * and signature for a request, and turns error replies into CodecExceptions. CustomHeaders is
 * shared by several steps: ApplyHeaders, ParseQueryString and AbortCopyAsync add entries,
 * ParseQueryString writes them into the URL as query pairs, and SignRequest passes them to the
 * signer. SendRequestAsync serves named property gets and sets from the fields here, forwarding
 * names it does not match to an extension handler or the base class. The Fire methods relay events
 * to listener.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Reflection;
using System.Windows.Forms;

namespace CloudStorage2
{
	internal partial class BlobClient : XmlNavigatorBase, IAsyncComponent, IProgressEvents, ISslEvents
	{
		/// <summary>
		/// Copies the four x-ms-copy-* response header values into the fields that the CopyId,
		/// CopyProgress, CopyStatus and CopyStatusDesc properties return.
		/// </summary>
		private void ReadCopyHeaders()
		{
			copyId.Assign(FindHeaderValue("x-ms-copy-id"));
			copyProgress.Assign(FindHeaderValue("x-ms-copy-progress"));
			copyStatus.Assign(FindHeaderValue("x-ms-copy-status"));
			copyStatusDescription.Assign(FindHeaderValue("x-ms-copy-status-description"));
		}

		/// <summary>
		/// Appends one name/value pair to metadataList for each response header named
		/// "x-ms-meta-&lt;name&gt;", so "x-ms-meta-owner: a" adds owner="a". The list is not
		/// cleared here, and other headers are skipped.
		/// </summary>
		private void ReadMetadataHeaders(ObjectList2 metadataList)
		{
			TextBuilder3 header = new TextBuilder3();
			ObjectList2 headers = GetHeaders();

			for (int i = 0; i < headers.Count; i++)
			{
				OptionPair header_ = (OptionPair)headers[i];
				header.Assign(header_.GetName());
				if (header.StartsWith("x-ms-meta-"))
				{
					// "x-ms-meta-" is exactly 10 characters, so this leaves only the metadata
					// name.
					header.RemoveFirst(10);
					BlobListing meta = new BlobListing();
					meta.SetName(header.GetText());
					meta.SetValue(header_.GetValue());
					metadataList.Add(meta);
				}
			}
		}

		/// <summary>
		/// Rebuilds pageRanges from the /PageList children of the reply. Indices run from 1 up to
		/// and including the count from GetStatusKind, read right after GetAsync("/PageList"). A
		/// child named ClearRange is marked cleared, and any other child is not.
		/// </summary>
		private void ReadPageRanges()
		{
			// Clearing first keeps ranges from an earlier reply out of the list that
			// PageRangeCleared indexes.
			pageRanges.Clear();

			GetAsync("/PageList");
			for (int i = 1, count = base.GetStatusKind(); i <= count; i++)
			{
				PageRange fragment = new PageRange();
				MoveToIndex("/PageList", i);
				fragment.SetCleared(CompareOrdinal("ClearRange", GetElementName()) == 0);
				MoveToIndexedPath("/PageList", i, "/Start");
				fragment.SetStart(GetBodyMode());
				MoveToIndexedPath("/PageList", i, "/End");
				fragment.SetEnd(GetBodyMode());
				pageRanges.Add(fragment);
			}
		}

		private void EnsureContainerSet()
		{
			// Raises error 604 when no container name is set, before any blob URL is built from
			// it.
			if (containerName.GetLength() == 0) throw new CodecException(604, "The Container property must be set before calling this method.");
		}

		/// <summary>
		/// Copies each stored pair from queryParams into CustomHeaders through AddCustomHeader, in
		/// stored order. When skipExisting is false, every pair is added.
		/// </summary>
		private void ApplyHeaders(bool skipExisting)
		{
			for (int i = 0; i < queryParams.Count; i++)
			{
				StringPair2 header = (StringPair2)queryParams[i];
				// When skipExisting is true, a query parameter that is already set wins over the
				// stored query parameter of the same name.
				if (skipExisting && ContainsHeader(CustomHeaders, header.GetFirst()))
					continue;
				AddCustomHeader(header.GetFirst(), header.GetSecond());
			}
		}

		private void AppendQueryString(TextBuilder3 url)
		{
			if (GetCharCount(sharedAccessSignature.GetText()) > 0)
			{
				TextBuilder3 query = new TextBuilder3();
				query.Assign(sharedAccessSignature.GetText());
				int pos = query.IndexOf('?');
				if (pos > -1)
					query.RemoveFirst(pos + 1);

				pos = url.IndexOf('?');
				if (pos == -1)
					url.Append("?");
				else
					url.Append("&");
				url.Append(query.GetText());
			}
		}

		/// <summary>
		/// Splits the query of location into CustomHeaders and cuts url back to the part before
		/// '?'. It then rebuilds the query from every entry of CustomHeaders, including ones added
		/// before this call.
		/// </summary>
		private void ParseQueryString(string location, TextBuilder3 url)
		{
			url.Assign(location);
			url.Normalize();
			int pos = url.IndexOf('?');
			if (pos > -1)
			{
				StringList parts = new StringList();
				ReadHeaderValues(url.Substring(pos + 1), "&", parts);
				url.Slice(0, pos);

				TextBuilder3 name = new TextBuilder3();
				TextBuilder3 value = new TextBuilder3();
				for (int i = 0; i < parts.GetCount(); i++)
				{
					name.Assign(parts.GetItem(i));
					int eq = name.IndexOf('=');
					// If there is no '=' or '=' is the last character, the part before it is the
					// name with an empty value. For example, "a=1&b=&c" gives a="1" (decoded),
					// b="" and c="".
					if (eq < 0 || eq >= name.GetLength() - 1)
					{
						value.Clear();
						if (eq > 0) name.Slice(0, eq);
					}
					else if (eq > 0)
					{
						// Only the value is decoded here. When the query is rebuilt, both name and
						// value are encoded again. A part that starts with '=' and has more after
						// it, such as "=x", reaches the continue and is dropped.
						value.Assign(name.Substring(eq + 1));
						value.Decode();
						name.Slice(0, eq);
					}
					else
						continue;

					AddCustomHeader(name.GetText(), value.GetText());
				}
			}

			// The first pair gets '?' and each later pair gets '&'. With CustomHeaders empty, url
			// is left as the bare path.
			for (int i = 0; i < CustomHeaders.Count; i++)
			{
				StringPair2 param = (StringPair2)CustomHeaders[i];
				url.Append(i > 0 ? '&' : '?');
				url.AppendEncoded(param.GetFirst());
				url.Append('=');
				url.AppendEncoded(param.GetSecond());
			}
		}

		/// <summary>
		/// Adds the x-ms-version header, then parses otherHeaders as CRLF-separated lines into
		/// RequestHeaders2, skipping empty lines. A line with ':' starts a new pair, split at its
		/// first colon; only the value is trimmed, so "A : 1" gives the name "A ". A line without
		/// ':' is trimmed and appended, after a space, to the pair already stored in the list. For
		/// example, "A: 1\r\n  more\r\nB:2" gives A="1 more" and B="2". A colon-less line before
		/// any pair is dropped.
		/// </summary>
		private void BuildRequestHeaders()
		{
			TextBuilder3 header = new TextBuilder3();
			AddHeader2("x-ms-version", apiVersion.GetText());

			QueryTokenizer locallines = new QueryTokenizer();
			NameValue Header = null;

			locallines.Load(otherHeaders.GetText(), "\r\n");
			locallines.SetSkipEmpty(true);

			while (locallines.HasNext())
			{
				header.Assign(locallines.Next());
				int p = header.IndexOf(':');

				if (p >= 0)
				{
					Header = new NameValue();
					Header.SetFirst(header.GetText().Substring(0, p));
					header.KeepFrom(p + 1);
					header.Trim();
					Header.SetSecond(header.GetText());
					RequestHeaders2.Add(Header);
				}
				else if (Header != null)
				{
					header.Trim();
					Header.AppendSecond(" ");
					Header.AppendSecond(header.GetText());
				}
			}
		}

		/// <summary>
		/// Chooses the Authorization value in order of precedence: explicit authorization text,
		/// then a non-empty GrantType from the extension handler, then a signature that signer
		/// computes. The signer receives the HTTP method written for action, the resource,
		/// CustomHeaders and RequestHeaders2, so entries added to those lists after this call are
		/// not part of what it received.
		/// </summary>
		private void SignRequest(int action, string resource)
		{
			if (authorization.GetLength() == 0)
			{
				if (GetCharCount(extensionHandler.GrantType()) > 0)
				{
					base.SetAuthorizationHeader(extensionHandler.GrantType());
				}
				else
				{
					TextBuilder3 method = new TextBuilder3();
					TextBuilder3 signature = new TextBuilder3();
					WriteHttpAction(action, method);
					signer.SetCredentials(accountName.GetText(), accountKey.GetText());
					signer.Sign(method.GetText(), resource, CustomHeaders, RequestHeaders2, signature);
					base.SetAuthorizationHeader(signature.GetText());
				}
			}
			else
			{
				base.SetAuthorizationHeader(authorization.GetText());
			}
		}

		/// <summary>
		/// Joins RequestHeaders2 into "Name: value\r\n" lines and hands them to SetExtraHeaders.
		/// For example, A="1" and B="2" give "A: 1\r\nB: 2\r\n", and an empty list gives "".
		/// </summary>
		private void BuildHeaderText()
		{
			TextBuilder3 text = new TextBuilder3();
			for (int i = 0; i < RequestHeaders2.Count; i++)
			{
				StringPair2 header = (StringPair2)RequestHeaders2[i];
				text.Append(header.GetFirst());
				text.Append(": ");
				text.Append(header.GetSecond());
				text.Append("\r\n");
			}
			base.SetExtraHeaders(text.GetText());
		}

		protected internal override void ResetResponseState()
		{
			// The base reset runs first. Then the Authorization header, content type and extra
			// headers set for the finished request are cleared, so none of them carries over to
			// the next request.
			base.ResetResponseState();
			base.SetAuthorizationHeader("");
			base.SetRequestContentType("");
			base.SetExtraHeaders("");
			// The Range value is cleared after every request too, as BlobStorageClient.FinishRequest
			// (the sync engine) does, so one request's range does not carry over to the next.
			Range.Reset();
		}

		/// <summary>
		/// Does nothing when the response has no x-ms-error-code header. Otherwise it throws
		/// "Server Error [code]: &lt;status text&gt;" as 603 when that text contains
		/// "AuthenticationFailed", and as 600 otherwise.
		/// </summary>
		protected internal override void OnRetry()
		{
			string ErrorCode = FindHeaderValue("x-ms-error-code");
			if (GetCharCount(ErrorCode) <= 0) return;

			TextBuilder3 Msg = new TextBuilder3();
			// A failure while formatting is swallowed. If it leaves Msg empty, nothing is thrown
			// and the method returns normally.
			try
			{
				Msg.Format("Server Error [%s]: ", new object[] { ErrorCode });
				Msg.Append(ReadStatusText(GetStatusLine()));
			}
			catch (System.Exception)
			{
			}
			if (Msg.GetLength() > 0)
			{
				// The test covers the whole message, so a match in either the error code or the
				// status text gives 603.
				if (Msg.Contains("AuthenticationFailed"))
					throw new CodecException(603, Msg.GetText());
				throw new CodecException(600, Msg.GetText());
			}
		}

		/// <summary>
		/// Each Fire method here passes its arguments to listener unchanged when one is set, and
		/// drops the event when listener is null.
		/// </summary>
		public void FireBlobList(String itemType, String prefix, int itemIndex, String name, long size, String contentType, String contentEncoding, String accessTier, String serverEncrypted, bool deleted, bool isPremium, int premiumPageBlobTier)
		{
			if (listener != null)
			{
				listener.FireBlobList(itemType, prefix, itemIndex, name, size, contentType, contentEncoding, accessTier, serverEncrypted, deleted, isPremium, premiumPageBlobTier);
			}
		}

		public void FireBlockList(String name, int blockSize, int blockStatus)
		{
			if (listener != null)
			{
				listener.FireBlockList(name, blockSize, blockStatus);
			}
		}

		public void FireContainerList(String name, String metadataName, String metadataValue, bool isSystem, int leaseStatus)
		{
			if (listener != null)
			{
				listener.FireContainerList(name, metadataName, metadataValue, isSystem, leaseStatus);
			}
		}

		/// <summary>
		/// interrupt is passed on as the same array, so a value the listener writes into it is
		/// visible to the caller.
		/// </summary>
		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (listener != null)
			{
				listener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}

		public void FireMetadataList(String itemType, String itemName, String metadataName, String metadataValue, String fragmentInfo)
		{
			if (listener != null)
			{
				listener.FireMetadataList(itemType, itemName, metadataName, metadataValue, fragmentInfo);
			}
		}

		public void FirePrefixList(String prefix)
		{
			if (listener != null)
			{
				listener.FirePrefixList(prefix);
			}
		}

		public override async Task StartAsync()
		{
			// The base start finishes before ResetState2 runs.
			await base.StartAsync();
			ResetState2();
		}

		/// <summary>
		/// Serves property requests by name. A get returns the value as text, with booleans as
		/// "True" or "False". A set stores request.GetValue, or its bool, int or long form, and
		/// returns "". Names matched only together with IsGet are read-only here: a set of one of
		/// them falls through to the extension handler or the base class.
		/// </summary>
		protected internal override async Task<string> SendRequestAsync(ApiRequest request)
		{
			if (request.IsProperty("APIVersion"))
			{
				if (request.IsGet())
					return GetApiVersion();
				SetApiVersion(request.GetValue());
				return "";
			}
			if (request.IsProperty("AppendedBlockCount") && request.IsGet())
				return appendedBlockCount.ToString();
			if (request.IsProperty("AutoAddBlocks"))
			{
				if (request.IsGet())
					return autoAddBlocks ? "True" : "False";
				autoAddBlocks = request.GetBoolValue();
				return "";
			}
			// Each indexed Blob* property checks its index against blobs.Count and raises 605 when
			// it is out of range. It then reads its own accessor of the RequestContext at that
			// index.
			if (request.IsProperty("BlobAccessTier") && request.IsGet())
			{
				int accessTierIndex = request.GetIndex();
				if ((accessTierIndex < 0) || (accessTierIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[accessTierIndex]).GetUri();
			}
			if (request.IsProperty("BlobAccessTierChanged") && request.IsGet())
			{
				int accessTierChangedIndex = request.GetIndex();
				if ((accessTierChangedIndex < 0) || (accessTierChangedIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[accessTierChangedIndex]).GetMethod();
			}
			if (request.IsProperty("BlobAccessTierInferred") && request.IsGet())
			{
				int accessTierInferredIndex = request.GetIndex();
				if ((accessTierInferredIndex < 0) || (accessTierInferredIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[accessTierInferredIndex]).IsActive() ? "True" : "False";
			}
			if (request.IsProperty("BlobArchiveStatus") && request.IsGet())
			{
				int archiveStatusIndex = request.GetIndex();
				if ((archiveStatusIndex < 0) || (archiveStatusIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[archiveStatusIndex]).GetHost();
			}
			// Unlike the read-only Blob* properties, this one and BlobContentLanguage also accept
			// a set, and the index is checked before either a get or a set.
			if (request.IsProperty("BlobCacheControl"))
			{
				int cacheControlIndex = request.GetIndex();
				if ((cacheControlIndex < 0) || (cacheControlIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				RequestContext item = (RequestContext)blobs[cacheControlIndex];
				if (request.IsGet())
					return item.GetReferrer();
				item.SetReferrer(request.GetValue());
				return "";
			}
			if (request.IsProperty("BlobContentLanguage"))
			{
				int contentLanguageIndex = request.GetIndex();
				if ((contentLanguageIndex < 0) || (contentLanguageIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				RequestContext contentLanguageItem = (RequestContext)blobs[contentLanguageIndex];
				if (request.IsGet())
					return contentLanguageItem.GetCookie();
				contentLanguageItem.SetCookie(request.GetValue());
				return "";
			}
			if (request.IsProperty("BlobRetentionDaysLeft") && request.IsGet())
			{
				int retentionDaysLeftIndex = request.GetIndex();
				if ((retentionDaysLeftIndex < 0) || (retentionDaysLeftIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[retentionDaysLeftIndex]).GetStatusIndex().ToString();
			}
			if (request.IsProperty("BlobSoftDeleteTime") && request.IsGet())
			{
				int softDeleteTimeIndex = request.GetIndex();
				if ((softDeleteTimeIndex < 0) || (softDeleteTimeIndex >= blobs.Count)) throw new CodecException(605, "Invalid index.");
				return ((RequestContext)blobs[softDeleteTimeIndex]).GetBody();
			}
			if (request.IsProperty("BlockListStringSeparator"))
			{
				if (request.IsGet())
					return blockListSeparator.GetText();
				blockListSeparator.Assign(request.GetValue());
				return "";
			}
			if (request.IsProperty("CopyId") && request.IsGet())
				return copyId.GetText();
			if (request.IsProperty("CopyProgress") && request.IsGet())
				return copyProgress.GetText();
			if (request.IsProperty("CopyStatus") && request.IsGet())
				return copyStatus.GetText();
			if (request.IsProperty("CopySourceURL"))
			{
				if (request.IsGet())
					return copySourceUrl.GetText();
				copySourceUrl.Assign(request.GetValue());
				return "";
			}
			if (request.IsProperty("CopyStatusDesc") && request.IsGet())
				return copyStatusDescription.GetText();
			if (request.IsProperty("EncodeBlockIds"))
			{
				if (request.IsGet())
					return encodeBlockIds ? "True" : "False";
				encodeBlockIds = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("Endpoint"))
			{
				if (request.IsGet())
					return GetEndpoint();
				SetEndpoint(request.GetValue());
				return "";
			}
			if (request.IsProperty("IfMatch"))
			{
				if (request.IsGet())
					return ifMatch.GetText();
				ifMatch.Assign(request.GetValue());
				return "";
			}
			if (request.IsProperty("IncludeSnapshots"))
			{
				if (request.IsGet())
					return includeSnapshots ? "True" : "False";
				includeSnapshots = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("IncludeSoftDeleted"))
			{
				if (request.IsGet())
					return includeSoftDeleted ? "True" : "False";
				includeSoftDeleted = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("IncludeUncommittedBlobs"))
			{
				if (request.IsGet())
					return includeUncommittedBlobs ? "True" : "False";
				includeUncommittedBlobs = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("LastStringToSign") && request.IsGet())
				return signer.GetStringToSign();
			if (request.IsProperty("LeaseBreakPeriod") && request.IsGet())
				return leaseBreakPeriod.ToString();
			if (request.IsProperty("IncludeMetadata"))
			{
				if (request.IsGet())
					return includeMetadata ? "True" : "False";
				includeMetadata = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("MaxResults"))
			{
				if (request.IsGet())
					return GetMaxResults().ToString();
				SetMaxResults(request.GetIntValue());
				return "";
			}
			// The index is checked against pageRanges, which ReadPageRanges rebuilds.
			if (request.IsProperty("PageRangeCleared") && request.IsGet())
			{
				int rangeClearedIndex = request.GetIndex();
				if ((rangeClearedIndex < 0) || (rangeClearedIndex >= pageRanges.Count)) throw new CodecException(605, "Invalid index.");
				return ((PageRange)pageRanges[rangeClearedIndex]).IsCleared() ? "True" : "False";
			}
			if (request.IsProperty("Prefix") && request.IsGet())
			{
				int prefixIndex = request.GetIndex();
				if ((prefixIndex < 0) || (prefixIndex >= prefixes.GetCount())) throw new CodecException(605, "Invalid index.");
				return prefixes.GetItem(prefixIndex);
			}
			if (request.IsProperty("PrefixCount") && request.IsGet())
				return prefixes.GetCount().ToString();
			if (request.IsProperty("PreviousSnapshot"))
			{
				if (request.IsGet())
					return previousSnapshot.GetText();
				previousSnapshot.Assign(request.GetValue());
				return "";
			}
			if (request.IsProperty("SendMetadata"))
			{
				if (request.IsGet())
					return sendMetadata ? "True" : "False";
				sendMetadata = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("SendMetadataOnCopy"))
			{
				if (request.IsGet())
					return sendMetadataOnCopy ? "True" : "False";
				sendMetadataOnCopy = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("SendMetadataOnPutBlockList"))
			{
				if (request.IsGet())
					return sendMetadataOnPutBlockList ? "True" : "False";
				sendMetadataOnPutBlockList = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("SendMetadataOnSnapshot"))
			{
				if (request.IsGet())
					return sendMetadataOnSnapshot ? "True" : "False";
				sendMetadataOnSnapshot = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("SharedAccessSignature"))
			{
				if (request.IsGet())
					return sharedAccessSignature.GetText();
				sharedAccessSignature.Assign(request.GetValue());
				return "";
			}
			if (request.IsProperty("SimpleUploadLimit"))
			{
				if (request.IsGet())
					return GetSimpleUploadLimit().ToString();
				SetSimpleUploadLimit(request.GetLongValue());
				return "";
			}
			if (request.IsProperty("StorePrefixList"))
			{
				if (request.IsGet())
					return GetStorePrefixList() ? "True" : "False";
				SetStorePrefixList(request.GetBoolValue());
				return "";
			}
			if (request.IsProperty("DateFormat"))
			{
				if (request.IsGet())
					return dateFormat.GetText();
				dateFormat.Assign(request.GetValue());
				return "";
			}

			// The extension handler is asked only after every name above, so it cannot take those
			// over. It is asked before LogLevel, DeletePermanently and IncludeSystemContainers, so
			// it can claim those.
			if ((extensionHandler != null) && extensionHandler.ShouldForwardProperty(request))
				return await extensionHandler.GetPropertyAsync(request);

			if (request.IsProperty("LogLevel"))
			{
				if (request.IsGet())
					return await base.SendRequestAsync(request);
				// A LogLevel set goes to the extension handler first, with its result ignored, and
				// then to the base class, whose result is returned.
				await extensionHandler.GetPropertyAsync(request);
				return await base.SendRequestAsync(request);
			}

			if (request.IsProperty("DeletePermanently"))
			{
				if (request.IsGet())
					return deletePermanently ? "True" : "False";
				deletePermanently = request.GetBoolValue();
				return "";
			}
			if (request.IsProperty("IncludeSystemContainers"))
			{
				if (request.IsGet())
					return includeSystemContainers ? "True" : "False";
				includeSystemContainers = request.GetBoolValue();
				return "";
			}

			// Names not matched above, and sets of the read-only names, end here.
			return await base.SendRequestAsync(request);
		}

		/// <summary>
		/// Requires a container, a destination blob and a copy id. It then sends query pairs
		/// comp=copy and copyid, the header x-ms-copy-action: abort, and x-ms-lease-id only when a
		/// lease id is set.
		/// </summary>
		public async Task AbortCopyAsync(String destBlob, String copyIdValue)
		{
			EnsureContainerSet();

			ValidateValue(destBlob, "DestBlob must be specified when calling this method.", true);
			RequireValue(copyIdValue, "CopyId must be specified when calling this method.");

			TextBuilder3 blobName = new TextBuilder3();
			BuildBlobUrl(containerName.GetText(), destBlob, blobName);

			AddCustomHeader("comp", "copy");
			AddCustomHeader("copyid", copyIdValue);

			AddHeader2("x-ms-copy-action", "abort");
			AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());

			await SendFileAsync(blobName.GetText(), 5, "");
		}

		/// <summary>
		/// Only records the block in blockList; nothing is sent here. A blockListType outside 0 to
		/// 2 raises error 202 before anything is stored.
		/// </summary>
		public async Task AddBlockAsync(String id, int blockListType)
		{
			RequireValue(id, "Id must be specified when calling this method.");
			if (blockListType < 0 || blockListType > 2) throw new CodecException(202, "BlockListType must be 0, 1, or 2.");

			BlobBlockEntry block = new BlobBlockEntry();
			block.SetLabel(id);
			block.SetWeight(blockListType);
			blockList.Add(block);
		}

		/// <summary>
		/// Appends the pair to metadata without checking it, so a repeated name is stored as a
		/// second entry.
		/// </summary>
		public async Task AddMetadataAsync(String name, String value)
		{
			BlobListing meta = new BlobListing();
			meta.SetName(name);
			meta.SetValue(value);
			metadata.Add(meta);
		}

		/// <summary>
		/// Turns an error reply into an exception: 603 for an authentication failure, 600 for any
		/// other error, with the code, message, reason and the offending header or query parameter
		/// in the text. A body that cannot be read as an error document raises nothing here.
		/// </summary>
		protected internal override async Task HandleError(TextBuilder3 errorText)
		{
			TextBuilder3 message = new TextBuilder3();
			try
			{
				await base.FinishRequest(errorText);
				// Code is read without checking that it exists, but Message, Reason, HeaderName
				// and QueryParameterName are added only when HeadAsync finds them. With Code X,
				// Message Y and no other elements, the text is "Server Error [X]: Y".
				GetAsync("/Error/Code");
				message.SetFormat("Server Error [%s]", new object[] { GetProgressStep() });
				if (await base.HeadAsync("/Error/Message"))
				{
					message.Add(": ");
					message.Add(GetProgressStep());
				}
				if (await base.HeadAsync("/Error/Reason"))
				{
					message.Add(" (Reason: ");
					message.Add(GetProgressStep());
					message.AppendCharacter(')');
				}
				if (await base.HeadAsync("/Error/HeaderName"))
				{
					message.Add(" (HeaderName: ");
					message.Add(GetProgressStep());
					message.AppendCharacter(')');
				}
				if (await base.HeadAsync("/Error/QueryParameterName"))
				{
					message.Add(" (QueryParameterName: ");
					message.Add(GetProgressStep());
					message.AppendCharacter(')');
				}
			}
			catch (Exception)
			{
				// Any exception while reading the error document ends the method here, and the
				// partly built message is discarded.
				return;
			}
			// Unlike OnRetry, this match ignores case.
			if (message.ContainsIgnoreCase("AuthenticationFailed"))
			{
				throw new CodecException(603, message.AsString());
			}
			throw new CodecException(600, message.AsString());
		}

		/// <summary>
		/// Reads the access policies of the reply into signedIdentifiers: for each SignedIdentifier
		/// its Id and, when present, the expiry, permission and start of its AccessPolicy. Child
		/// indices are 1-based.
		/// </summary>
		private async Task ReadAccessPoliciesAsync()
		{
			// Without a /SignedIdentifiers element the list is left as it was. signedIdentifiers
			// is not cleared here, so a second call appends to it.
			if (await base.HeadAsync("/SignedIdentifiers"))
			{
				int count = GetStatusKind();
				for (int i = 1; i <= count; i++)
				{
					// The Id goes to the second slot, Expiry to the first, Permission to the third
					// and Start to the fourth. The last three are written only when present.
					StringStore policy = new StringStore();
					MoveToIndexedPath("/SignedIdentifiers", i, "/Id");
					policy.WriteSecond(GetProgressStep());
					if (await MoveIndexedAsync("/SignedIdentifiers", i, "/AccessPolicy/Expiry"))
					{
						policy.WriteFirst(GetProgressStep());
					}
					if (await MoveIndexedAsync("/SignedIdentifiers", i, "/AccessPolicy/Permission"))
					{
						policy.WriteThird(GetProgressStep());
					}
					if (await MoveIndexedAsync("/SignedIdentifiers", i, "/AccessPolicy/Start"))
					{
						policy.WriteFourth(GetProgressStep());
					}
					signedIdentifiers.Add(policy);
				}
			}
		}

		/// <summary>
		/// Reads the properties of a blob (or of one of its snapshots) with a HEAD request into info.
		/// </summary>
		private async Task FetchBlobPropertiesAsync(string blob, string snapshot, RequestContext info)
		{
			TextBuilder3 url = new TextBuilder3();
			BuildBlobUrl(containerName.AsString(), blob, url);
			// The snapshot pair is added before the HEAD request is sent, so it is part of that
			// request. ReadBlobProperties then reads the reply into info.
			AddHeader("snapshot", snapshot);
			await SendFileAsync(url.AsString(), 3, "");
			ReadBlobProperties(blob, snapshot, info);
		}

		public async Task AddQueryParamAsync(String name, String value)
		{
			// Stored query parameters are applied later by ApplyHeaders.
			SetHeader(queryParams, name, value, false);
		}
	}
}
