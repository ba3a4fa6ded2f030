/*
 * Sends metadata updates and file bytes to a drive service and turns error responses into
 * exceptions. UpdateItemAsync builds a JSON body from the item and the shared createdDateTime and
 * lastModifiedDateTime fields, then sends it under temporary extra headers. The two upload methods
 * set a content range and the skipEncoding, skipApiPrefix and normalizeQuery flags, then call
 * UploadFragment. UploadFragment builds the URL, attaches the body and runs the request.
 * HandleError builds a message from the response and always throws, with code 603 for
 * access-related text and 600 otherwise.
 */
using System;
using System.Threading.Tasks;

using nsoftware.CloudStorage;

namespace CloudStorage2
{
	internal partial class AsyncOneDriveClient : XmlQueryRunner, IDriveApi, IProgressEvents, ISslEvents
	{				
		/// <summary>
		/// Builds one JSON update for the item and sends it with the item's producer value as an
		/// If-Match header; the client's extra header text is always put back afterward, even
		/// when the send throws.
		/// </summary>
		internal async Task UpdateItemAsync(HashState Item) 
		{				
			TextBuilder3 requestBody = new TextBuilder3();
			TextBuilder3 headers = new TextBuilder3();
			TextBuilder3 nameBuffer = new TextBuilder3();
			// Saved copy of the current extra header text, restored in the finally block below.
			nameBuffer.SetTo(GetExtraHeaders());

			headers.SetTo(GetExtraHeaders());
			// Puts the If-Match line below on its own line, so "X-A: 1" becomes "X-A: 1\r\n"
			// before anything is appended.
			if(headers.CharCount() > 0 && !headers.HasSuffix("\r\n")) {
				headers.Add("\r\n");
			}
			
			// With an empty producer value no If-Match header is added, so the update is sent
			// without that condition.
			if(GetCharCount(Item.GetProducer()) > 0) {
				headers.AddFormatted("If-Match: %s\r\n", Item.GetProducer());
			}							
			
			AppendPath("", Item.GetCreatedDate(), Item.GetEmail(), requestBody);
			SetConflictBehavior();
			((XmlQueryRunner)this).GetStartByte();
			await Staging.Nq();

			await Staging.WritePropertyValueAsync("@microsoft.graph.conflictBehavior", conflictBehavior.AsString(), 2);
			await Staging.WritePropertyValueAsync("name", Item.GetLanguage(), 2);
			await WriteNamedValueAsync("description", Item.GetSubject(), 2);

			TextBuilder3 extraBuffer = new TextBuilder3();
			extraBuffer.SetTo(Item.GetCopyright());	
			
			// A non-empty value left in extraBuffer after this call wins: it is written as the
			// parent id, and the website path is then not used.
			await ResolveRootIdAsync(extraBuffer);

			if (extraBuffer.CharCount() > 0) {
				await Staging.b("parentReference");
				await Staging.Nq();
				await Staging.WritePropertyValueAsync("id", extraBuffer.AsString(), 2);
				await Staging.NA();
			}else if(GetCharCount(Item.GetWebsite()) > 0) {
				extraBuffer.SetTo("/drive/root:");
				extraBuffer.Add(Item.GetWebsite());

				await Staging.b("parentReference");
				await Staging.Nq();
				await Staging.WritePropertyValueAsync("path", extraBuffer.AsString(), 2);
				await Staging.NA();
			}	

			// The fileSystemInfo object is written when at least one of the two date fields is
			// non-empty.
			if(createdDateTime.CharCount() > 0 || lastModifiedDateTime.CharCount() > 0) {
				await Staging.b("fileSystemInfo");
				await Staging.Nq();

				await WriteNamedValueAsync("createdDateTime", createdDateTime.AsString(), 2);
				
				await WriteNamedValueAsync("lastModifiedDateTime", lastModifiedDateTime.AsString(), 2);

				await Staging.NA();
			}		
			
			await Staging.NA();

			try{

				SetExtraHeaders(headers.AsString());
				await SendFileAsync(requestBody.AsString(), 7, Staging.y());

			}finally{
				SetExtraHeaders(nameBuffer.AsString());
			}

			// After a successful send, the non-empty date fields are copied onto the item's title
			// and author.
			if(createdDateTime.CharCount() > 0)
				Item.SetTitle(createdDateTime.AsString());

			if(lastModifiedDateTime.CharCount() > 0)
				Item.SetAuthor(lastModifiedDateTime.AsString());
		}

