/*
 * Forwards the NtlmClient base's log calls to an HttpSession, adding a "[Kerberos]" prefix and the
 * source "Kerberos". Messages are dropped while no session is attached, either from the start or
 * after ClearLogger.
 */
namespace CloudStorage2
{
	internal sealed class KerberosTraceListener : NtlmClient
	{
		private HttpSession session = null;

		public KerberosTraceListener(object first, object second, HttpSession session) : base(first, second)
		{
			this.session = session;
		}

		public override void ForwardLog(int level, string message, string source)
		{
			if (this.session != null)
			{
				// The caller's source argument is ignored and always replaced with "Kerberos".
				this.session.WriteLog(level, "[Kerberos] " + message, "Kerberos");
			}
		}

		public override void ForwardDirectionLog(int direction, string description)
		{
			if (this.session != null)
			{
				// Direction messages are always written at level 3.
				this.session.WriteLog(3, "[Kerberos] Direction: " + direction.ToString() + ", Description: " + description, "Kerberos");
			}
		}

		public void ClearLogger()
		{
			this.session = null;
		}
	}
}
