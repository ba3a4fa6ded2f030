/*
 * Wraps item lookups, copies and moves, ranged downloads and paged listings against the Microsoft
 * Graph drive API, each built from the same steps: compose a relative URL in a TextBuilder3,
 * adjust the shared extra headers or custom query values, send, then read values from the JSON
 * response by path. The extra headers are shared state, so methods that add a Prefer or Range line
 * save the prior text first and put it back in a finally block. Listing methods follow
 * @odata.nextLink pages and keep the continuation links in fields, so a later call can resume
 * where the previous one stopped.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Resolves a file name to its item id by sending a request carrying the name and then
        /// selecting the /json/id value of the response.
        /// </summary>
        private async Task<string> GetItemIdAsync(string fileName)
		{
			////Make sure our parameters are valid.
			RequireValue(fileName, "FileName must be specified when calling this method.");

			HashState request = new HashState();
			request.SetLanguage(fileName);
			await UploadItemAsync(request, true);

			//Parse our response.
			ReadTextAsync("/json/id");
			return ((XmlQueryRunner)this).GetEncryptionKey();
		}

		/// <summary>
		/// With asyncCopy set, posts to the item's copy path with a Prefer: respond-async header
		/// and keeps the monitor URL. Otherwise it sends the body to the item path itself with
		/// method code 7.
		/// </summary>
		private async Task CopyOrMoveItemAsync(string parentId, string name, bool asyncCopy)
		{
			TextBuilder3 copyHeaders = new TextBuilder3();
			TextBuilder3 preferHeaders = new TextBuilder3();
			TextBuilder3 sourceHeaders = new TextBuilder3();
			sourceHeaders.Assign(GetExtraHeaders());
			if (asyncCopy)
			{
				// A CRLF is added only when existing headers lack one, so "X: 1" becomes "X:
				// 1\r\nPrefer: respond-async\r\n".
				preferHeaders.Assign(GetExtraHeaders());
				if (preferHeaders.GetLength() > 0 && !preferHeaders.EndsWith("\r\n"))
					preferHeaders.Append("\r\n");
				preferHeaders.Append("Prefer: respond-async\r\n");
			}

			AppendResourcePath(asyncCopy ? "copy" : "", "", copyHeaders);

			SetConflictBehavior();

			((XmlQueryRunner)this).GetStartByte();

			await Staging.WriteStartObjectAsync();
			// The conflict behavior is always written, and the new name only for copies.
			await Staging.WriteStringAsync("@microsoft.graph.conflictBehavior", conflictBehavior.GetText(), 2);

			if (asyncCopy)
				await WriteNamedValueAsync("name", name, 2);

			if (GetCharCount(parentId) > 0)
			{
				TextBuilder3 driveBuilder = new TextBuilder3();
				TextBuilder3 parentBuilder = new TextBuilder3();
				parentBuilder.Assign(parentId);

				await Staging.WritePropertyNameAsync("parentReference");
				await Staging.WriteStartObjectAsync();

				// When copying to another drive, driveId is swapped to the target for the duration
				// of ResolveRootIdAsync, so the parent id is resolved against the target drive.
				// The finally block restores it even if resolution throws.
				if (asyncCopy && copyTargetDriveId.GetLength() > 0)
				{
					await Staging.WriteStringAsync("driveId", copyTargetDriveId.GetText(), 2);
					driveBuilder.Assign(driveId.GetText());
					driveId.Assign(copyTargetDriveId.GetText());
				}

				try
				{
					await ResolveRootIdAsync(parentBuilder);
				}
				finally
				{
					if (asyncCopy && copyTargetDriveId.GetLength() > 0) driveId.Assign(driveBuilder.GetText());
				}

				await Staging.WriteStringAsync("id", parentBuilder.GetText(), 2);
				await Staging.WriteEndObjectAsync();
			}

			await Staging.WriteEndObjectAsync();

			try
			{
				// For a move, preferHeaders is empty, so the send goes out with no extra headers
				// at all. The caller's headers return in the finally block either way.
				SetExtraHeaders(preferHeaders.GetText());
				await SendFileAsync(copyHeaders.GetText(), asyncCopy ? 2 : 7, Staging.GetJson());
			}
			finally
			{
				SetExtraHeaders(sourceHeaders.GetText());
			}

			if (asyncCopy)
			{
				// An async copy is accepted without a body. The Location header is the only way to
				// follow progress, so a missing one is treated as failure with code 600.
				copyStatusUrl.Assign(FindHeaderValue("Location"));
				if (copyStatusUrl.GetLength() == 0) throw new CodecException(600, "Server did not return copy status monitor URL.");
			}
		}

		private async Task DownloadRangeAsync(long offset)
		{
			TextBuilder3 contentBuilder = new TextBuilder3(),
				rangeHeaders = new TextBuilder3(),
				cleanupBuilder = new TextBuilder3(),
				rangeValue = new TextBuilder3();

			cleanupBuilder.Assign(GetExtraHeaders());

			try
			{
				AppendResourcePath("content", "", contentBuilder);
				PrepareResume(true);
				// A Range header is needed only when resuming past byte 0 or when an explicit
				// range is set. A plain download sends the caller's headers unchanged.
				if (StartByte > 0L || ((TransferEngine)this).Range.GetLength() > 0)
				{
					rangeHeaders.Assign(GetExtraHeaders());
					if (rangeHeaders.GetLength() > 0 && !rangeHeaders.EndsWith("\r\n"))
						rangeHeaders.Append("\r\n");
					BuildRangeHeader(rangeValue);
					rangeHeaders.Append("Range: ");
					rangeHeaders.AppendFormat(rangeValue.GetValue());
					rangeHeaders.Append("\r\n");
					SetExtraHeaders(rangeHeaders.GetText());
				}

				BeginTransferAt(true, offset);
				await SendDataAsync(contentBuilder.GetText(), 1, "", false);
			}
			finally
			{
				// Restores the headers saved before the Range line was added.
				SetExtraHeaders(cleanupBuilder.GetText());
				// Runs after the headers are restored, whether or not the send succeeded, and
				// before the received data is processed.
				RestartTransfer();
			}
			await ProcessDataAsync(fileContent, true);
		}

		private async Task GetItemInfoAsync(string itemId, string itemPath, string subPath, HashState request)
		{
			TextBuilder3 bodyBuilder = new TextBuilder3();
			// Builds the item's URL from its id, path and sub-path; the item's information is then
			// read back into the request.
			BuildResourcePath("", itemId, itemPath, subPath, "", bodyBuilder);

			await SendFileAsync(bodyBuilder.GetText(), 1, "");

			// The JSON root of the response is read into the request passed in by the caller.
			await UpdateResourceAsync("/json", request);
		}

		private async Task ListSiteIdsAsync(TextBuilder3 results)
		{
			TextBuilder3 query = new TextBuilder3();
			StringList ids = new StringList();
			query.Assign("/sites");
			if (siteId.GetLength() > 0)
			{
				// With a site id, its subsites are listed. Without one, an empty search value is
				// added, which lists sites at the top level.
				query.AppendFormatted("/%s/sites", new object[] { siteId.GetText() });
			}
			else
			{
				AddCustomHeader("search", "");
			}

			AddCustomHeader("$select", "id");
			await SendFileAsync(query.GetText(), 1, "");
			ReadTextAsync("/json/value");
			// GetLocalPath gives the number of entries on the current page. Entries are addressed
			// from 1, so a page of 3 reads /json/value indexes 1, 2 and 3.
			int pageCount = GetLocalPath();

			while (pageCount > 0)
			{
				for (int pageIndex = 1; pageIndex <= pageCount; pageIndex++)
				{
					AppendIndexed("/json/value", pageIndex, "/id");
					ids.Add(((XmlQueryRunner)this).GetEncryptionKey());
				}

				bool hasMore = await ReadIntoAsync("/json/@odata.nextLink", query);
				if (hasMore)
				{
					// A nextLink is sent as given, so both skip flags are set before each
					// follow-up request. The loop ends when a page has no nextLink.
					skipApiPrefix = skipQueryParams = true;
					await SendFileAsync(query.GetText(), 1, "");
					pageCount = GetLocalPath();
				}
				else
				{
					pageCount = 0;
				}
			}

			// Ids are joined with semicolons, for example "a;b;c". No pages give an empty result.
			JoinValues(ids, ";", results);
		}

		private async Task ListGroupIdsAsync(TextBuilder3 results)
		{
			TextBuilder3 query = new TextBuilder3();
			StringList groupIds = new StringList();
			if (userId.GetLength() > 0)
			{
				query.AppendFormat("/users/%s/memberOf", new object[] { userId.GetText() });
			}
			else
			{
				query.Assign("/me/memberOf");
			}

			AddCustomHeader("$select", "id");
			await SendFileAsync(query.GetText(), 1, "");
			ReadTextAsync("/json/value");
			int pageCount = GetLocalPath();

			while (pageCount > 0)
			{
				for (int pageIndex = 1; pageIndex <= pageCount; pageIndex++)
				{
					AppendIndexed("/json/value", pageIndex, "/@odata.type");
					// memberOf also returns non-group objects, so only entries whose @odata.type
					// matches ordinally are kept.
					if (((CryptoProviderBase)this).CompareOrdinal("#microsoft.graph.group", ((XmlQueryRunner)this).GetEncryptionKey()) == 0)
					{
						AppendIndexed("/json/value", pageIndex, "/id");
						groupIds.Add(((XmlQueryRunner)this).GetEncryptionKey());
					}
				}

				bool hasMore = await ReadIntoAsync("/json/@odata.nextLink", query);
				if (hasMore)
				{
					skipApiPrefix = skipQueryParams = true;
					await SendFileAsync(query.GetText(), 1, "");
					pageCount = GetLocalPath();
				}
				else
				{
					pageCount = 0;
				}
			}

			JoinValues(groupIds, ";", results);
		}

		/// <summary>
		/// Mode 0 lists delta changes, 1 lists children, 2 searches and 3 lists items shared with
		/// the user. Despite its name, firstPage stays true only when a saved link is being
		/// resumed.
		/// </summary>
		private async Task ListResourcesAsync(int mode, string query)
		{
			TextBuilder3 queryBuilder = new TextBuilder3();
			bool firstPage = true;
			switch (mode)
			{
				case 0:
					// The "latest" marker adds token=latest and clears the marker, so the request
					// falls through to the delta link or a fresh delta path.
					if (changesNextLink.Matches("latest"))
					{
						AddCustomHeader("token", "latest");
						changesNextLink.Clear();
					}

					if (changesNextLink.GetLength() > 0)
					{
						queryBuilder.Assign(changesNextLink.GetText());
					}
					else if (changesDeltaLink.GetLength() > 0)
					{
						queryBuilder.Assign(changesDeltaLink.GetText());
					}
					else
					{
						AppendPath("delta", "", "", queryBuilder);
						firstPage = false;
					}
					break;
				case 1:
					if (childrenNextLink.GetLength() > 0)
					{
						queryBuilder.Assign(childrenNextLink.GetText());
					}
					else
					{
						AppendResourcePath("children", "", queryBuilder);
						firstPage = false;
					}
					break;
				case 3:
					if (childrenNextLink.GetLength() > 0)
					{
						queryBuilder.Assign(childrenNextLink.GetText());
					}
					else
					{
						if (userId.GetLength() > 0)
						{
							queryBuilder.AppendFormat("/users/%s/drive/sharedWithMe", new object[] { userId.GetText() });
						}
						else
						{
							queryBuilder.Assign("/me/drive/sharedWithMe");
						}

						firstPage = false;
					}
					break;
				case 2:
					if (searchNextLink.GetLength() > 0)
					{
						queryBuilder.Assign(searchNextLink.GetText());
					}
					else
					{
						AppendResourcePath("search", "", queryBuilder);
						queryBuilder.Append("(q='");
						// The search term is escaped into q='...', so "cat" gives search(q='cat').
						queryBuilder.AppendEscaped(query);
						queryBuilder.Append("')");
						firstPage = false;
					}
					break;
			}

			// $top applies only to a freshly built query. A resumed link already carries its own
			// parameters.
			if (!firstPage && maxResults > 0)
			{
				AddCustomIntHeader("$top", maxResults);
			}

			skipApiPrefix = skipQueryParams = firstPage;
			await SendFileAsync(queryBuilder.GetText(), 1, "");
			// Earlier results are kept only when AccumulatePages is on, the previous call used the
			// same mode and a saved link is being resumed. Any other case starts a new list.
			if (!(((TransferEngine)this).AccumulatePages && retryCount == mode) || !firstPage)
			{
				ClearResources();
			}

			await ReadResourceListAsync();

			switch (mode)
			{
				case 0:
					bool hasNextLink = await ((XmlQueryRunner)this).PatchAsync("/json/@odata.nextLink");
					// Each mode stores its own continuation link, or clears it when the response
					// has none, so the next call of that mode resumes or starts over.
					SetChangesNextLink(hasNextLink ? ((XmlQueryRunner)this).GetEncryptionKey() : "");
					bool hasDeltaLink = await ((XmlQueryRunner)this).PatchAsync("/json/@odata.deltaLink");
					SetChangesDeltaLink(hasDeltaLink ? ((XmlQueryRunner)this).GetEncryptionKey() : "");
					break;
				case 1:
				case 3:
					bool hasNextPageLink = await ((XmlQueryRunner)this).PatchAsync("/json/@odata.nextLink");
					SetChildrenNextLink(hasNextPageLink ? ((XmlQueryRunner)this).GetEncryptionKey() : "");
					break;
				case 2:
					bool hasTokenLink = await ((XmlQueryRunner)this).PatchAsync("/json/@odata.nextLink");
					SetSearchNextLink(hasTokenLink ? ((XmlQueryRunner)this).GetEncryptionKey() : "");
					break;
			}

			// Records the mode, so the next call can tell whether accumulated results belong to
			// the same listing.
			retryCount = mode;
		}
	}
}
