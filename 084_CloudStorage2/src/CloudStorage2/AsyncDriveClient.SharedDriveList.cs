/*
 * Walks the /json/drives array, filling one Badge2 per element, queuing it in pendingFields and
 * raising FireSharedDriveList with its values.
 */
using System;
namespace CloudStorage2 {
	internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
		/// <summary>
		/// Internal method used to fill pendingFields with the shared drives of the /json/drives response.
		/// </summary>
		private async System.Threading.Tasks.Task SharedDriveList() {
			TextBuilder3 path = new TextBuilder3();

			path.Set("/json/drives");
			ReadTextAsync(path.Value());
			var count = GetLocalPath();
			for (int i = 0; i < count; i++) {
				Badge2 drive = new Badge2();
				// The path is reset on each pass so indices don't pile up, and i=0 gives
				// "/json/drives/[1]".
				path.Set("/json/drives");
				path.Append("/[");
				path.AppendInt(i + 1);
				path.AppendChar(']');
				await ModifyPermissionAsync(path.Value(), drive);
				pendingFields.Add(drive);
				FireSharedDriveList(drive.Description(), drive.Tag(), drive.Title(), drive.IsEnabled(), drive.Count(), drive.Level());
				drive = null;
			}
		}
	}
}
