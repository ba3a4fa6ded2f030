/*
 * Uploads file content or metadata to the Drive v3 files endpoint, and also sets a file's trashed
 * flag and turns error responses into exceptions. UploadFileAsync saves the request settings,
 * prepares the request, and then takes one of two paths. With zero-length data it sends only the
 * staged JSON body. Otherwise it starts a session unless it is resuming, then sends the data in
 * fragments or as a single body to resumeUrl. The fragment path keeps StartByte and useBaseUrl up
 * to date between calls, and UploadFragment sends each request.
 */
using System;
using System.IO.Compression;
using System.Net.Sockets;
using System.Text;

namespace CloudStorage2 {
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents 	{
		public async System.Threading.Tasks.Task UploadFileAsync(string drive, string path, Document Input, bool isRoot) {
			// Resuming from StartByte above zero skips UploadChunkAsync, so the fragments can only
			// go to an existing resumeUrl.
			if (isTransferring && StartByte > 0 && resumeUrl.Length() == 0) throw new CodecException(609, "ResumeURL must be set before attempting to resume an upload.");
			ValidateReadableFile();
			TextBuilder3 RangesToUploadfor;
			RangesToUploadfor = new TextBuilder3();
			bool createsessionUri;
			createsessionUri = false;
			long startOfKnownData;
			startOfKnownData = GetContentLength(uploadData);
			// When there is data and HasEncryption() holds, the data is first written to a temp
			// file, and the length is then taken from that file. createsessionUri records that the
			// file must be deleted in the finally block.
			if ((startOfKnownData > 0 || UploadStream != null) && HasEncryption())
			{
				ReadTempFileName(RangesToUploadfor);
				await TransferDataAsync( RangesToUploadfor.GetText(), true, uploadData, UploadStream);
				createsessionUri = true;
				startOfKnownData =  GetFileLength(RangesToUploadfor.GetText());
			}
			TextBuilder3 correctedFileName;
			correctedFileName = new TextBuilder3();
			TextBuilder3 parentId;
			parentId = new TextBuilder3();
			int savedFollowRedirects;
			// The content type, extra headers and follow-redirects setting are saved here because
			// the upload changes them, and the finally block puts them back.
			savedFollowRedirects = GetFollowRedirects();
			try {
				correctedFileName.Append( GetRequestContentType());
				parentId.Append( GetExtraHeaders());
				ClearTraceBuffers();
				LogTransfers = true;
				if (isRoot) await this.PrepareUploadAsync( Input.Header(), (startOfKnownData > 0 ? Input.Body() : ""), Input, true);
				else await this.PrepareUploadAsync(drive, path, Input, false);
				TextBuilder3 blah;
				// A length of zero means no content. With isRoot the body goes with action 7 to
				// files/{id}, or to files/{id}/revisions/{rev} when revisionId is set. Without
				// isRoot it goes with action 2 to the files collection.
				if (startOfKnownData == 0) {
					blah = new TextBuilder3();
					blah.Append("/drive/v3/files");
					if (isRoot) {
						blah.AppendChar('/');
						blah.AppendEncoded(Input.Keywords());
						if (revisionId.Length() > 0) {
							blah.AppendRaw("/revisions/");
							blah.AppendEncoded(revisionId.GetText());
						}
					}
					else BeginProgressOnce(0);
					AddCustomHeader("supportsAllDrives", "true");
					await SendFileAsync(blah.GetText(), isRoot? 7 : 2, Staging.GetOutput());
				}
				else {
					if (!isTransferring || StartByte <= 0) await UploadChunkAsync(startOfKnownData, path, isRoot ? Input.Keywords() : "");
					SetRequestContentType(path);
					if (isTransferring) {
						// Redirects stay off while fragments are sent, and the finally block
						// restores the saved value.
						SetFollowRedirects(0);
						await SendFragmentsAsync(startOfKnownData, uploadData, RangesToUploadfor.GetText());
					}
					else await UploadWholeFileAsync(startOfKnownData, RangesToUploadfor.GetText());
				}
			} finally {
				if (createsessionUri) DeleteFileQuietly( RangesToUploadfor.GetText());
				SetRequestContentType( correctedFileName.GetText());
				SetExtraHeaders ( parentId.GetText());
				SetFollowRedirects( savedFollowRedirects);
				LogTransfers = false;
				ResetResponseState();
			}
		}//UploadFileAsync()

		/// <summary>
		/// Always throws. Credential messages give code 603. Any other message, or a response that
		/// cannot be parsed, gives 600 with a fixed text.
		/// </summary>
		protected internal override async System.Threading.Tasks.Task HandleError(TextBuilder3 response) {
			TextBuilder3 op;
			op = new TextBuilder3();
			RemoveExpiredCookies();
			try{
			Current.SetInput(response.GetText());
			await Current.ParseAsync();
			Current.SetXPath("/json/error/message");
			op.Append(Current.GetXText());
			} catch (Exception eb) {
			op.Append("Unable to parse the response error from the received data.");
			}
			if(op.Contains("Invalid Credentials") || op.Contains("Login Required")) {
				throw new CodecException(603, op.GetText());
			} else {
				throw new CodecException(600, op.GetText());
			}
		}//HandleError()

		public async System.Threading.Tasks.Task SetTrashedAsync(string fid, bool trashed) {
			TextBuilder3 u;
			u = new TextBuilder3();
			u.Append("/drive/v3/files");
			u.AppendChar('/');
			u.AppendEncoded(fid);
			AddCustomHeader("supportsAllDrives", "true");
			AddCustomHeader("fields", "id,trashed");
			GetStartByte();
			await Staging.StartObjectAsync();
			await WriteBoolAsync("trashed", trashed);
			await Staging.EndObjectAsync();
			await SendFileAsync(u.GetText(), 7, Staging.GetOutput());
		}//SetTrashedAsync()

		public async System.Threading.Tasks.Task UploadWholeFileAsync(long offset, string filePath) {
			// For offset 1000 this passes 0, 999 and a total of 1000, which covers the whole body.
			WriteContentRangeHeader(offset, 0, offset - 1, offset);
			bool exists = await CheckSourceAsync(filePath);
			// An existing source with empty uploadData returns without sending anything.
			if (exists && uploadData.Length() == 0) return;
			try {
				BeginProgressOnce(offset);
				useBaseUrl = true;
				if (exists) await UploadFragment(resumeUrl.GetText(), 5, uploadData.GetBytes(), uploadData.Length(), true);
				else await SendFileAsync(resumeUrl.GetText(), 5, "");
			} finally {
				EndProgress();
			}
		}//UploadWholeFileAsync()

		protected internal override async System.Threading.Tasks.Task OnFragmentCompleteAsync(ByteBuffer4 chunk, long nextOffset) {//remember that we subtract 1 from the last part of the range
			useBaseUrl = true;
			// With StartByte 0 and a 4096-byte chunk, the range is 0 to 4095.
			WriteContentRangeHeader( chunk.Length(), StartByte, (StartByte+chunk.Length()-1), nextOffset);
			try{
				await UploadFragment(resumeUrl.GetText(), 5, chunk.GetBytes(), chunk.Length(), true);
				// StartByte advances only after the fragment succeeds, so a failed fragment is
				// sent again from the same offset.
				StartByte = nextOffset;
			} catch (CodecException e) {
				useBaseUrl = false;
				// The error is rethrown only when CheckUploadRange() returns a positive value.
				// Otherwise it is swallowed and StartByte stays where it was.
				if(CheckUploadRange() > 0){
					throw;
				}
			}
		}//OnFragmentCompleteAsync()
		protected internal override async System.Threading.Tasks.Task UploadFragment (string url, int action, byte[] data, int numBytes, bool last) {
			// A negative count means the whole array is sent.
			if(numBytes < 0) numBytes = data.Length;
			if(oauth.GetStatusKind() && authorization.Length() == 0){
				if(oauth.GetPostData()) {
					await oauth.ObtainTokenAsync2(false);
				}
				SetPendingValue(oauth.GrantType());
			}
			TextBuilder3 block;
			block = new TextBuilder3();
			try {
			BuildRequestUrl(url, block);
				ClearValue(block.GetText());
				SetBodySegment(data, 0, numBytes);
				await ExecuteRequestAsync(action, last);
			} finally {
				// Trace buffers are cleared after each request unless LogTransfers is set.
				// UploadFileAsync sets it, so the traces from every fragment build up during one
				// upload.
				if(!LogTransfers) ClearTraceBuffers();
				LogTransfer();
				ResetResponseState();
			}
		}//UploadFragment()
	}//AsyncDriveClient
}//CloudStorage2
