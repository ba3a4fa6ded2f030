/*
 * Activities that run child activities against one endpoint. Sequence invokes its children in list
 * order, stops before the next child once the endpoint's discovery status leaves InProgress, and
 * raises ActivityFinished after each child returns. SequenceInParallel stores a thread count but
 * runs through the base class's sequential loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;

namespace ValteMex.Discovery.Statements
{
	[ContentProperty("Activities")]
	public class Sequence : Activity
	{
		private List<Activity> activities = new List<Activity>();

		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
		{
			if (activityContext == null)
			{
				throw new ArgumentNullException("activityContext");
			}
			if (endpoint == null)
			{
				throw new ArgumentNullException("endpoint");
			}

			foreach (var item in this.activities)
			{
				// The status is checked before each child, including the first. A child that sets
				// any outcome other than InProgress therefore keeps every later child from
				// running.
				if (endpoint.DiscoveryStatus != DiscoveryOutcome.InProgress)
				{
					break;
				}
				this.Invoke(activityContext, endpoint, item);
			}
		}

		public List<Activity> Activities
		{
			get
			{
				return this.activities;
			}
		}

		protected void Invoke(ActivityContext activityContext, DiscoveredEndpoint endpoint, Activity activity)
		{
			// The event is raised only when the child returns normally; an exception skips it and
			// propagates out of Execute.
			activity.Invoke(activityContext, endpoint);
			this.OnActivityFinished();
		}

		/// <summary>
		/// Raised when activity finished.
		/// </summary>
		public event EventHandler ActivityFinished;

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		private void OnActivityFinished()
		{
			// Copying the delegate first avoids a null call if the last handler unsubscribes
			// between the check and the call.
			var call = this.ActivityFinished;

			if (call != null)
			{	
				call(this, EventArgs.Empty);
			}
		}
	}

	[ContentProperty("Activities")]
	public class SequenceInParallel : Sequence
	{
		private readonly int threadCount;

		public SequenceInParallel(int threads)
		{
			this.threadCount = threads;
		}

		protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
		{
			if (activityContext == null)
			{
				throw new ArgumentNullException("activityContext");
			}
			if (endpoint == null)
			{
				throw new ArgumentNullException("endpoint");
			}

			base.Execute(activityContext, endpoint);
		}
	}
}
