namespace CloudStorage2 {
	/// <summary>
	/// The type of ExpectSession's Handler field. No file sets or reads that field, so nothing
	/// shows a member of it; the class is declared without members.
	/// </summary>
	internal class SessionHandler {
	}
}
