/*
 * Exposes domain and user-name handling as a service. Every member passes its arguments unchanged
 * to the static DomainManager and returns its result, so the class keeps no state and its calls
 * need no order. Its name comes from ReverseString applied to a fixed literal.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
	public partial class DomainService : IDomainService, IService
	{
		public DomainService()
		{
		}

		/// <summary>
		/// Computed again on each read; nothing is cached.
		/// </summary>
		public string ServiceName
		{
			get { return ReverseString("ecivreSnamoD"); }
		}

		public bool ContainsDomain(string username)
		{
			return DomainManager.ContainsDomain(username);
		}

		public string EnsureDomain(string userName, string domain)
		{
			return DomainManager.EnsureDomain(userName, domain);
		}

		public string GetDomain(string userName)
		{
			return DomainManager.GetDomain(userName);
		}

		public string GetUserFullName(string domain, string username)
		{
			return DomainManager.GetUserFullName(domain, username);
		}

		/// <summary>
		/// Both out values are whatever DomainManager assigns. The bool is the manager's result,
		/// returned as is.
		/// </summary>
		public bool SplitDomainAndUserName(string userName, out string splitUserName, out string splitDomain)
		{
			return DomainManager.SplitDomainAndUserName(userName, out splitUserName, out splitDomain);
		}

		public string TrimDomain(string userName)
		{
			return DomainManager.TrimDomain(userName);
		}
	}
}
