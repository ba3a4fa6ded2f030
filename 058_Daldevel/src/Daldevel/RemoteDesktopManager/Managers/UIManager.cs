/*
 * Static facade over UIService for main form state, the view mode, wait progress, labels and the
 * application's message dialogs. Most members pass their arguments straight through.
 * ShowErrorDetailMessage reuses ShowErrorMessage, which picks a UIService overload depending on
 * whether a window was given. ShowGoOfflinePrompt turns the data source connection dialog's
 * DialogResult into a bool. MainFormCreated is the only member here that writes state, and it
 * stores the value in UIService.
 */
using System;
using System.Windows.Forms;
using Core;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Utils;
using ViewMode = Daldevel.RemoteDesktopManager.ViewMode;

namespace Daldevel.RemoteDesktopManager.Managers
{
	internal static class UIManager
	{
		internal static IMainForm FrmMain
		{
			get { return UIService.FrmMain; }
		}

		/// <summary>
		/// The setter writes straight into UIService, so the flag is shared with every other reader
		/// of UIService.MainFormCreated.
		/// </summary>
		internal static bool MainFormCreated
		{
			get { return UIService.MainFormCreated; }
			set { UIService.MainFormCreated = value; }
		}

		internal static ViewMode ViewMode
		{
			get { return UIService.ViewMode; }
		}

		internal static void HideWaitProgress()
		{
			UIService.HideWaitProgress();
		}

		internal static void RefreshView()
		{
            UIService.RefreshView();
		}

		internal static void ResetLabels()
		{
			UIService.ResetLabels();
		}

		internal static bool RestoreApplication(IMainForm mainForm, bool forceMaximize)
		{
			return UIService.RestoreApplication(mainForm, forceMaximize);
		}

		internal static void ShowAsteriskMessage(string message, IWindow inWindow = null)
		{
            UIService.ShowAsteriskMessage(message, inWindow);
        }

        /// <summary>
        /// Returns the DialogResult from UIService unchanged; both delegates are passed along
        /// without being invoked here.
        /// </summary>
        internal static DialogResult ShowCancellableWaitProgress(string message, Action action, Action cancelAction)
        {
			return UIService.ShowCancellableWaitProgress(message,action,cancelAction);
        }

        /// <summary>
        /// A call with only a message binds to this overload rather than the one below, because C#
        /// prefers the candidate that needs no default values filled in.
        /// </summary>
        internal static bool ShowConfirmationMessage(string message)
		{
			return UIService.ShowConfirmationMessage(message);
		}

		/// <summary>
		/// Reached when defaultYesButton or messageBoxIcon is given; by default the No button is
		/// the default button and the icon is Question.
		/// </summary>
		internal static bool ShowConfirmationMessage(string message, bool defaultYesButton = false, System.Windows.Forms.MessageBoxIcon messageBoxIcon = System.Windows.Forms.MessageBoxIcon.Question)
		{
			return UIService.ShowConfirmationMessage(message, defaultYesButton, messageBoxIcon);
		}

		/// <summary>
		/// No separate detail dialog exists here; the arguments go unchanged to ShowErrorMessage.
		/// </summary>
		internal static bool ShowErrorDetailMessage(string message, string informativeText = null, IWindow inWindow = null)
		{
			return ShowErrorMessage(message, informativeText, inWindow);
		}

		/// <summary>
		/// A null inWindow selects UIService's two-argument overload. Any other window selects the
		/// three-argument overload that shows the error in that window.
		/// </summary>
		internal static bool ShowErrorMessage(string message, string informativeText = null, IWindow inWindow = null)
		{
			if (inWindow == null)
			{
				return UIService.ShowErrorMessage(message, informativeText);
			}

			return UIService.ShowErrorMessage(message, informativeText, inWindow);
		}

        internal static bool ShowExpiredSubscriptionMessage()
        {
            return UIService.ShowExpiredSubscriptionMessage();
        }

		/// <summary>
		/// Only DialogResult.Yes from ShowUnableToConnectToDataSource gives true. No, Cancel or any
		/// other result gives false.
		/// </summary>
		internal static bool ShowGoOfflinePrompt(BaseConnectionDataSource connectionDataSource, Exception ex, string message, bool offlineModeAvailable= true, bool largeMode= false)
		{
			return UIService.ShowUnableToConnectToDataSource(connectionDataSource, ex, message, offlineModeAvailable, largeMode) == DialogResult.Yes;
		}

		internal static void ShowMessage(string message)
		{
            UIService.ShowMessage(message);
        }

		internal static bool ShowOKCancelConfirmationMessage(string message)
		{
            return UIService.ShowOKCancelConfirmationMessage(message);
        }

        internal static void ShowRDMOExpiredSubscriptionMessage(string message)
        {
            UIService.ShowRDMOExpiredSubscriptionMessage(message);
        }

        internal static void ShowValidationMessage(string message)
        {
			UIService.ShowValidationMessage(message);
        }

		internal static void ShowWaitProgress(string message)
		{
			UIService.ShowWaitProgress(message);
		}

		/// <summary>
		/// The delay is passed through as given; its unit and handling belong to UIService.
		/// </summary>
		internal static void ShowWaitProgress(string message, int delay)
		{
			UIService.ShowWaitProgress(message, delay);
		}

		internal static void ShowWarningMessage(string message)
		{
            UIService.ShowWarningMessage(message);
        }

		internal static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText)
		{
			return UIService.ShowYesNoCancelMessage(largeImage, message, yesText, noText);
		}

		/// <summary>
		/// Same as the overload above, but the caller also supplies the cancel button's text.
		/// </summary>
		internal static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText)
		{
			return UIService.ShowYesNoCancelMessage(largeImage, message, yesText, noText, cancelText);
		}

		internal static DialogResult ShowYesNoQuestionMessage(string message)
		{
			return UIService.ShowYesNoQuestionMessage(message);
		}

		internal static void Sleep(int sleepTime)
		{
			UIService.Sleep(sleepTime);
		}
	}
}
