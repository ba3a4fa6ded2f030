using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValteMex.Orion.Discovery.Contract.Interfaces;

namespace ValteMex.Orion.Discovery.Contract.Models
{
    /// <summary>An inclusive range of IPv4 addresses; enumerating it gives every address from the first to the last.</summary>
    public class IPAddressRange : IEnumerable<IPAddress>
    {
        public IPAddressRange(string rangeBegin, string rangeEnd) : this(IPAddress.Parse(rangeBegin), IPAddress.Parse(rangeEnd))
        {
        }

        public IPAddressRange(IPAddress rangeBegin, IPAddress rangeEnd)
        {
            if (rangeBegin == null)
                throw new ArgumentNullException("rangeBegin");
            if (rangeEnd == null)
                throw new ArgumentNullException("rangeEnd");
            if (rangeBegin.AddressFamily != AddressFamily.InterNetwork || rangeEnd.AddressFamily != AddressFamily.InterNetwork)
                throw new ArgumentException("Only IPv4 address ranges are supported");
            if (IpAddressRangeHelper.ToNumber(rangeBegin) > IpAddressRangeHelper.ToNumber(rangeEnd))
                throw new ArgumentException(string.Format("Range begin {0} is above range end {1}", rangeBegin, rangeEnd));
            RangeBegin = rangeBegin;
            RangeEnd = rangeEnd;
        }

        public IPAddress RangeBegin { get; private set; }
        public IPAddress RangeEnd { get; private set; }

        public IEnumerable<IPAddress> GetAllIP()
        {
            for (long n = IpAddressRangeHelper.ToNumber(RangeBegin), end = IpAddressRangeHelper.ToNumber(RangeEnd); n <= end; n++)
                yield return IpAddressRangeHelper.FromNumber(n);
        }

        public IEnumerator<IPAddress> GetEnumerator()
        {
            return GetAllIP().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return RangeBegin + " - " + RangeEnd;
        }
    }
}

namespace ValteMex.Orion.Discovery.Contract
{
    using ValteMex.Orion.Discovery.Contract.Models;

    /// <summary>Range providers over IPv4 addresses: creating, merging, testing and cutting ranges.</summary>
    public static class IpAddressRangeHelper
    {
        private sealed class AddressRangeProvider : IAddressRangeProvider
        {
            public IPAddress StartAddress { get; set; }
            public IPAddress EndAddress { get; set; }
            public int HopLeftCount { get; set; }
        }

        internal static long ToNumber(IPAddress address)
        {
            var bytes = address.GetAddressBytes();
            return ((long)bytes[0] << 24) | ((long)bytes[1] << 16) | ((long)bytes[2] << 8) | bytes[3];
        }

        internal static IPAddress FromNumber(long number)
        {
            return new IPAddress(new[] { (byte)(number >> 24), (byte)(number >> 16), (byte)(number >> 8), (byte)number });
        }

        public static IAddressRangeProvider CreateAddressRangeProvider(IPAddress startAddress, IPAddress endAddress, int hopLeftCount)
        {
            var range = new IPAddressRange(startAddress, endAddress);
            return new AddressRangeProvider { StartAddress = range.RangeBegin, EndAddress = range.RangeEnd, HopLeftCount = hopLeftCount };
        }

        /// <summary>
        /// Joins overlapping and adjacent ranges; a joined range keeps the largest hop count of its parts. The result
        /// is ordered by start address.
        /// </summary>
        public static IEnumerable<IAddressRangeProvider> MergeRangeProviders(IEnumerable<IAddressRangeProvider> ranges)
        {
            var merged = new List<AddressRangeProvider>();
            foreach (var range in ranges.OrderBy(r => ToNumber(r.StartAddress)))
            {
                var last = merged.LastOrDefault();
                if (last != null && ToNumber(range.StartAddress) <= ToNumber(last.EndAddress) + 1)
                {
                    if (ToNumber(range.EndAddress) > ToNumber(last.EndAddress))
                        last.EndAddress = range.EndAddress;
                    last.HopLeftCount = Math.Max(last.HopLeftCount, range.HopLeftCount);
                }
                else
                {
                    merged.Add(new AddressRangeProvider { StartAddress = range.StartAddress, EndAddress = range.EndAddress, HopLeftCount = range.HopLeftCount });
                }
            }
            return merged.Cast<IAddressRangeProvider>().ToList();
        }

        public static bool IsAddressInsideAnyRange(IEnumerable<IAddressRangeProvider> ranges, IPAddress address)
        {
            long n = ToNumber(address);
            return ranges.Any(r => ToNumber(r.StartAddress) <= n && n <= ToNumber(r.EndAddress));
        }

        /// <summary>
        /// True when newRange lies wholly inside the existing ranges; otherwise rest holds the pieces of newRange that
        /// no existing range covers (the whole range when nothing overlaps).
        /// </summary>
        public static bool IsOverlapping(IEnumerable<IAddressRangeProvider> ranges, IAddressRangeProvider newRange, out List<IAddressRangeProvider> rest)
        {
            rest = new List<IAddressRangeProvider>();
            long start = ToNumber(newRange.StartAddress), end = ToNumber(newRange.EndAddress);
            foreach (var range in MergeRangeProviders(ranges))
            {
                long rs = ToNumber(range.StartAddress), re = ToNumber(range.EndAddress);
                if (re < start || rs > end)
                    continue;
                if (rs > start)
                    rest.Add(new AddressRangeProvider { StartAddress = FromNumber(start), EndAddress = FromNumber(rs - 1), HopLeftCount = newRange.HopLeftCount });
                start = re + 1;
                if (start > end)
                    break;
            }
            if (start <= end)
                rest.Add(new AddressRangeProvider { StartAddress = FromNumber(start), EndAddress = FromNumber(end), HopLeftCount = newRange.HopLeftCount });
            return rest.Count == 0;
        }
    }
}
