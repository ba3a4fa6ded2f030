using System;
namespace ValteMex.Orion.Discovery.Framework
{
	public static class DiscoverySettings
	{
		public const int IdleTimeout = 60000;

		/// <summary>
		/// 3000 ms is 3 seconds.
		/// </summary>
		public const int DnsTimeoutInMs = 3000;

		public const int MaxHopCount = 100;

		/// <summary>
		/// After this timeout, thread will be canceled.
		/// </summary>
		public static readonly TimeSpan TimeoutForThreadCancelation = TimeSpan.FromSeconds(10);
	}
}
