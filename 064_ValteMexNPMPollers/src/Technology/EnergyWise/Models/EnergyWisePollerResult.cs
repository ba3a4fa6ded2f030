/*
 * Serializable result of an EnergyWise poll: one device, plus entities, events and neighbors keyed
 * by long ids, with helpers telling whether a device was found and whether it is enabled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Technology.EnergyWise.Models;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.EnergyWise.Models
{
	[Serializable]
	[DataContract(Name = "EnergyWisePollerResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
	public class EnergyWisePollerResult : PollerResultBase
	{
#region Properties

		[DataMember]
		public DateTime? PollingFinished { get; set; }

		[DataMember]
		public bool RediscoveryPoll { get; set; }

		[DataMember]
		public EWDevice Device { get; set; }

		[DataMember]
		public Dictionary<long,EWEntity> Entities { get; set; }

		[DataMember]
		public Dictionary<long,EWEvent> Events { get; set; }

		[DataMember]
		public Dictionary<long,EWNeighbor> Neighbors { get; set; }

		public bool Empty
		{
			get
			{
				// A result without a device counts as empty, whatever the dictionaries hold.
				return Device == null;
			}
		}

		public bool Enable
		{
			// The short-circuit keeps Device from being dereferenced when it is null.
			get { return !Empty && Device.Enable; }
		}

#endregion
		public EnergyWisePollerResult()
		{
			Device				= null;
			RediscoveryPoll		= true; /* Poll all variables */
			// The dictionaries start empty so pollers can add entries without null checks.
			Entities			= new Dictionary<long, EWEntity>();
			Events				= new Dictionary<long, EWEvent>();
			Neighbors			= new Dictionary<long, EWNeighbor>();
		}
	}
}
