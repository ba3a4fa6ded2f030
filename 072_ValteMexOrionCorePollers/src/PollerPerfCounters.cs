/*
 * Publishes Windows performance counters for poll durations of node, CPU, memory and volume
 * pollers, split by SNMP and WMI. Every recorded poll updates two counter sets with identical
 * definitions. One set is a cross-process aggregate category. The other is a per-process category
 * whose instance is named after the process id. Construction builds and initializes both sets, and
 * the static Instance is created when the type is first used.
 */
using System;
using System.Diagnostics;
using ValteMex.Common.Diagnostics;
using ValteMex.Logging;

namespace ValteMex.Orion.Core.Pollers
{
	public sealed class PollerPerfCounters
	{
		/// <summary>
		/// Per-process category. Each process writes to its own instance within it.
		/// </summary>
		private const string PerfCounterCategoryPerInstance = "ValteMex: PollerCore Benchmarks";
		/// <summary>
		/// Aggregate category, whose single set of values is shared by all processes through
		/// PerformanceCountersMultiProcess.
		/// </summary>
		private const string PerfCounterCategoryAggregate = "ValteMex: PollerCore Benchmarks Aggregate";

		#region Counter Name Consts

		/// <summary>
		/// Each metric uses three counters: an AverageTimer32 sum of ticks, its AverageBase
		/// divisor, and a NumberOfItems64 running count of calls.
		/// </summary>
		private const string CounterAvgSnmpNodePollerDuration = "AvgSnmpNodePollerDuration";
		private const string CounterAvgSnmpNodePollerDurationBase = "AvgSnmpNodePollerDurationBase";
		private const string CounterAvgSnmpNodePollerIterator = "AvgSnmpNodePollerIterator";

		private const string CounterAvgWmiNodePollerDuration = "AvgWmiNodePollerDuration";
		private const string CounterAvgWmiNodePollerDurationBase = "AvgWmiNodePollerDurationBase";
		private const string CounterAvgWmiNodePollerIterator = "AvgWmiNodePollerIterator";

		private const string CounterAvgSnmpCpuPollerDuration = "AvgSnmpCpuPollerDuration";
		private const string CounterAvgSnmpCpuPollerDurationBase = "AvgSnmpCpuPollerDurationBase";
		private const string CounterAvgSnmpCpuPollerIterator = "AvgSnmpCpuPollerIterator";

		private const string CounterAvgWmiCpuPollerDuration = "AvgWmiCpuPollerDuration";
		private const string CounterAvgWmiCpuPollerDurationBase = "AvgWmiCpuPollerDurationBase";
		private const string CounterAvgWmiCpuPollerIterator = "AvgWmiCpuPollerIterator";

		private const string CounterAvgSnmpMemoryPollerDuration = "AvgSnmpMemoryPollerDuration";
		private const string CounterAvgSnmpMemoryPollerDurationBase = "AvgSnmpMemoryPollerDurationBase";
		private const string CounterAvgSnmpMemoryPollerIterator = "AvgSnmpMemoryPollerIterator";

		private const string CounterAvgWmiMemoryPollerDuration = "AvgWmiMemoryPollerDuration";
		private const string CounterAvgWmiMemoryPollerDurationBase = "AvgWmiMemoryPollerDurationBase";
		private const string CounterAvgWmiMemoryPollerIterator = "AvgWmiMemoryPollerIterator";

		private const string CounterAvgSnmpVolumePollerDuration = "AvgSnmpVolumePollerDuration";
		private const string CounterAvgSnmpVolumePollerDurationBase = "AvgSnmpVolumePollerDurationBase";
		private const string CounterAvgSnmpVolumePollerIterator = "AvgSnmpVolumePollerIterator";

		private const string CounterAvgWmiVolumePollerDuration = "AvgWmiVolumePollerDuration";
		private const string CounterAvgWmiVolumePollerDurationBase = "AvgWmiVolumePollerDurationBase";
		private const string CounterAvgWmiVolumePollerIterator = "AvgWmiVolumePollerIterator";

		#endregion

		/// <summary>
		/// Created once during type initialization. The constructor is public, so any extra
		/// instance sets up both counter sets again.
		/// </summary>
		private static PollerPerfCounters _instance = new PollerPerfCounters();
        private readonly Log log = new Log();

