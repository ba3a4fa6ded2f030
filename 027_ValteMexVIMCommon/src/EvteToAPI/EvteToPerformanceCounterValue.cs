/*
 * Carries one performance counter reading: its names, min, max, average and a single value. It
 * converts implicitly into the MinMaxAvgValue and PerfCounterInstance shapes, and null converts to
 * null.
 */
using System;

namespace ValteMex.VIM.Common.EvteToAPI
{
	[Serializable]
	public class EvteToPerformanceCounterValue
	{
		public string CounterName { get; set; }
		public string InstanceName { get; set; }
		public double Min { get; set; }
		public double Max { get; set; }
		public double Avg { get; set; }
		public double Value { get; set; }

		/// <summary>
		/// Only Min, Max and Avg carry over; Value and both names are dropped.
		/// </summary>
		public static implicit operator MinMaxAvgValue(EvteToPerformanceCounterValue value)
		{
			if (value == null)
			{
				return null;
			}
			return new MinMaxAvgValue { Min = value.Min, Max = value.Max, Avg = value.Avg };
		}

		public static implicit operator PerfCounterInstance(EvteToPerformanceCounterValue value)
		{
			if (value == null)
			{
				return null;
			}
			// Keeps the instance name, drops CounterName and Value, and builds its own
			// MinMaxAvgValue.
			return new PerfCounterInstance
			           	{
			           		InstanceName = value.InstanceName,
			           		Value = new MinMaxAvgValue { Min = value.Min, Max = value.Max, Avg = value.Avg }
			           	};
		}

		public override string ToString()
		{
			// InstanceName is not included in this text.
			return string.Format("[EvteToPerformanceCounterValue] CounterName: {0}, Min: {1}, Avg: {2}, Max: {3}, Value: {4}",
				CounterName, Min, Avg, Max, Value);
		}
	}
}
