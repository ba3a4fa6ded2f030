using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results
{
    /// <summary>
    /// A class that represents node response time poller result.
    /// </summary>
	[DataContract(Name = "NodeResponseTimeResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable]
    public class NodeResponseTimeResult 
    {
        /// <summary>
        /// Gets or sets response time in milliseconds.
        /// </summary>
		[DataMember]
		public int ResponseTimeMilliseconds { get; set; }

        /// <summary>
        /// To String
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			// Only the millisecond value is shown, so a result of 0 prints as
			// "ResponseTimeMilliseconds: 0".
			return string.Format("ResponseTimeMilliseconds: {0}", this.ResponseTimeMilliseconds);
		}
	}
}
