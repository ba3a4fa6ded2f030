/*
 * Turns Dropbox JSON metadata into Track and Draft objects and uploads files, either in one
 * request or as an upload session. Each field is read the same way: ExistsPathAsync checks a
 * sub-path under the current JSON path, and the value is then taken from GetEncryptionKey, IsTrue
 * or GetEncryptionIV. LoadSharedLinksAsync walks the link array, fills one Draft per element
 * through ReadSharedLinkAsync and reports each one. UploadFileAsync swaps in its own request
 * settings and puts the earlier ones back in a finally block.
 */
using System;
using System.IO.Compression;

namespace CloudStorage2
{
	#region Dropbox Class

	internal partial class DropboxClient : XmlQueryRunner, IFileClient, IProgressEvents, ISslEvents
	{
		/// <summary>
		/// Reads the metadata object at path into entry. A deleted entry only gets its tag, name
		/// and lower-case path. Sharing and file fields are read only for entries that are not
		/// deleted.
		/// </summary>
		private async System.Threading.Tasks.Task ProcessEntryAsync(string path, Track entry)
		{
			TextBuilder3 text = new TextBuilder3();
			bool isFile = true;
			// With no .tag the entry counts as a file, so SampleRate stays 0; a "folder" tag gives
			// 1.
			if (await ExistsPathAsync(path, "/.tag"))
			{
				text.SetTo(GetEncryptionKey());
				entry.Flagged(text.EqualsNoCase("deleted"));
				isFile = !text.EqualsNoCase("folder");
			}
			entry.SampleRate((isFile ? 0 : 1));

			if (await ExistsPathAsync(path, "/name"))
			{
				entry.Composer(GetEncryptionKey());
			}

			if (await ExistsPathAsync(path, "/path_lower"))
			{
				entry.Lyrics(GetEncryptionKey());
			}

			if (!entry.Flagged())
			{
				if (await ExistsPathAsync(path, "/id"))
				{
					entry.Genre(GetEncryptionKey());
				}

				// 0 is the default access level, kept when sharing_info is missing or no flag is
				// true.
				entry.Number(0);

				if (await ExistsPathAsync(path, "/sharing_info"))
				{
					bool isFolder = (!isFile);
					// The checks run in order and the first true flag wins: traverse_only gives 2,
					// then no_access gives 3 (both only for folders), then read_only gives 1.
					if (isFolder && await ExistsPathAsync(path, "/sharing_info" + "/traverse_only") && IsTrue())
						entry.Number(2);
					else
					{
						bool isFolderForAccess = (!isFile);
						if (isFolderForAccess && await ExistsPathAsync(path, "/sharing_info" + "/no_access") && IsTrue())
							entry.Number(3);
						else
						{
							if (await ExistsPathAsync(path, "/sharing_info" + "/read_only") && IsTrue())
							{
								entry.Number(1);
							}
						}
					}

					bool isFolderForShared = (!isFile);
					// A shared_folder_id is read only for folders, but parent_shared_folder_id is
					// read for both kinds.
					if (isFolderForShared && await ExistsPathAsync(path, "/sharing_info" + "/shared_folder_id"))
					{
						entry.Notes(GetEncryptionKey());
					}
					if (await ExistsPathAsync(path, "/sharing_info" + "/parent_shared_folder_id"))
					{
						entry.Publisher(GetEncryptionKey());
					}
				}

				if (isFile)
				{
					if (await ExistsPathAsync(path, "/client_modified"))
					{
						entry.Name(BuildUrl(GetEncryptionKey(), "yyyy-MM-ddTHH:mm:ssZ", end.AsString()));
					}

					if (await ExistsPathAsync(path, "/export_info" + "/export_as"))
					{
						entry.Artist(GetEncryptionKey());
					}
					if (await ExistsPathAsync(path, "/content_hash"))
					{
						entry.Album(GetEncryptionKey());
					}

					if (await ExistsPathAsync(path, "/server_modified"))
					{
						entry.Comment(BuildUrl(GetEncryptionKey(), "yyyy-MM-ddTHH:mm:ssZ", end.AsString()));
					}

					if (await ExistsPathAsync(path, "/rev"))
					{
						// The "rev:" prefix is four characters, so Credits is set only when the
						// revision value is not empty; for "a1b2" it becomes "rev:a1b2".
						text.SetTo("rev:");
						text.Add(GetEncryptionKey());
						if (text.CharCount() > 4) entry.Credits(text.AsString());
					}

					if (await ExistsPathAsync(path, "/size"))
					{
						entry.DurationTicks(GetEncryptionIV());
					}
				}
			}
		}

	private async System.Threading.Tasks.Task LoadSharedLinksAsync()
		{
			TextBuilder3 linkPath = new TextBuilder3();

				ReadTextAsync("/json/links");
				int count = GetLocalPath();
				// JSON array indices here start at 1, so elements are read as "/json/links/[1]" up
				// to "[count]".
				for (int index = 1; index <= count; index++)
				{
					Draft link = new Draft();
					linkPath.SetFormatted("/json/links" + "/[%d]", index);
					await ReadSharedLinkAsync(linkPath.AsString(), link);
					extraItems.Add(link);
					FireSharedLinkList(link.Signature(), link.Body(), link.Summary(), link.Footer(), link.Priority(), link.Revision(), link.Title());
					link = null;
				}
		}

