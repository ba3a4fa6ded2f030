/*
 * Carries one poll's outcome: the root of the polled model tree and when polling finished, with
 * the known types letting the data contract serializer handle the concrete model types behind
 * Root.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Wireless.Pollers.Models
{
	[Serializable]
	[DataContract(Name = "WirelessPackagePollerResult", Namespace = "http://schemas.valtemex.com/2008/Wireless")]
	[KnownType(typeof(WLController))]
	[KnownType(typeof(WLAccessPoint))]
	[KnownType(typeof(WLClient))]
	[KnownType(typeof(WLInterface))]
	[KnownType(typeof(WLRogue))]
    [KnownType(typeof(string[]))]
	public class WirelessPackagePollerResult : PollerResultBase
	{
		[DataMember]
		public WLModelBase Root;

	    private DateTime? pollingFinished;
		[DataMember]
		public DateTime? PollingFinished
        {
            get { return pollingFinished; }
            set { pollingFinished = value; }
        }


		public bool Empty
		{
			// A result with no tree counts as empty, whatever PollingFinished holds.
			get { return Root == null; }
		}

		public WirelessPackagePollerResult()
		{
			Root = null;
		}
	}
}