		internal async Task UploadSmallFileAsync(long Offset, string Url)
		{
			// Offset is the total length here, so an Offset of 100 gives a range of 0 to 99 out of
			// 100.
			SetContentRange(0L, Offset - 1L, Offset);

			bool accepted = await CheckSourceAsync(Url);
			// When CheckSourceAsync accepts and the content is empty, nothing is sent and progress
			// is never started.
			if(accepted && fileContent.Size() == 0) return;

			try
			{					
				BeginProgressOnce(Offset);
				
				// With skipEncoding set, UploadFragment does not fetch a token and sends the
				// request without the access token.
				skipEncoding = skipApiPrefix = normalizeQuery = true;

				// Accepted sources upload the buffered bytes; otherwise SendFileAsync runs with an
				// empty body.
				if (accepted)	
					await UploadFragment(uploadSessionUrl.AsString(), 5, fileContent.ToBytes(), fileContent.Size(), true);
				else 
					await SendFileAsync(uploadSessionUrl.AsString(), 5, "");

			}finally{
				EndProgress();
			}		
		}

		internal async Task UploadRangeAsync(ByteBuffer4 Content, long TotalSize)
		{
			skipEncoding = skipApiPrefix = normalizeQuery = true;

			// For example, StartByte 0 with 320 bytes and TotalSize 1000 gives a range of 0 to 319
			// out of 1000.
			SetContentRange(StartByte, StartByte + Content.Size() - 1L, TotalSize);
			await UploadFragment(uploadSessionUrl.AsString(), 5, Content.ToBytes(), Content.Size(), true);

			StartByte = TotalSize;

			TextBuilder3 responseHeaders = new TextBuilder3();
			responseHeaders.SetTo(GetStatusLine());
			// The upload response is parsed only when the status line contains "202".
			if (responseHeaders.ContainsIgnoreCase("202"))
				ParseUploadResponse();
		}
		
		protected internal override async Task UploadFragment(string Method, int Length, byte[] Buffer, int ByteCount, Boolean Final)
		{
			// A negative ByteCount means that the whole buffer is sent.
			if (ByteCount < 0)
				ByteCount = Buffer.Length;

			// A token is obtained only when skipEncoding is off and no access token is set yet.
			if(oauthClient.GetStatusKind() && !skipEncoding && accessToken.CharCount() == 0)
			{
				if(oauthClient.GetPostData())
					await oauthClient.ObtainTokenAsync2(false);
				SetBaseAccessToken(oauthClient.GrantType());
			}

			TextBuilder3 requestHeaders = new TextBuilder3();
			TextBuilder3 pendingText = new TextBuilder3();

			try
			{
				// The token is held aside for this one request and put back in the finally block.
				if(skipEncoding){
					pendingText.SetTo(GetBaseAccessToken());
					SetBaseAccessToken("");
				}
				
				BuildRequestUrl(Method, requestHeaders);			
				SetUrl2(requestHeaders.AsString());
				SetBodySegment(Buffer, 0, ByteCount);

				await ExecuteRequestAsync(Length, Final);
			}
			finally
			{
				if(pendingText.CharCount() > 0)
					SetBaseAccessToken(pendingText.AsString());
		
				// Trace buffers are cleared unless LogTransfers is set. Logging and the response
				// reset still run when the request throws.
				if (!LogTransfers) 
					ClearTraceBuffers();
				LogTransfer();

				ResetResponseState();
			}
		}
		
		protected internal override async Task HandleError(TextBuilder3 Request)
		{
			TextBuilder3 errorText = new TextBuilder3();					
			RemoveExpiredCookies();

			try {
				Current.S(Request.AsString());
				await Current.Nu();
				errorText.SetTo("Server Error");
				// With an error code the message reads "Server Error [code]: message"; without one
				// it reads "Server Error: message".
				Boolean hasCode = await ((XmlQueryRunner)this).PatchAsync("/json/error/code");
				if(hasCode) 
					errorText.AddFormatted(" [%s]: ", ((XmlQueryRunner)this).GetEncryptionKey());
					
				else 
					errorText.Add(": ");

				Current.J("/json/error/message");
				errorText.Add(Current.Ni());
			}catch(Exception){
				// Any parse failure replaces the partly built text with this fixed message.
				errorText.SetTo("Unable to parse the response error from the received data.");
			}

			// A case-insensitive match on any of the three words selects code 603.
			if(errorText.ContainsIgnoreCase("accessDenied") || 
				errorText.ContainsIgnoreCase("unauthenticated") ||
				errorText.ContainsIgnoreCase("Unauthorized")) 
			{
				throw new CodecException(603, errorText.AsString());
			}

			throw new CodecException(600, errorText.AsString());		
		}
	}
}
