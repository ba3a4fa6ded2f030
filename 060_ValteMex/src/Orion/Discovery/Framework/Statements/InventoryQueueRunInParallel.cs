using System.Collections.Generic;
using ValteMex.Orion.Discovery.Contract.Inventory;

namespace ValteMex.Orion.Discovery.Framework.Statements
{
	/// <summary>
	/// Inventory queue of a one-shot job allowed several threads; the steps of one endpoint still run one after
	/// another, as SequenceInParallel runs its activities.
	/// </summary>
	internal class InventoryQueueRunInParallel : InventoryQueueRun
	{
		public InventoryQueueRunInParallel(IEnumerable<InventoryStep> steps, int threads)
			: base(steps)
		{
		}
	}
}
