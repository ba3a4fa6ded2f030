namespace CloudStorage2
{
	/// <summary>The Box user account that BoxApiClient reads from the users/me response.</summary>
	internal sealed class AccountData
	{
		private string address = "", createdTime = "", login = "", enterpriseId = "", id = "", modifiedTime = "", name = "", phone = "", tags = "";
		private int role = 0, status = 0;
		private long maxUploadSize = 0, spaceAmount = 0, spaceUsed = 0;

		public void o(string value) { address = value ?? ""; }
		public void b(string value) { createdTime = value ?? ""; }
		public void R(string value) { login = value ?? ""; }
		public void E(string value) { enterpriseId = value ?? ""; }
		public void W(string value) { id = value ?? ""; }
		public void i(long value) { maxUploadSize = value; }
		public long R() { return maxUploadSize; }
		public void y(string value) { modifiedTime = value ?? ""; }
		public void C(string value) { name = value ?? ""; }
		public void M(string value) { phone = value ?? ""; }
		public void f(int value) { role = value; }
		public void n(int value) { status = value; }
		public void G(string value) { tags = value ?? ""; }
		public void t(long value) { spaceAmount = value; }
		public void Z(long value) { spaceUsed = value; }

		public void H()
		{
			address = createdTime = login = enterpriseId = id = modifiedTime = name = phone = tags = "";
			role = status = 0;
			maxUploadSize = spaceAmount = spaceUsed = 0;
		}
	}
}