        /// <summary>
        /// The constructor sets up the counters, so no recording method can run before both sets
        /// exist.
        /// </summary>
        public PollerPerfCounters()
		{
			SetupCounters();
		}

		/// <summary>
		/// This returns a new collection on each call because the aggregate and per-process sets
		/// each receive their own. Both get the same definitions.
		/// </summary>
		private CounterCreationDataCollection CreateCounterCollection()
		{
			// Windows requires an AverageBase counter to come directly after the AverageTimer32 it
			// divides. Keep each Duration/DurationBase pair adjacent and in this order, or
			// category creation fails.
			return new CounterCreationDataCollection
			{
			   new CounterCreationData(CounterAvgSnmpNodePollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgSnmpNodePollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgSnmpNodePollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),

			   new CounterCreationData(CounterAvgWmiNodePollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgWmiNodePollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgWmiNodePollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),

			   new CounterCreationData(CounterAvgSnmpCpuPollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgSnmpCpuPollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgSnmpCpuPollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),

			   new CounterCreationData(CounterAvgWmiCpuPollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgWmiCpuPollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgWmiCpuPollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),
			
			   new CounterCreationData(CounterAvgSnmpMemoryPollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgSnmpMemoryPollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgSnmpMemoryPollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),
			
			   new CounterCreationData(CounterAvgWmiMemoryPollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgWmiMemoryPollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgWmiMemoryPollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),
			
			   new CounterCreationData(CounterAvgSnmpVolumePollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgSnmpVolumePollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgSnmpVolumePollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64),
			
			   new CounterCreationData(CounterAvgWmiVolumePollerDuration, string.Empty, PerformanceCounterType.AverageTimer32),
			   new CounterCreationData(CounterAvgWmiVolumePollerDurationBase, string.Empty, PerformanceCounterType.AverageBase),
			   new CounterCreationData(CounterAvgWmiVolumePollerIterator, string.Empty, PerformanceCounterType.NumberOfItems64)
			};
		}

		/// <summary>
		/// Cross-process counter set that every Increase method updates.
		/// </summary>
		private PerformanceCountersMultiProcess aggregate { get; set; }

		/// <summary>
		/// Per-process counter set that gets the same updates as the aggregate.
		/// </summary>
		private PerformanceCounters counters { get; set; }

		public static PollerPerfCounters Instance
		{
			get { return _instance; }
		}

		private void SetupCounters()
		{
			// One disabled flag is read once and applied to both sets, so they are always switched
			// on or off together.
			bool isDisabled = PerformanceCounters.IsDisabled("PollersCore", false);
			
			aggregate = new PerformanceCountersMultiProcess(PerfCounterCategoryAggregate, CreateCounterCollection()) { Disabled = isDisabled };
			// Both sets are initialized with the same one-second interval right after being
			// created.
			aggregate.Initialize(TimeSpan.FromSeconds(1));

			// The instance name embeds the current process id. For example, process 1234 gets
			// "PID:1234", which keeps concurrent processes apart in the per-process category.
			counters = new PerformanceCounters(PerfCounterCategoryPerInstance, CreateCounterCollection(), string.Format("PID:{0}", Process.GetCurrentProcess().Id)) { Disabled = isDisabled };
			counters.Initialize(TimeSpan.FromSeconds(1));
		}

		/// <summary>
		/// Adds elapsedTicks to the timer and 1 to the base in both sets, then bumps the call
		/// count. AverageTimer32 shows (tick delta / timer frequency) / base delta. Example: polls
		/// of 100 and 300 ticks give sum 400 and base 2, so the average is 200 ticks converted to
		/// seconds, with a call count of 2.
		/// </summary>
		public void IncreaseAvgSnmpNodePollerDuration(long elapsedTicks)
		{
			// Because AverageTimer32 divides by the high-resolution performance frequency,
			// elapsedTicks is read as Stopwatch-style ticks, not TimeSpan ticks.
			aggregate.IncrementBy(CounterAvgSnmpNodePollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgSnmpNodePollerDurationBase);

			counters.IncrementBy(CounterAvgSnmpNodePollerDuration, elapsedTicks);
			counters.Increment(CounterAvgSnmpNodePollerDurationBase);
			// The iterator increment happens in both sets, so the call count matches the base
			// counter's increments.
			aggregate.Increment(CounterAvgSnmpNodePollerIterator);
			counters.Increment(CounterAvgSnmpNodePollerIterator);
		}

