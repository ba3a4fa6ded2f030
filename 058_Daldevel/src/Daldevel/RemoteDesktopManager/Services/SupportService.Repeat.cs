/*
 * Implements ISupportService by forwarding the three support checks to SupportManager; ServiceName
 * is the class name through nameof.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
	class SupportService : ISupportService
	{
		#region ISupportService implementations

		public bool IsAddSupport(IConnectionTypeDescriptor descriptor)
		{
			return SupportManager.IsAddSupport(descriptor);
		}

		/// <summary>
		/// The sub-type string goes to SupportManager as given.
		/// </summary>
		public bool IsSubTypeSupported(string subType)
		{
			return SupportManager.IsSubTypeSupported(subType);
		}

		public bool IsSupported(IConnectionTypeDescriptor descriptor)
		{
			return SupportManager.IsSupported(descriptor);
		}

		public string ServiceName => nameof(SupportService);
		#endregion
	}
}