	private async System.Threading.Tasks.Task ReadSharedLinkAsync(string path, Draft link)
		{


			// A link without a .tag cannot be classified and fails with code 600. Priority is 0
			// for "file" and 1 for anything else.
			if (!(await ExistsPathAsync(path, "/.tag")))
				throw new CodecException(600, "Cannot parse shared link.");
			link.Priority((CompareOrdinal("file", GetEncryptionKey()) == 0 ? 0 : 1));

			if ((await ExistsPathAsync(path, "/link_permissions/can_revoke")))
			{
				link.Active(IsTrue());
			}

			if ((await ExistsPathAsync(path, "/expires")))
			{
				link.Title(GetEncryptionKey());
			}

			if ((await ExistsPathAsync(path, "/id")))
			{
				link.Summary(GetEncryptionKey());
			}

			if ((await ExistsPathAsync(path, "/name")))
			{
				link.Body(GetEncryptionKey());
			}

			if ((await ExistsPathAsync(path, "/path_lower")))
			{
				link.Footer(GetEncryptionKey());
			}

			if ((await ExistsPathAsync(path, "/url")))
			{
				link.Signature(GetEncryptionKey());
			}

			if ((await ExistsPathAsync(path, "/link_permissions/resolved_visibility" + "/.tag")))
			{
				link.Revision(ParseSharingPolicy(GetEncryptionKey()));
			}
		}

	/// <summary>
	/// For an id-based path, the segment before the first '/' is looked up and replaced with that
	/// entry's Lyrics value. For example "id:abc/sub/a.txt" becomes "/docs/sub/a.txt" when the
	/// lookup gives "/docs".
	/// </summary>
	private async System.Threading.Tasks.Task ResolveIdPathAsync(TextBuilder3 input)
		{
			if (IsIdPath(input.AsString()))
			{
				TextBuilder3 parentPath = new TextBuilder3();
				Track parent = new Track();
				parentPath.SetTo(input.AsString());
				parentPath.KeepRange(0, parentPath.IndexOfChar('/'));
				await GetMetadataAsync(parentPath.AsString(), parent);
				input.ReplaceAll(parentPath.AsString(), parent.Lyrics());
			}
		}

		protected internal async System.Threading.Tasks.Task UploadFileAsync(
			string name,
			string header)
		{
			long length;
			bool tempFileCreated = false;

			// Resuming at a nonzero StartByte needs the session id kept in redirectUri; otherwise
			// error 609 is thrown.
			if (isTransferring && StartByte > 0 && redirectUri.CharCount() == 0)
				throw new CodecException(609, "UploadSessionId must be set before attempting to resume an upload.");

			ValidateReadableFile();
			TextBuilder3 tempFile = new TextBuilder3();
			length = GetContentLength(fileContent);
			// When encryption applies, the content is first written to a temp file, and length is
			// measured again from that file, since the bytes that get sent are the temp file's.
			if ((length > 0 || UploadStream != null) && HasEncryption())
			{
				ReadTempFileName(tempFile);
				await TransferDataAsync(tempFile.AsString(), true, fileContent, UploadStream);
				tempFileCreated = true;
				length = GetFileLength(tempFile.AsString());
			}
			// Content type, extra headers and follow-redirects mode are saved here and put back in the finally block,
			// so the upload's own settings never outlive the call.
			TextBuilder3 savedMethod = new TextBuilder3(), savedReferrer = new TextBuilder3();
			int savedFollowRedirects = GetFollowRedirects();
			try
			{
				savedMethod.SetTo(GetRequestContentType());
				savedReferrer.SetTo(GetExtraHeaders());
				ClearTraceBuffers();
				SetRequestContentType("application/octet-stream");
				LogTransfers = true;

				TextBuilder3 arg = new TextBuilder3();

				// Session path: redirects are turned off, the fragments are sent, and then
				// upload_session/finish commits them with the arg header. The session id is
				// cleared afterwards so a later upload does not resume it.
				if (length > 0 && isTransferring)
				{
					SetFollowRedirects(0);
					await SendFragmentsAsync(length, fileContent, tempFile.AsString());
					await WriteCommitArgsAsync(name, header, length, arg);
					AddCustomHeader("arg", arg.AsString());
					await SendFileAsync("https://content.dropboxapi.com/2/files/upload_session/finish", 2, "");
					redirectUri.Reset();
					return;
				}

				// Empty content, or an upload outside a session, goes up in a single request.
				await WriteCommitArgsAsync(name, header, length, arg);
				AddCustomHeader("arg", arg.AsString());
				await UploadInOneRequestAsync(length, tempFile.AsString());
			}
			finally
			{
				// The temp file is deleted only if this call created it.
				if (tempFileCreated) DeleteFileQuietly(tempFile.AsString());
				SetRequestContentType(savedMethod.AsString());
				SetExtraHeaders(savedReferrer.AsString());
				SetFollowRedirects(savedFollowRedirects);
				LogTransfers = false;
				ResetResponseState();
			}
		}
	}
	#endregion
}
