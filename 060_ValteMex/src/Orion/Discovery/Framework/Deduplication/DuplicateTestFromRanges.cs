/*
 * Early duplicate detector that reports an IPv4 endpoint as a duplicate when it is a loopback
 * address or lies inside any address range given at construction. Endpoints with no address or a
 * non-IPv4 address are never reported as duplicates. The ranges are copied into a list once and
 * logged at debug level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValteMex.Logging;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Interfaces;

namespace ValteMex.Orion.Discovery.Framework.Deduplication
{
	public class DuplicateTestFromRanges : IEarlyDuplicateDetector
	{
		public static Log log = new Log();

		#region Implementation of IEarlyDuplicateDetector

		/// <summary>
		/// Simple address check. If address is in address range, it 
		/// is duplicate.
		/// </summary>
		public bool IsDuplicate(DiscoveredEndpoint endpoint)
		{
			if (endpoint.IPAddress != null && endpoint.IPAddress.AddressFamily == AddressFamily.InterNetwork)
			{
				if (IPAddress.IsLoopback(endpoint.IPAddress))
				{
					return true;
				}

				return IpAddressRangeHelper.IsAddressInsideAnyRange(this.Ranges, endpoint.IPAddress);
			}

			return false;
		}

		#endregion

		public IEnumerable<IAddressRangeProvider> Ranges { get; private set; }

		public DuplicateTestFromRanges(IEnumerable<IAddressRangeProvider> ranges)
		{
			if (ranges == null)
			{
				throw new ArgumentNullException("ranges");
			}

			// The copy means later changes to the caller's collection do not affect detection,
			// while the debug logging below enumerates the original argument again.
			this.Ranges = new List<IAddressRangeProvider>(ranges);
			if (log.IsDebugEnabled)
			{
				log.DebugFormat("Duplicate detector for ranges created with {0} ranges.", ranges.Count());
				foreach (var range in ranges)
				{
					log.DebugFormat("Range from {0} to {1}.", range.StartAddress, range.EndAddress);
				}
			}
		}
	}
}
