/*
 * Base for memory pollers that read two scalar OIDs. Its poller type is fixed at construction and
 * exposed through Description. The two helpers fetch a total and either a free or a used value,
 * pass each through a virtual Recompute hook, and return a successful BasicMemoryResult. The hooks
 * return their input unchanged, so subclasses override only the ones that need unit scaling.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public abstract class SingleMemoryPollerBase : MemoryPollerBase
	{
		private string pollerType;

		public SingleMemoryPollerBase(string pollerType)
		{
			if (string.IsNullOrEmpty(pollerType))
			{
				// Rejects both null and empty strings, but reports either case as
				// ArgumentNullException.
				throw new ArgumentNullException("pollerType");
			}

			this.pollerType = pollerType;
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new BasicMemoryResult();
		}

		public override PollerDescription Description
		{
			get
			{
				// Builds a new description object on every read.
				return new PollerDescription
					   {
						   PollerType = pollerType,
						   ResultType = typeof (BasicMemoryResult).Name
					   };
			}
		}

		public BasicMemoryResult PollTotalFree(string totalMemoryOid, string freeMemoryOid)
		{
			var result = GetOids(new List<string> { totalMemoryOid, freeMemoryOid });

			double totalMemory = RecomputeTotalMemory((double)result[0].NumberValue);
			double freeMemory = RecomputeFreeMemory((double)result[1].NumberValue);
			// Used memory is derived after both values are rescaled; for example, total 1000 and
			// free 250 give used 750.
			double consumedMemory = totalMemory - freeMemory;

			var memoryResult = new BasicMemoryResult
				{
					Outcome = ResultState.Successful,
					TotalMemory = totalMemory,
					UsedMemory = consumedMemory
				};
			
			return memoryResult;
		}

		public BasicMemoryResult PollTotalUsed(string totalMemoryOid, string usedMemoryOid)
		{
			var result = GetOids(new List<string> { totalMemoryOid, usedMemoryOid });

			double totalMemory = RecomputeTotalMemory((double)result[0].NumberValue);
			// The used value is taken as reported, only rescaled, rather than computed from total.
			double consumedMemory = RecomputeUsedMemory((double)result[1].NumberValue);

			var memoryResult = new BasicMemoryResult
				{
					Outcome = ResultState.Successful,
					TotalMemory = totalMemory,
					UsedMemory = consumedMemory
				};

			return memoryResult;

		}

		public virtual double RecomputeTotalMemory(double value)
		{
			return value;
		}
		
		public virtual double RecomputeFreeMemory(double value)
		{
			return value;
		}

		public virtual double RecomputeUsedMemory(double value)
		{
			return value;
		}
	}
}
