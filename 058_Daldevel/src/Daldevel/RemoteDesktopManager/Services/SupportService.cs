/*
 * Answers whether connection types and sub-types are supported, or can be added. Each query goes
 * to SupportManager and its answer is returned unchanged; the class keeps no state.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
	/// <summary>
	/// Support of connection types.
	/// </summary>
	internal partial class SupportService : ISupportService, IService
	{
		public SupportService()
		{
		}

		public string ServiceName
		{
			get { return ReverseString("ecivreSttroppuS"); }
		}

		public bool IsAddSupport(IConnectionTypeDescriptor descriptor)
		{
			return SupportManager.IsAddSupport(descriptor);
		}

		public bool IsSubTypeSupported(string subType)
		{
			return SupportManager.IsSubTypeSupported(subType);
		}

		public bool IsSupported(IConnectionTypeDescriptor descriptor)
		{
			return SupportManager.IsSupported(descriptor);
		}
	}
}
