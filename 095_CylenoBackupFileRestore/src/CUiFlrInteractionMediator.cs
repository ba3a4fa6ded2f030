/*
 * Lets a restore process show progress on a waiting form, hide that form, and pass credential
 * requests to a resolver created in the constructor, with each form call moved onto the form's own
 * thread when needed.
 */
using System;
using Cyleno.Backup.Core;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.FileRestore
{
	public class CUiFlrInteractionMediator : IFlrInteractionMediator, IDisposable
	{
		private readonly IFlrCredentailsResolver _resolver;

		public WaitingForm WaitingForm { get; private set; }

		public CUiFlrInteractionMediator(WaitingForm waitingForm)
		{
			_resolver = new CLinFlrCredentialsResolver();
			WaitingForm = waitingForm;
		}
		
		public void Dispose()
		{
		}

		public void UpdateInitializationProgress(string msg)
		{
			if (WaitingForm != null)
			{
				// Need to invoke waiting form operations to ensure thread safety
				if (WaitingForm.InvokeRequired)
				{
					// Runs this same method again on the form's thread, which then takes the else
					// branch; Invoke waits for it to finish.
					WaitingForm.Invoke(new Action<string>(UpdateInitializationProgress), msg);
				}
				else
				{
					string title = Environment.NewLine + "Starting file-level restore helper appliance...";
					// The message is a line break, the fixed title, another line break, then msg.
					WaitingForm.Message = title + Environment.NewLine + msg;
				}
			}
		}

		public bool ResolveCredentials(ref CDbCredentials credentails, ref string errorDesc)
		{
			return _resolver.Request(ref credentails, ref errorDesc);	
		}

		internal void HideWaitingFormSafe()
		{
			try
			{
				if (WaitingForm != null)
				{
					// Need to invoke waiting form operations to ensure thread safety
					if (WaitingForm.InvokeRequired)
					{
						// Moves the hide onto the form's thread, the same way progress updates do.
						Action a = HideWaitingFormSafe;
						WaitingForm.Invoke(a);
					}
					else
					{
						WaitingForm.Hide();
					}
				}
		}
			catch (Exception exc)
			{
				// Errors from Invoke or Hide are logged here and not rethrown.
				Log.Exception(exc);
			}
		}
	}

}
