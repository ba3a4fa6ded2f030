namespace CloudStorage2 {
	/// <summary>
	/// The engine of the SharePoint component: the drive engine of OneDriveClient, listing the
	/// sites and a site's document libraries (its drives), with the events going to the
	/// component's document-library, site and resource events.
	/// </summary>
	internal sealed class CloudEngine : OneDriveClient {
		private IDocumentLibraryListEvents libraryEvents;
		private ObjectList sites = new ObjectList();

		public CloudEngine(object owner, object syncRoot) : base(owner, syncRoot) {
			if (owner is IDocumentLibraryListEvents) libraryEvents = (IDocumentLibraryListEvents)owner;
			SetOffset(2);
		}

		public override void ResetConnectionState() {
			base.ResetConnectionState();
			sites.Clear();
			SetOffset(2);
		}

		public string GetDocumentLibrary() { return ChildNodes(); }
		public void SetDocumentLibrary(string value) { SetSslServerCaCerts(value); }
		public string GetDocumentLibraryMarker() { return UpdateIdleMark(); }
		public void SetDocumentLibraryMarker(string value) { SetPartMarker(value); }
		public ObjectList GetDocumentLibraries() { return GetChildItems(); }
		public ObjectList GetSites() { return sites; }

		/// <summary>
		/// Lists the document libraries of the site (of the root site when no site id is set).
		/// </summary>
		public void ListDocumentLibraries() {
			ListDrives();
		}

		/// <summary>
		/// Reads the selected document library (or the site's default one).
		/// </summary>
		public void GetDocumentLibraryInfo() {
			GetDrive();
		}

		/// <summary>
		/// Lists the sites that a search for every site returns.
		/// </summary>
		public void ListSites() {
			SendRequestBody("/sites?search=*", 1, "");
			sites.Clear();
			TextBuffer path = new TextBuffer();
			((XmlNodeProvider)this).SetPath("/json/value");
			for (int count = ((XmlNodeProvider)this).GetCodePageMode(), index = 1; index <= count; index++) {
				path.SetFormatted("/json/value/[%d]", new object[] { index });
				string id = PathExistsWithSuffix(path.AsString(), "/id") ? GetTimeoutSeconds() : "";
				string name = PathExistsWithSuffix(path.AsString(), "/name") ? GetTimeoutSeconds() : "";
				string webUrl = PathExistsWithSuffix(path.AsString(), "/webUrl") ? GetTimeoutSeconds() : "";
				sites.Add(new CompareKey(id, name));
				if (libraryEvents != null) libraryEvents.FireSiteList(id, name, webUrl);
			}
		}

		/// <summary>
		/// The drive's name (which ReadDrive hands on as description), description and owner go to
		/// the document library event; its kind is dropped.
		/// </summary>
		protected internal override void RaiseDriveList(string id, string description, string name, int driveType, string ownerId, string ownerName) {
			if (libraryEvents != null) libraryEvents.FireDocumentLibraryList(id, description, name, ownerId, ownerName);
		}

		public override void FireFragmentComplete(int fragment, int fragmentCount, bool[] interrupt) {
			if (libraryEvents != null) libraryEvents.FireFragmentComplete(fragment, fragmentCount, interrupt);
		}

		/// <summary>
		/// The description is not passed on, because the component's resource event does not take
		/// it.
		/// </summary>
		public override void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool deleted) {
			if (libraryEvents != null) libraryEvents.FireResourceList(id, name, path, resourceType, createdTime, modifiedTime, size, eTag, deleted);
		}
	}
}
