namespace dradaria.agent.module.GenericWMIModule
{
	/// <summary>
	/// Encapsulates the username and the password from the node credential.
	/// </summary>
	public class AgentCredentialData
	{
		#region private memebers
		private string m_userName;
		private string m_password;
		#endregion
		#region Easy to read properties
		/// <summary>
		/// Se User User Name
		/// </summary>
		public string UserName
		{
			// Plain get and set with no checks, so null or empty values pass through as they are.
			get
			{
				return m_userName;
			}
			set
			{
				m_userName = value;
			}
		}
		/// <summary>
		/// Se User Password 
		/// </summary>
		public string Password
		{
			// Returns whatever was stored last, or null when nothing was set.
			get
			{
				return m_password;
			}
			set
			{
				m_password = value;
			}
		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public AgentCredentialData()
		{

		}
	}
}
