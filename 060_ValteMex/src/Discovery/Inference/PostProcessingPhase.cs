/*
 * Discovery phase that runs its Tasks, filled as XAML content, against the context's discovery
 * run. The tasks run in list order on the calling thread, and an exception from one stops the
 * rest. Cancel does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using ValteMex.Orion.Discovery.Contract.PostProcessing;

namespace ValteMex.Discovery.Inference
{
	[ContentProperty("Tasks")]
	public sealed class PostProcessingPhase : DiscoveryPhaseBase
	{
		private List<PostProcessingTask> tasks = new List<PostProcessingTask>();

		public List<PostProcessingTask> Tasks
		{
			get { return this.tasks; }
		}

		public override void Invoke(DiscoveryContext discoveryContext)
		{
			if (discoveryContext == null)
			{
				throw new ArgumentNullException("discoveryContext");
			}

			foreach (var task in this.tasks)
			{
				task.Invoke(discoveryContext.DiscoveryRun);
			}
		}

		public override void Cancel()
		{
		}
	}
}
