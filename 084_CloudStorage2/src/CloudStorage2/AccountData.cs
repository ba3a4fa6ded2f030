namespace CloudStorage2
{
	/// <summary>The Box user account that BoxApiClient reads from the users/me response.</summary>
	internal sealed class AccountData
	{
		private string address = "", createdTime = "", login = "", enterpriseId = "", id = "", modifiedTime = "", name = "", phone = "", tags = "";
		private int role = 0, status = 0;
		private long maxUploadSize = 0, spaceAmount = 0, spaceUsed = 0;

		public void SetAddress(string value) { address = value ?? ""; }
		public void SetCreatedTime(string value) { createdTime = value ?? ""; }
		public void SetLogin(string value) { login = value ?? ""; }
		public void SetEnterpriseId(string value) { enterpriseId = value ?? ""; }
		public void SetId(string value) { id = value ?? ""; }
		public void SetMaxUploadSize(long value) { maxUploadSize = value; }
		public long GetMaxUploadSize() { return maxUploadSize; }
		public void SetModifiedTime(string value) { modifiedTime = value ?? ""; }
		public void SetName(string value) { name = value ?? ""; }
		public void SetPhone(string value) { phone = value ?? ""; }
		public void SetRole(int value) { role = value; }
		public void SetStatus(int value) { status = value; }
		public void SetTags(string value) { tags = value ?? ""; }
		public void SetSpaceAmount(long value) { spaceAmount = value; }
		public void SetSpaceUsed(long value) { spaceUsed = value; }

		public void Reset()
		{
			address = createdTime = login = enterpriseId = id = modifiedTime = name = phone = tags = "";
			role = status = 0;
			maxUploadSize = spaceAmount = spaceUsed = 0;
		}
	}
}
