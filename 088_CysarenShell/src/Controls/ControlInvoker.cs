/*
 * Makes calls onto a WinForms control from any thread and reports the outcome as an ItemState2
 * value. Every method first requires a non-null, undisposed control with a created handle. Invoke
 * and BeginInvoke are used only when InvokeRequired is true; otherwise the result says no
 * marshaling happened. InvalidAsynchronousStateException and InvalidOperationException are caught
 * and mapped to the failure result.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cysaren.Shell.Controls
{
	internal class ControlInvoker
	{
		/// <summary>
		/// On the control's own thread this returns RanInCurrentThread without calling method, so
		/// the caller must run it. RanInForeignThread means Invoke ran it synchronously on the UI
		/// thread.
		/// </summary>
		internal static ItemState2 InvokeOnControl(Control control, MethodInvoker method, params object[] args)
		{
			ItemState2 result = default;
			if (!(control is null) && !(control.IsDisposed))
			{
				if (control.IsHandleCreated)
				{
					try
					{
						if (!control.InvokeRequired)
						{
							result = ItemState2.RanInCurrentThread;
						}
						else
						{
							control.Invoke(method, args);
							result = ItemState2.RanInForeignThread;
						}

						return result;
					}
					catch (InvalidAsynchronousStateException)
					{
					}
					catch (System.InvalidOperationException)
					{
					}
				}
			}

			return ItemState2.NotPerformed;
		}

		/// <summary>
		/// Calls action directly on the current thread with no marshaling. The checks only skip a
		/// dead or handleless control and absorb the two exceptions.
		/// </summary>
		internal static void InvokeActionOnControl(Control control, System.Action action)
		{
			if (!(control is null) && !(control.IsDisposed))
			{
				if (control.IsHandleCreated)
				{
					try
					{
						action();
					}
					catch (InvalidAsynchronousStateException)
					{
					}
					catch (System.InvalidOperationException)
					{
					}
				}
			}
		}

		/// <summary>
		/// RanInForeignThread here only means BeginInvoke queued the delegate; it may not have run
		/// yet when this returns.
		/// </summary>
		internal static ItemState2 BeginInvokeOnControl(Control control, System.Delegate method, params object[] args)
		{
			ItemState2 result = default;
			if (!(control is null) && !(control.IsDisposed))
			{
				if (control.IsHandleCreated)
				{
					try
					{
						if (!control.InvokeRequired)
						{
							result = ItemState2.RanInCurrentThread;
						}
						else
						{
							control.BeginInvoke(method, args);
							result = ItemState2.RanInForeignThread;
						}

						return result;
					}
					catch (InvalidAsynchronousStateException)
					{
					}
					catch (System.InvalidOperationException)
					{
					}
				}
			}

			return ItemState2.NotPerformed;
		}
	
		/// <summary>
		/// Runs the method through Invoke when the caller is not on the control's thread;
		/// NotRequired tells the caller to run it itself.
		/// </summary>
		internal static ItemState2 ControlInvokeMethod(Control control, System.Delegate method, params object[] args)
		{
			if (control is null || control.IsDisposed || !control.IsHandleCreated)
				return ItemState2.Failed;
			if (!control.InvokeRequired)
				return ItemState2.NotRequired;
			try
			{
				control.Invoke(method, args);
				return ItemState2.RanInForeignThread;
			}
			catch (InvalidAsynchronousStateException)
			{
			}
			catch (System.InvalidOperationException)
			{
			}
			return ItemState2.Failed;
		}

		/// <summary>
		/// A MethodInvoker is a Delegate, so this forwards unchanged and gives the same result.
		/// </summary>
		internal static ItemState2 ControlInvokeRequired(Control control, MethodInvoker method, params object[] args)
		{
			return ControlInvokeMethod(control, method, args);
		}
	}
}
