/*
 * Builds and sends account-scoped requests for listing, moving, searching, updating and uploading
 * items, and loads listing results into collections. Each request method runs
 * EnsureAccountSubdomain, checks its arguments, copies them into shared instance fields, then
 * awaits ExecuteRequestAsync with its own request code. The executor takes its inputs from those
 * fields, so they must be set before that call. Each load method creates a fresh record, has a
 * reader fill it, appends it to a list and, except where a flag says otherwise, raises an event
 * with the record's values.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
	{
		#region Async Methods
		private async Task RunListLinksAsync()
		{
			// Runs first in every request method here, before any argument is checked.
			EnsureAccountSubdomain();
			await ExecuteRequestAsync(14);
		}

		private async Task RunListLinkItemsAsync(string LinkId)
		{
			EnsureAccountSubdomain();
			RequireValue(LinkId, "Link id must be set before calling this method.");
			linkId.SetTo(LinkId);
			await ExecuteRequestAsync(15);
		}

		private async Task RunListPermissionsAsync(string FolderId)
		{
			EnsureAccountSubdomain();
			if (FolderId == null) throw new CodecException(202, "Folder id can not be null when calling this method.");
			itemId.SetTo(FolderId);
			await ExecuteRequestAsync(24);
		}

		private async Task RunListUsersAsync()
		{
			EnsureAccountSubdomain();
			await ExecuteRequestAsync(20);
		}

		private async Task RunMoveItemAsync(string ItemId, string ParentId, string Name)
		{
			EnsureAccountSubdomain();
			RequireValue(ItemId, "Item id must be set before calling this method.");
			// Only null is rejected, so an empty parent id is still stored and sent.
			if (ParentId == null) throw new CodecException(202, "Parent id can not be null when calling this method.");
			itemId.SetTo(ItemId);
			targetId.SetTo(ParentId);
			// The name is stored without any check, so null or empty values pass through.
			fileName.SetTo(Name);
			await ExecuteRequestAsync(27);
		}

		private async Task RunSearchAsync(string Query)
		{
			EnsureAccountSubdomain();
			// Unlike the other methods, the query is not checked for null or empty before it is
			// stored.
			searchQuery.SetTo(Query);
			await ExecuteRequestAsync(25);
		}

		private async Task SendRequestAsync2(string Method, string Path, string Payload)
		{
			EnsureAccountSubdomain();
			if (Method == null) throw new CodecException(202, "Invalid HTTP Method.");
			// Ordinal comparison is case-sensitive, so "POST" is accepted while "post" falls
			// through to the else branch and throws.
			if (CompareOrdinal(Method, "GET") == 0 || CompareOrdinal(Method, "POST") == 0 || CompareOrdinal(Method, "HEAD") == 0 || CompareOrdinal(Method, "PUT") == 0 || CompareOrdinal(Method, "DELETE") == 0 || CompareOrdinal(Method, "PATCH") == 0)
			{
				httpMethodOverride.SetTo(Method);
			}
			else if (CompareOrdinal(Method, "") == 0)
			{
				httpMethodOverride.SetTo("GET");
			}
			else 
			{
				throw new CodecException(202, "Invalid HTTP Method.");
			}
			// This check runs after the method override is already stored, so a failing path
			// leaves that field changed.
			if (GetCharCount(Path) == 0) throw new CodecException(202, "RequestPath must not be empty.");
			endpointPath.SetTo(Path);
			bodyWriter.SetText(Payload);
			// Starts the transfer before the request, so the response data can be handled by
			// ProcessDataAsync afterwards.
			StartTransfer(false, -1, false);
			await ExecuteRequestAsync(26);
			await ProcessDataAsync(fileContent, false);
			// The response body is read into a new builder and passed to FinishRequest only when
			// GetOverwrite returns true.
			if (GetOverwrite())
			{
				TextBuilder3 requestOptions = new TextBuilder3();
				ReadResponseBody(requestOptions);
				await FinishRequest(requestOptions);
			}
		}

		private async Task RunUpdateItemInfoAsync(string ItemId)
		{
			EnsureAccountSubdomain();
			// ValidateId gets the same code that is later passed to ExecuteRequestAsync, here 4
			// and 12 in RunUpdateLinkAsync.
			ValidateId(ItemId, 4);
			itemId.SetTo(ItemId);
			await ExecuteRequestAsync(4);
		}

		private async Task RunUpdateLinkAsync(string LinkId)
		{
			EnsureAccountSubdomain();
			ValidateId(LinkId, 12);
			linkId.SetTo(LinkId);
			await ExecuteRequestAsync(12);
		}

		private async Task RunUpdatePermissionAsync(int Index, bool Recursive)
		{
			EnsureAccountSubdomain();
			// Index is checked against links, which LoadPermissionListAsync appends to, so it
			// selects an entry loaded earlier; with 3 entries, index 3 throws.
			if (Index >= links.Count) throw new CodecException(202, "Invalid index.");
			// The flag and index are kept in fields for the request to read.
			isCompleted = Recursive;
			maxRetries = Index;
			await ExecuteRequestAsync(22);
		}

		private async Task UpdateUserAsync(string UserId, string Email, string Name, string Department, string Timezone)
		{
			EnsureAccountSubdomain();
			RequireValue(UserId, "User id must be set before calling this method.");
			userId.SetTo(UserId);
			messageBuffer.SetTo(Email);
			lastName.SetTo(Name);
			emailAddress.SetTo(Department);
			pathBuffer.SetTo(Timezone);
			await ExecuteRequestAsync(18);
		}

		private async Task<string> RunUploadFileAsync(string FileName, string ParentId)
		{
			EnsureAccountSubdomain();
			RequireValue(FileName, "File name must be set before calling this method.");
			if (ParentId == null) throw new CodecException(202, "Parent id can not be null when calling this method.");
			fileName.SetTo(FileName);
			itemId.SetTo(ParentId);
			// The name and parent id are read from the fields set just above, and the resolved
			// name is taken from resultBuffer once UploadContentAsync returns.
			await UploadContentAsync();
			// Returns whatever UploadContentAsync left in resultBuffer.
			return resultBuffer.AsString();
		}

		private async Task LoadItemListAsync(string FolderId)
		{
			SessionState itemInfo = new SessionState();
			// The item is added to items and the event is raised only after ReadItemFieldsAsync returns,
			// so a failure there adds nothing and raises no event.
			await ReadItemFieldsAsync(FolderId, itemInfo);
			// The record is added only after the reader finishes, so a reader failure leaves items
			// unchanged and raises no event.
			items.Add(itemInfo);
			FireItemList(itemInfo.GetPhone(), itemInfo.GetEmail(), itemInfo.GetWebsite(), itemInfo.GetDescription(), itemInfo.GetComment(), itemInfo.GetLevel(), itemInfo.GetNotes(), itemInfo.GetLabel(), itemInfo.GetAddress(), itemInfo.GetFirstName(), itemInfo.GetStamp());
		}

		private async Task LoadLinkListAsync(string LinkId, bool Notify)
		{
			ProgressState linkInfo = new ProgressState();
			await ReadLinkFieldsAsync(LinkId, linkInfo);
			// Every record is added to folders; the event is raised only when Notify is true.
			folders.Add(linkInfo);
			if (Notify) FireLinkList(linkInfo.GetPublisher(), linkInfo.GetSummary(), linkInfo.GetKeywords(), linkInfo.GetWeight(), linkInfo.GetCount(), linkInfo.GetAuthor(), linkInfo.GetTitle(), linkInfo.IsActive(), linkInfo.GetIndex(), linkInfo.GetRank(), linkInfo.IsPinned());
		}

		private async Task LoadUserListAsync(string UserId)
		{
			TextRecord userInfo = new TextRecord();
			await ReadUserFieldsAsync(UserId, userInfo);
			// As with the other loaders, the record is added before the event is raised, so
			// handlers already see it in notes.
			notes.Add(userInfo);
			FireUserList(userInfo.GetLine5(), userInfo.GetLine4(), userInfo.GetLine6(), userInfo.GetLine1(), userInfo.GetLine3(), userInfo.GetLine2());
		}

		private async Task LoadPermissionListAsync(string ItemId)
		{
			OptionsState permissionInfo = new OptionsState();
			await ReadPermissionFieldsAsync(ItemId, permissionInfo);
			links.Add(permissionInfo);
			FirePermissionList(permissionInfo.GetTitle(), permissionInfo.GetSubtitle(), permissionInfo.IsEnabled(), permissionInfo.IsVisible(), permissionInfo.IsLocked(), permissionInfo.IsSelected(), permissionInfo.IsEditable(), permissionInfo.IsArchived(), permissionInfo.IsDeleted(), permissionInfo.IsPinned());
		}

		private async Task LoadItemsPageAsync(string FolderId)
		{
			SessionState itemInfo = new SessionState();
			// Same flow as LoadItemListAsync except the record is filled by ReadItemInfoAsync.
			await ReadItemInfoAsync(FolderId, itemInfo);
			items.Add(itemInfo);
			FireItemList(itemInfo.GetPhone(), itemInfo.GetEmail(), itemInfo.GetWebsite(), itemInfo.GetDescription(), itemInfo.GetComment(), itemInfo.GetLevel(), itemInfo.GetNotes(), itemInfo.GetLabel(), itemInfo.GetAddress(), itemInfo.GetFirstName(), itemInfo.GetStamp());
		}
		#endregion
	}
}
