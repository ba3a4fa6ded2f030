/*
 * Builds and sends Drive v3 requests that update a shared drive, grant or change permissions,
 * create a folder, and write file metadata fields. Each sending method checks its arguments,
 * builds a URL-encoded path with TextBuilder3, adds optional headers and calls GetStartByte. It
 * then writes named fields between a Staging.Nq and Staging.NA call and passes the path, an
 * integer key and Staging.y() to SendFileAsync. SetDrivePermission fills a Ballot and hands it to
 * AddSharedDrivePermission, which reads the Ballot's Votes value as its mode and resets it
 * afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using nsoftware.CloudStorage;
namespace CloudStorage2 {
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents{

		public async Task UpdateSharedDrive(string driveId, string newName = "", int SetRestrictions = 0, int UnsetRestrictions = 0)
		{
			ValidateValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			// When there is no new name and both masks are zero, the method returns without
			// sending anything.
			if (GetCharCount(newName) == 0 && SetRestrictions == 0 && UnsetRestrictions == 0)
				return;

			// Only bits 1, 2, 4 and 8 are allowed. For example, 5 | 15 is 15 and passes, while 18
			// | 15 is 31 and is rejected, as is any negative value.
			if ((SetRestrictions | 15) != 15)
				throw new CodecException(202, "Invalid flag present in SetRestrictions value.");
			if ((UnsetRestrictions | 15) != 15)
				throw new CodecException(202, "Invalid flag present in UnsetRestrictions value.");
			// A bit may not be both set and cleared. For example, Set 3 with Unset 2 gives 3 & 2 =
			// 2, which is rejected.
			if ((SetRestrictions & UnsetRestrictions) != 0)
				throw new CodecException(202, "No flag may be present in both SetRestrictions and UnsetRestrictions.");

			TextBuilder3 _path = new TextBuilder3();
			_path.SetTo("/drive/v3/drives");
			_path.AppendCharacter('/');
			_path.AddUrlEncoded(driveId);

			AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
			GetStartByte();

			await Staging.Nq();
			await WriteNamedValueAsync("name", newName, 2);
			if (SetRestrictions != 0 || UnsetRestrictions != 0)
			{
				await Staging.b("restrictions");
				await Staging.Nq();
				// A restriction is written only if either mask names it, and its value is true
				// only when SetRestrictions holds it. For example, Set 1 with Unset 4 writes
				// adminManagedRestrictions true and domainUsersOnly false, and omits the other
				// two.
				int combinedFlags = SetRestrictions | UnsetRestrictions;
				if (HasFlag(combinedFlags, 1))
					await WriteBoolAsync("adminManagedRestrictions", HasFlag(SetRestrictions, 1));
				if (HasFlag(combinedFlags, 2))
					await WriteBoolAsync("copyRequiresWriterPermission", HasFlag(SetRestrictions, 2));
				if (HasFlag(combinedFlags, 4))
					await WriteBoolAsync("domainUsersOnly", HasFlag(SetRestrictions, 4));
				if (HasFlag(combinedFlags, 8))
					await WriteBoolAsync("driveMembersOnly", HasFlag(SetRestrictions, 8));
				await Staging.NA();
			}

			await Staging.NA();
			await SendFileAsync(_path.AsString(), 7, Staging.y());
		}

		public async Task SetDrivePermission(string driveId, string permissionId, int role)
		{
			ValidateValue(driveId, "Must specify a shared drive Id when calling this method.", true);
			ValidateValue(permissionId, "Must specify a permission Id when calling this method.", true);
			// Roles 0, 1, 2, 4 and 5 pass. Role 3, negatives and values above 5 are rejected.
			if (role < 0 || role > 5 || role == 3)
				throw new CodecException(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
			Ballot fileSPI = new Ballot();
			fileSPI.Region(permissionId);
			fileSPI.Quota(role);
			// Mode 2 makes AddSharedDrivePermission append permissionId to the path, write only
			// the role, and send with key 7.
			fileSPI.Votes(2);
			await AddSharedDrivePermission(driveId, fileSPI);
		}

		public async Task<string> CreateFolder(string name, string parentId = "")
		{
			RequireValue(name, "Must specify a file name to use as the new resource name when calling this method.");
			// The first element of ete supplies the options when present; otherwise the options
			// are null.
			Document options = ete.Count > 0 ? ((Document) ete[0]) : (Document) null;
			await UploadFileAsync(name, parentId, options, false);
			// After reading "/json/id" from the response, the GetEncryptionKey value is stored on
			// options and returned.
			ReadTextAsync("/json/id");
			if (options != null)
				options.Keywords(GetEncryptionKey());
			return GetEncryptionKey();
		}

		public async Task AddSharedDrivePermission(string driveId, Ballot fileSPI) {
		  // Mode 0 returns with no request. Mode 1 writes role, type and grantee fields. Mode 2
		  // appends the permission id and writes the role. Any higher mode appends the id but
		  // writes no fields.
		  int role = fileSPI.Votes();
		  if (role == 0)
			return;

		  TextBuilder3 _path = new TextBuilder3();
		  _path.SetTo("/drive/v3/files");
		  _path.AppendCharacter('/');
		  _path.AddUrlEncoded(driveId);
		  _path.Add("/permissions");
		  if (role >= 2)
		  {
			_path.AppendCharacter('/');
			_path.AddUrlEncoded(fileSPI.Region());
		  }

		  AddCustomHeader("supportsAllDrives", "true");
		  AddHeaderIf(useDomainAdminAccess, "useDomainAdminAccess", "true");
		  GetStartByte();

		  TextBuilder3 _query = null;
		  if (role == 1 || role == 2)
		  {
			AddHeaderIf(transferOwnership, "transferOwnership", "true");
			_query = new TextBuilder3();

			await Staging.Nq();
			AppendRoleName(fileSPI.Quota(), _query);
			await WriteValueAsync("role", _query.AsString());
			if (role == 1)
			{
			  AppendGranteeType(fileSPI.Threshold(), _query);
			  await WriteValueAsync("type", _query.AsString());
			  // A Threshold of 1 or less writes emailAddress. A Threshold of 2 writes domain and
			  // allowFileDiscovery, and higher values write only allowFileDiscovery.
			  if (fileSPI.Threshold() <= 1)
				await WriteValueAsync("emailAddress", fileSPI.Voter());
			  else
			  {
				if (fileSPI.Threshold() == 2)
				  await WriteValueAsync("domain", fileSPI.Candidate());

				await WriteBoolAsync("allowFileDiscovery", fileSPI.IsSealed());
			  }
			}

			await Staging.NA();
			_query = null;
		  }

		  // The key is chosen by mode: 1 gives 2, 2 gives 7, and any other mode gives 6.
		  int _responseBodyKey = role == 1 ? 2 : (role == 2 ? 7 : 6);
		  await SendFileAsync(_path.AsString(), _responseBodyKey, Staging.y());

		  // Zeroing Votes makes a repeated call with the same Ballot return early until the mode
		  // is set again.
		  fileSPI.Votes(0);
		  if (role == 1)
		  {
			// The new permission's id is put in Region, so the same Ballot can later be used in
			// mode 2.
			ReadTextAsync("/json/id");
			fileSPI.Region(GetEncryptionKey());
		  }
		}

		/// <summary>
		/// Only writes the metadata fields; this method sends nothing itself.
		/// </summary>
		public async Task CreateFile(string name, string mimeType, Document options = null, bool parentsOnly = false)
		{
		  GetStartByte();
		  await Staging.Nq();
		  await WriteValueAsync("kind", "drive#file");
		  await WriteValueAsync("name", name);
		  await WriteNamedValueAsync("mimeType", mimeType, 2);
		  if (options != null)
		  {
			// copyRequiresWriterPermission is written unless Version() is 1.
			if (options.Version() != 1)
			  await WriteBoolAsync("copyRequiresWriterPermission", options.IsPublished());
			await WriteNamedValueAsync("description", options.Author(), 2);
			// When eud holds text, an empty string replaces the options value, and eud's own value
			// is written near the end.
			await WriteNamedValueAsync("modifiedTime", (eud.CharCount() > 0 ? "" : options.Footer()), 2);
			await WriteBoolAsync("starred", options.IsLocked());

			if (!parentsOnly)
			{
			  StringList sw = new StringList();
			  await WriteNamedValueAsync("createdTime", (euc.CharCount() > 0 ? "" : options.Title()), 2);
			  // Destination is split on commas into the parents array.
			  ReadHeaderValues(options.Destination(), ",", sw);
			  await WriteNodeArrayAsync("parents", sw, 2);
			  sw = null;
			}

			if (parentsOnly)
			  await WriteBoolAsync("trashed", options.IsArchived());
		  }

		  if (!parentsOnly)
			await WriteNamedValueAsync("createdTime", (euc.AsString()), 2);
		  await WriteNamedValueAsync("modifiedTime", (eud.AsString()), 2);

		  await Staging.NA();
		}
	}
}
