/*
 * Serializable list of counter readings, adding nothing to List.
 */
using System;
using System.Collections.Generic;

namespace ValteMex.VIM.Common.EvteToAPI
{
	[Serializable]
	public class EvteToPerformanceCounterValueCollection:List<EvteToPerformanceCounterValue>
	{
	}
}
