/*
 * Sends one API request chosen by an integer operation code and reads the JSON reply into the
 * client's buffers, collections and counters. RefreshAsync may first fetch a token and set the
 * status. It then clears buffers, builds the URL, request body and HTTP method for the code,
 * dispatches the request and reads the fields that the code selects. Response state is reset
 * afterwards for every code except 8 and 9.
 */
using System;
using System.Runtime.ExceptionServices;

namespace CloudStorage2
{
	internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
	{
		/// <summary>
		/// Runs one request by its operation code (see RefreshAsync).
		/// </summary>
		private System.Threading.Tasks.Task ExecuteRequestAsync(int operation)
		{
			return RefreshAsync(operation);
		}

		private async System.Threading.Tasks.Task RefreshAsync(int index)
		{
			TextBuilder3 buffer = new TextBuilder3();
			TextBuilder3 pending = new TextBuilder3();
			// The token step runs only when GetStatusKind() is true and redirectUri is empty;
			// ObtainTokenAsync2 is awaited only if GetPostData() is also true.
			if (oauthClient.GetStatusKind() && redirectUri.CharCount() == 0)
			{
				if (oauthClient.GetPostData())
				{
					await oauthClient.ObtainTokenAsync2(false);
				}
				ContentBuffer.SetTo(oauthClient.GrantType());
				ContentBuffer.Strip();
				SetStatus(ContentBuffer.AsString());
			}
			// Buffers are cleared before the URL, body and method are built for the same code, and
			// the request is dispatched only after all three are set.
			ClearBuffers(index);
			BuildUrl(index, buffer);
			await BuildRequestBodyAsync(index);
			SetHttpMethod(index, pending);
			await DispatchRequestAsync(pending, buffer.AsString());
			// Codes with no case here, such as 3, 4 or 9, parse nothing from the response.
			switch (index)
			{
				case 1:
					await ResolveAsync("/json/id", resultBuffer);
					break;
				case 2:
					await ResolveAsync("/json/id", resultBuffer);
					break;
				case 5:
					// The entry reads for codes 5, 10, 29 to 31, 13, 19 and 23 clear their
					// collection first; the list reads do not.
					items.Clear();
					await ReadItemEntryAsync("/json/");
					break;
				case 6:
					await ReadItemListAsync("/json/");
					break;
				case 7:
					await ResolveAsync("/json/ChunkUri", fallbackId);
					// ChunkUri is always stored in fallbackId, and is also stored in currentPath
					// while isTransferring is set.
					if (isTransferring)
					{
						await ResolveAsync("/json/ChunkUri", currentPath);
					}
					break;
				case 8:
					await ResolveAsync("/json/value/[1]/id", resultBuffer);
					break;
				case 10:
				case 29:
				case 30:
				case 31:
					folders.Clear();
					await ReadLinkEntryAsync("/json/", false);
					await ResolveAsync("/json/Uri", shareBuffer);
					break;
				case 13:
					folders.Clear();
					await ReadLinkEntryAsync("/json/", true);
					break;
				case 14:
					await ReadLinkListAsync("/json/");
					break;
				case 15:
					await ReadItemListAsync("/json/");
					break;
				case 16:
					await ResolveAsync("/json/id", resultBuffer);
					break;
				case 19:
					notes.Clear();
					await ReadUserEntryAsync("/json/");
					break;
				case 20:
					await ReadUserListAsync("/json/");
					break;
				case 23:
					links.Clear();
					await ReadPermissionEntryAsync("/json/");
					break;
				case 24:
					await ReadPermissionListAsync("/json/");
					break;
				case 25:
					await ReadSearchResultsAsync();
					break;
				case 28:
					await ResolveAsync("/json/FileSizeBytes", ContentBuffer);
					bytesTransferred = ContentBuffer.ParseLong();
					break;
			}
			// Codes 8 and 9 skip this step, so their response state is still present after the
			// call returns.
			if (index != 9 && index != 8)
			{
				ResetResponseState();
			}
		}

		protected internal override async System.Threading.Tasks.Task UploadFragment(string path, int offset, byte[] data, int position, bool isComplete)
		{
		}

		protected internal override async System.Threading.Tasks.Task HandleError(TextBuilder3 buffer)
		{
		}
	}
}
