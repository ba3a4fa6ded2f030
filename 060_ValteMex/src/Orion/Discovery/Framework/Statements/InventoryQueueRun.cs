/*
 * Activity that repeatedly takes a remaining inventory step whose ShouldExecute accepts the
 * endpoint, removes it and runs it, until no remaining step qualifies. Every pass asks all
 * remaining steps again, so a step that was not ready before can run after another step has
 * changed the endpoint. Each step runs at most once per instance.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Inventory;
using System.Linq;

namespace ValteMex.Orion.Discovery.Framework.Statements
{
	internal class InventoryQueueRun : Activity
	{
		public InventoryQueueRun(IEnumerable<InventoryStep> steps)
		{
			if (steps == null)
			{
				throw new ArgumentNullException("Missing steps to execute.");
			}

			// The HashSet drops duplicate steps, and its enumeration order decides which of
			// several ready steps runs first.
			this.InventorySteps = new HashSet<InventoryStep>(steps);
		}

		protected HashSet<InventoryStep> InventorySteps
		{
			get;
			set;
		}

		protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
		{
			while (true)
			{
				var item = this.InventorySteps.FirstOrDefault(i => i.ShouldExecute(endpoint));
				if (item == null)
				{
					break;
				}

				// The step is removed before it is invoked, so a step that throws or stays ready
				// is never picked again and the loop always ends.
				this.InventorySteps.Remove(item);

				this.Invoke(activityContext, endpoint, item);
			}
		}

		protected void Invoke(ActivityContext activityContext, DiscoveredEndpoint endpoint, InventoryStep foundActivity)
		{
			foundActivity.Invoke(activityContext, endpoint);
			this.OnActivityFinished();
		}

		/// <summary>
		/// Raised when activity finished.
		/// </summary>
		public event EventHandler ActivityFinished;

		private void OnActivityFinished()
		{
			var call = this.ActivityFinished;

			if (call != null)
			{
				call(this, EventArgs.Empty);
			}
		}

	}
}
