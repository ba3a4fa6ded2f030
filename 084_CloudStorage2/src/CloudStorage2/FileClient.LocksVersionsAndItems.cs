using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Accesses the Box cloud storage service.
	/// </summary>
	internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents
	{
		/// <summary>
		/// Places a lock on a file.
		/// </summary>
		internal async Task LockFileAsync(string fileId, string expiresAt, bool allowDownload)
		{
			ValidateParameter("FileId", fileId, true, false, false);
			var url = new TextBuilder3();
			BuildResourceUrl("", fileId, url);
			GetStartByte();
			await Staging.Nq();
			await Staging.WritePropertyNameAsync("lock");
			await Staging.Nq();
			await WriteValueAsync("type", "lock");
			await WriteNamedValueAsync("expires_at", expiresAt, 2);
			// The service field is the inverse of the parameter, so passing false for
			// allowDownload prevents downloads.
			await WriteBoolAsync("is_download_prevented", !allowDownload);
			await Staging.NA();
			await Staging.NA();
			// Method code 5 is used for the lock request; the body is the nested object built
			// above, closed twice to end both the lock object and the outer object.
			await SendFileAsync(url.AsString(), 5, Staging.y());
		}

		/// <summary>
		/// Creates an item record for a resource and applies it.
		/// </summary>
		internal async Task CreateItemAsync(string resourceId, string parentId, string name)
		{
			ValidateParameter("ResourceId", resourceId, true, true, false);
			ValidateParameter("ParentId", parentId, false, true, true);
			var item = new ItemRecord();
			item.SetKeyword(resourceId);
			// Folder IDs get revision 1 and file IDs revision 0; ProcessItemAsync submits a new
			// record only for revision 0.
			item.SetRevision(IsFileId(resourceId) ? 0 : 1);
			// An empty parent ID falls back to "d:0", which FetchResourceAsync and
			// ProcessItemAsync also use for an empty resource ID.
			item.SetEdition(GetCharCount(parentId) > 0 ? parentId : "d:0");
			item.SetLanguage(name);
			await SetResourceStateAsync(item, true);
		}

		/// <summary>
		/// Resumes an interrupted upload session.
		/// </summary>
		internal async Task ResumeUploadAsync()
		{
			// Throws when no resume URL has been stored; an upload can only be resumed after a
			// session status was recorded.
			RequireValue(sessionStatus.AsString(), "ResumeURL must be set before calling this method.");

			// Set before the request so that parsing the upload session runs with more data
			// expected.
			hasMore = true;
			await SendFileAsync(sessionStatus.AsString(), 1, "");
			ParseUploadSession();
		}

		/// <summary>
		/// Makes the specified version the current version of a file.
		/// </summary>
		internal async Task PromoteVersionAsync(string fileId, string versionId)
		{
			ValidateParameter("FileId", fileId, true, false, false);
			RequireValue(versionId, "VersionId must be specified when calling this method.");
			var url = new TextBuilder3();
			var body = new TextBuilder3();
			BuildResourceUrl("/versions/current", fileId, url);
			body.SetFormatted("{\"type\":\"file_version\",\"id\":\"%s\"}", new object[] { versionId });
			await SendFileAsync(url.AsString(), 2, body.AsString());
		}

		/// <summary>
		/// Renames an item and optionally moves it to another parent folder.
		/// </summary>
		internal async Task UpdateItemAsync(string resourceId, string parentId, string name)
		{
			ValidateParameter("ResourceId", resourceId, true, true, false);
			ValidateParameter("ParentId", parentId, false, true, true);
			var url = new TextBuilder3();
			BuildResourceUrl("", resourceId, url);
			GetStartByte();
			await Staging.Nq();
			await WriteNamedValueAsync("name", name, 2);
			if (GetCharCount(parentId) > 0)
			{
				await Staging.WritePropertyNameAsync("parent");
				await Staging.Nq();
				// The parent ID is sent without its resource prefix, as the service expects a bare
				// ID.
				await WriteValueAsync("id", StripResourcePrefix(parentId));
				await Staging.NA();
			}
			await Staging.NA();
			// An empty JSON object means neither name nor parent was given; the staging buffer is
			// reset and no body is sent.
			if (CompareOrdinal("{}", Staging.y()) == 0)
			{
				GetStartByte();
				isLoading = true;
			}
			await SendFileAsync(url.AsString(), 2, Staging.y());
		}

		/// <summary>
		/// Fetches the contents of a resource, using the root folder when none is given.
		/// </summary>
		internal async Task FetchResourceAsync(string resourceId)
		{
			ValidateParameter("ResourceId", resourceId, true, true, true);
			await ApplyFlagSettingAsync(GetCharCount(resourceId) > 0 ? resourceId : "d:0", true);
		}

		/// <summary>
		/// Loads the information of a file.
		/// </summary>
		internal async Task GetFileAsync(string fileId)
		{
			await LoadPageAsync(1, fileId);
		}

		/// <summary>
		/// Sends a custom request to the API.
		/// </summary>
		internal async Task SendCustomRequestAsync(string method, string requestPath, string requestBody)
		{
			int httpMethod = ParseHttpAction(method, 1);
			// ParseHttpAction falls back to code 1 for an unrecognised method; only the five codes
			// listed here are accepted.
			if (httpMethod != 1 && httpMethod != 3 && httpMethod != 2 && httpMethod != 5 && httpMethod != 6)
			{
				throw new CodecException(202, "HttpMethod must be GET, HEAD, POST, PUT, or DELETE.");
			}
			if (GetCharCount(requestPath) == 0)
			{
				throw new CodecException(202, "RequestPath must not be empty.");
			}
			var url = new TextBuilder3();
			url.SetTo("https://api.box.com/2.0");
			// A leading slash is added only when missing, so "files/1" and "/files/1" both yield
			// the same URL.
			if (requestPath[0] != '/')
			{
				url.AppendCharacter('/');
			}
			url.Add(requestPath);
			// An empty body switches to loading mode so the request is sent without content.
			if (GetCharCount(requestBody) == 0)
			{
				isLoading = true;
			}
			StartTransfer(false, -1L, false);
			await SendDataAsync(url.AsString(), httpMethod, requestBody, false);
			await ProcessDataAsync(thumbnailData, false);
			// The response body is read and passed on only when GetOverwrite reports true.
			if (base.GetOverwrite())
			{
				var response = new TextBuilder3();
				ReadResponseBody(response);
				await FinishRequest(response);
			}
		}

		/// <summary>
		/// Removes the lock from a file.
		/// </summary>
		internal async Task UnlockFileAsync(string fileId)
		{
			ValidateParameter("FileId", fileId, true, false, false);
			var url = new TextBuilder3();
			BuildResourceUrl("", fileId, url);
			await SendFileAsync(url.AsString(), 5, "{\"lock\":null}");
		}



		/// <summary>
		/// Applies the state of a listed item and submits a new record when its revision is zero.
		/// </summary>
		internal async Task ProcessItemAsync(string itemId)
		{
			ValidateParameter("ResourceId", itemId, true, true, true);
			// A null result means no listed item has this ID, which is reported as error 604.
			ItemRecord item = FindCollaboration(GetCharCount(itemId) > 0 ? itemId : "d:0");
			if (item == null)
			{
				var message = new TextBuilder3();
				message.SetTo("Could not find an item in the Resource");
				message.Add("s collection property");
				message.Add(" with the specified resource Id.");
				throw new CodecException(604, message.AsString());
			}
			await SetResourceStateAsync(item, false);
			// Items with a nonzero revision are only applied, not resubmitted.
			if (item.GetRevision() != 0)
			{
				return;
			}
			var record = new ItemRecord();
			await UpdateCollaborationAsync("/json", record);
			await SubmitResourceAsync(record, true);
		}
	}
}
