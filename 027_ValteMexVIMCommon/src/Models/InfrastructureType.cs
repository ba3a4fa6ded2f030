using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Discovery;

namespace ValteMex.VIM.Common.Models
{
	/// <summary>
	/// InfrastructureType uniquely identifies a Virtualized Infrastructure Object
	/// </summary>
	[DataContract(Namespace = "http://schemas.vendor.example/2008/Virtualization", Name = "InfrastructureType")]
	public enum InfrastructureType
	{
		/// <summary>
		/// Virtual Center Server
		/// </summary>
		[EnumMember]
		VirtualCenter,

		/// <summary>
		/// ESX Server
		/// </summary>
		[EnumMember]
		ESX,
		// ___ Add new VI types BEFORE this point ___

		/// <summary>
		/// Unknown
		/// </summary>
		[EnumMember]
		Unknown
	}
}
