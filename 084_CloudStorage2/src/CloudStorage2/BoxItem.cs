namespace CloudStorage2
{
	/// <summary>A Box file or folder as BoxApiClient reads it from a response and lists it.</summary>
	internal sealed class BoxItem
	{
		private string id = "", name = "", description = "", createdTime = "", modifiedTime = "", versionId = "", etag = "", hash = "", sharedLink = "";
		private string parentId = "", clientCreatedTime = "", clientModifiedTime = "", expirationTime = "", purgeTime = "", downloadUrl = "", linkExpiration = "", tags = "";
		private string createdBy = "", modifiedBy = "", owner = "", trashedTime = "";
		private int type = 0, syncState = 0, linkAccess = 0;
		private long size = 0;
		private bool trashed = false, canDownload = false, passwordEnabled = false;

		public void i(string value) { id = value ?? ""; }
		public string n() { return id; }
		public void E(string value) { name = value ?? ""; }
		public string ff() { return name; }
		public void a(string value) { description = value ?? ""; }
		public string P() { return description; }
		public void ya(int value) { type = value; }
		public int fq() { return type; }
		public void Q(string value) { createdTime = value ?? ""; }
		public string W() { return createdTime; }
		public void X(string value) { modifiedTime = value ?? ""; }
		public string fE() { return modifiedTime; }
		public void yh(long value) { size = value; }
		public long fj() { return size; }
		public void yJ(string value) { versionId = value ?? ""; }
		public string fk() { return versionId; }
		public void J(string value) { etag = value ?? ""; }
		public string R() { return etag; }
		public void P(string value) { hash = value ?? ""; }
		public string M() { return hash; }
		public void yg(bool value) { trashed = value; }
		public bool fL() { return trashed; }
		public void D(string value) { sharedLink = value ?? ""; }
		public string fW() { return sharedLink; }
		public void K(string value) { parentId = value ?? ""; }
		public string fa() { return parentId; }
		public void v(string value) { clientCreatedTime = value ?? ""; }
		public string f() { return clientCreatedTime; }
		public void y(string value) { clientModifiedTime = value ?? ""; }
		public string t() { return clientModifiedTime; }
		public void C(string value) { expirationTime = value ?? ""; }
		public string S() { return expirationTime; }
		public void t(string value) { purgeTime = value ?? ""; }
		public string fY() { return purgeTime; }
		public void u(bool value) { canDownload = value; }
		public bool fP() { return canDownload; }
		public void yv(string value) { downloadUrl = value ?? ""; }
		public string fV() { return downloadUrl; }
		public void yy(string value) { linkExpiration = value ?? ""; }
		public string fB() { return linkExpiration; }
		public void yM(string value) { tags = value ?? ""; }
		public string fc() { return tags; }
		public void yO(int value) { syncState = value; }
		public int fI() { return syncState; }
		public void M(string value) { createdBy = value ?? ""; }
		public void l(string value) { modifiedBy = value ?? ""; }
		public void W(string value) { owner = value ?? ""; }
		public void S(int value) { linkAccess = value; }
		public void yN(bool value) { passwordEnabled = value; }
		public void yQ(string value) { trashedTime = value ?? ""; }

		public void yC(BoxItem other)
		{
			id = other.id; name = other.name; description = other.description; createdTime = other.createdTime;
			modifiedTime = other.modifiedTime; versionId = other.versionId; etag = other.etag; hash = other.hash;
			sharedLink = other.sharedLink; parentId = other.parentId; clientCreatedTime = other.clientCreatedTime;
			clientModifiedTime = other.clientModifiedTime; expirationTime = other.expirationTime; purgeTime = other.purgeTime;
			downloadUrl = other.downloadUrl; linkExpiration = other.linkExpiration; tags = other.tags; createdBy = other.createdBy;
			modifiedBy = other.modifiedBy; owner = other.owner; trashedTime = other.trashedTime; type = other.type;
			syncState = other.syncState; linkAccess = other.linkAccess; size = other.size; trashed = other.trashed;
			canDownload = other.canDownload; passwordEnabled = other.passwordEnabled;
		}
	}
}