		/// <summary>
		/// Same timer, base and count update as the SNMP node method, applied to the WMI node
		/// counters.
		/// </summary>
		public void IncreaseAvgWmiNodePollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgWmiNodePollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgWmiNodePollerDurationBase);

			counters.IncrementBy(CounterAvgWmiNodePollerDuration, elapsedTicks);
			counters.Increment(CounterAvgWmiNodePollerDurationBase);
			aggregate.Increment(CounterAvgWmiNodePollerIterator);
			counters.Increment(CounterAvgWmiNodePollerIterator);
		}

		/// <summary>
		/// Records one SNMP CPU poll. The order of the six updates does not change the final
		/// values.
		/// </summary>
		public void IncreaseAvgSnmpCpuPollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgSnmpCpuPollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgSnmpCpuPollerDurationBase);

			counters.IncrementBy(CounterAvgSnmpCpuPollerDuration, elapsedTicks);
			counters.Increment(CounterAvgSnmpCpuPollerDurationBase);
			aggregate.Increment(CounterAvgSnmpCpuPollerIterator);
			counters.Increment(CounterAvgSnmpCpuPollerIterator);
		}

		/// <summary>
		/// Records one WMI CPU poll in both sets.
		/// </summary>
		public void IncreaseAvgWmiCpuPollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgWmiCpuPollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgWmiCpuPollerDurationBase);

			counters.IncrementBy(CounterAvgWmiCpuPollerDuration, elapsedTicks);
			counters.Increment(CounterAvgWmiCpuPollerDurationBase);
			aggregate.Increment(CounterAvgWmiCpuPollerIterator);
			counters.Increment(CounterAvgWmiCpuPollerIterator);
		}

		/// <summary>
		/// Records one SNMP memory poll. Its average is independent of the WMI memory counters.
		/// </summary>
		public void IncreaseAvgSnmpMemoryPollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgSnmpMemoryPollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgSnmpMemoryPollerDurationBase);

			counters.IncrementBy(CounterAvgSnmpMemoryPollerDuration, elapsedTicks);
			counters.Increment(CounterAvgSnmpMemoryPollerDurationBase);
			aggregate.Increment(CounterAvgSnmpMemoryPollerIterator);
			counters.Increment(CounterAvgSnmpMemoryPollerIterator);
		}

		/// <summary>
		/// Records one WMI memory poll in both sets.
		/// </summary>
		public void IncreaseAvgWmiMemoryPollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgWmiMemoryPollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgWmiMemoryPollerDurationBase);

			counters.IncrementBy(CounterAvgWmiMemoryPollerDuration, elapsedTicks);
			counters.Increment(CounterAvgWmiMemoryPollerDurationBase);
			aggregate.Increment(CounterAvgWmiMemoryPollerIterator);
			counters.Increment(CounterAvgWmiMemoryPollerIterator);
		}

		/// <summary>
		/// Records one SNMP volume poll in both sets.
		/// </summary>
		public void IncreaseAvgSnmpVolumePollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgSnmpVolumePollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgSnmpVolumePollerDurationBase);

			counters.IncrementBy(CounterAvgSnmpVolumePollerDuration, elapsedTicks);
			counters.Increment(CounterAvgSnmpVolumePollerDurationBase);
			aggregate.Increment(CounterAvgSnmpVolumePollerIterator);
			counters.Increment(CounterAvgSnmpVolumePollerIterator);
		}

		/// <summary>
		/// Records one WMI volume poll. It closes the set of eight metrics declared above, each of
		/// which has exactly one recording method.
		/// </summary>
		public void IncreaseAvgWmiVolumePollerDuration(long elapsedTicks)
		{
			aggregate.IncrementBy(CounterAvgWmiVolumePollerDuration, elapsedTicks);
			aggregate.Increment(CounterAvgWmiVolumePollerDurationBase);

			counters.IncrementBy(CounterAvgWmiVolumePollerDuration, elapsedTicks);
			counters.Increment(CounterAvgWmiVolumePollerDurationBase);
			aggregate.Increment(CounterAvgWmiVolumePollerIterator);
			// The per-process call count is updated last. Afterwards every counter of this triple
			// has changed once in each set.
			counters.Increment(CounterAvgWmiVolumePollerIterator);
		}
	}
}
