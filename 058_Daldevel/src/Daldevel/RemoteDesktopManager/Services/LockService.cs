/*
 * Decides whether the application is locked and how it gets unlocked. The lock state lives in the
 * static LockManager, and options come from OptionManager; most properties pass straight through
 * to LockManager. EnsureApplicationUnlocked is the way in for unlocking. Behind a re-entry guard
 * it runs the password check, then the fingerprint check, then the Yubikey and Google
 * Authenticator descriptors from TwoFactorManager. It stops at the first failure and clears
 * IsLocked only when every check passes. EnsureLockedIfNeeded sets the lock state from the
 * protections that are configured.
 */
using System;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Services
{
	public partial class LockService : ILockService, IService
	{
		/// <summary>
		/// These are compared with ErrorCode from LocalAuthenticationHelper results. A user cancel
		/// fails the unlock with no message, and a lockout leads to a second policy evaluation.
		/// </summary>
		private const int LARUserCanceled = -2;
		private const int LAErrorBiometryLockout = -8;

		/// <summary>
		/// True only while an unlock is running, so a nested call returns false instead of
		/// prompting again.
		/// </summary>
		private bool isEnsuringApplicationUnlocked;

		public LockService()
		{
		}

		public bool CanLockApplication
		{
			get { return LockManager.CanLockApplication; }
		}

		public bool CanLockWithApplicationPassword
		{
			get { return LockManager.CanLockWithApplicationPassword; }
		}

		public bool CanLockWithGoogleAuthenticator
		{
			get { return LockManager.CanLockWithGoogleAuthenticator; }
		}

		public bool CanLockWithWindowsPassword
		{
			get { return LockManager.CanLockWithWindowsPassword; }
		}

		public bool CanLockWithYubikey
		{
			get { return LockManager.CanLockWithYubikey; }
		}

		public string GoogleAuthenticatorKey
		{
			get
			{
				return LockManager.GoogleAuthenticatorKey;
			}
			set
			{
				LockManager.GoogleAuthenticatorKey = value;
			}
		}

		public string IntegratedValue
		{
			get { return ReverseString("euaVdetargetnI"); }
		}

		public bool IsLocked
		{
			get { return LockManager.IsLocked; }
		}

		public bool ProtectWithFingerprint
		{
			get
			{
				return LockManager.ProtectWithFingerprint;
			}
			set
			{
				LockManager.ProtectWithFingerprint = value;
			}
		}

		public string ServiceName
		{
			get { return ReverseString("ecivreSkcoL"); }
		}

		public string Yubikey
		{
			get
			{
				return LockManager.Yubikey;
			}
			set
			{
				LockManager.Yubikey = value;
			}
		}

		public void ClearApplicationLogon()
		{
			LockManager.ClearApplicationLogon();
		}

		/// <summary>
		/// Returns true at once when the application is not locked. The finally block clears the
		/// guard even if a check throws, so later unlock attempts are never left blocked.
		/// </summary>
		public bool EnsureApplicationUnlocked(string password)
		{
			if (!IsLocked)
				return true;

			if (isEnsuringApplicationUnlocked)
				return false;

			isEnsuringApplicationUnlocked = true;
			try
			{
				return InternalEnsureApplicationUnlocked(password);
			}
			finally
			{
				isEnsuringApplicationUnlocked = false;
			}
		}

		/// <summary>
		/// Ensures that the RDM application is locked when using an option
		/// that encrypts the preferences under OSX.
		/// </summary>
		public void EnsureLockedIfNeeded()
		{
			// The conditional operator applies after the whole && chain. If Yubikey,
			// GoogleAuthenticatorKey or LockKey64 is set, or ApplicationPasswordEncrypt is on,
			// IsLocked becomes true; if none are, it follows ProtectWithFingerprint. Example: with
			// only fingerprint protection on, the result is true; with nothing configured, it is
			// false.
			LockManager.IsLocked = String.IsNullOrEmpty(LockManager.Yubikey) &&
						 String.IsNullOrEmpty(LockManager.GoogleAuthenticatorKey) &&
						 String.IsNullOrEmpty(LockManager.LockKey64) &&
					   !OptionManager.Options.ApplicationPasswordEncrypt
						   ? LockManager.ProtectWithFingerprint : true;
		}

		public void Lock(bool minimize, bool isAutomatic = false)
		{
			LockManager.Lock(minimize, isAutomatic);
		}

		public void SaveApplicationLogon(string password, int nIterations = 1000)
		{
			LockManager.SaveApplicationLogon(password, nIterations);
		}

		/// <summary>
		/// Order matters because each check may show UI, and the checks after a failure never run.
		/// A failure leaves IsLocked as the earlier steps set it.
		/// </summary>
		private static bool InternalEnsureApplicationUnlocked(string userInput)
		{
			if (!ValidateUnlockInput(userInput))
				return false;

			if (!ValidateBiometricAuth())
				return false;

			if (!TwoFactorManager.YubikeyDescriptor.ValidateApplicationMode())
				return false;

			if (!TwoFactorManager.GoogleAuthenticatorDescriptor.ValidateApplicationMode())
				return false;

			LockManager.IsLocked = false;

			return true;
		}

		private static void VerifyUnlockStringLength(out string userInput)
		{
			LockManager.VerifyUnlockStringLength(out userInput);
		}

		private static bool ValidateBiometricAuth()
		{
			// With fingerprint protection off, this succeeds without any prompt.
			if (!LockManager.ProtectWithFingerprint)
				return true;

			// Below OSXSierra no biometric prompt is tried: an error is shown and the result is
			// false.
			if (Client.SystemHelper.GetOSXVersion() >= Client.SystemHelper.OSXSierra)
			{
				var result = LocalAuthenticationHelper.CanEvaluatePolicy(true);
				if (result.HasSucceeded)
				{
					var subResult = LocalAuthenticationHelper.EvaluatePolicy(true, string.Format(MsgResources.UnlockX, ApplicationService.ApplicationName), string.Empty);
					// An error result fails the unlock. No message is shown on user cancel, and a
					// missing failure reason is replaced by a stock message.
					if (subResult.ReturnedError)
					{
						if (subResult.ErrorCode != LARUserCanceled)
						{
							var error = subResult.LocalizedFailureReason;
							if (string.IsNullOrEmpty(error))
								error = MsgResources.BiometryAuthenticationFailed;

							UIService.ShowErrorMessage(error, subResult.LocalizedDescription, false);
						}

						return false;
					}

					// A result with no error that still did not succeed also fails. A message is
					// shown unless the user cancelled.
					if (!subResult.HasSucceeded)
					{
						if (subResult.ErrorCode != LARUserCanceled)
							UIService.ShowMessage(MsgResources.BiometryAuthenticationFailed);
					}

					return subResult.HasSucceeded;
				}

				if (result.ReturnedError)
				{
					// On lockout, a second evaluation runs with the first argument false. If it
					// succeeds, the method calls itself to run the fingerprint prompt again.
					if (result.ErrorCode == LAErrorBiometryLockout)
					{
						var subResult = LocalAuthenticationHelper.EvaluatePolicy(false, MsgResources.UnlockBiometryAuthentication, null);
						if (subResult.HasSucceeded)
							return ValidateBiometricAuth();

						if (subResult.ErrorCode != LARUserCanceled)
						{
							var error = subResult.LocalizedFailureReason;
							if (string.IsNullOrEmpty(error))
								error = MsgResources.FailedToUnlockBiometryAuthentication;

							UIService.ShowErrorMessage(error, subResult.LocalizedDescription, false);
						}
					}
					else
					{
						var error = result.LocalizedFailureReason;
						if (string.IsNullOrEmpty(error))
							error = MsgResources.CantAuthenticateWithBiometrics;

						UIService.ShowErrorMessage(error, result.LocalizedDescription, false);
					}

					return false;
				}
			}
			else
			{
				UIService.ShowErrorMessage(Properties.MsgResources.BiometryAuthenticationIsOnlyAvailableOnMacOSSierraOrHigher, false);
			}

			// Also reached when CanEvaluatePolicy neither succeeded nor returned an error; that
			// case fails without a message.
			return false;
		}

		/// <summary>
		/// Verifies if you can attempt to escape from the Lock.
		/// </summary>
		private static bool ValidateUnlockInput(string unlockPW)
		{
			string unlockString;
			// unlockString is the stored value that LockManager supplies through the out
			// parameter, not the user's input.
			VerifyUnlockStringLength(out unlockString);

			// With no stored unlock string and ApplicationPasswordEncrypt off, there is nothing to
			// check and the input is ignored. An empty string with encryption on still goes
			// through the checks below.
			if (String.IsNullOrEmpty(unlockString))
			{
				if (!OptionManager.Options.ApplicationPasswordEncrypt)
					return true;
			}

			// Marks the application locked before checking, so a failed check leaves it locked.
			LockManager.IsLocked = true;

			// When the stored string is a valid encrypted password, the input is checked as the
			// Windows password of Environment.UserName instead of as the application password.
			if (LockManager.ValidEncryptedPassword(unlockString))
				return LockManager.VerifyWindowsPassword(Environment.UserName, unlockPW);

			if (LockManager.VerifyApplicationPassword(unlockPW))
			{
				// A correct application password is also handed to SetAuthenticationString before
				// success is returned.
				LockManager.SetAuthenticationString(unlockPW);
				return true;
			}

			return false;
		}
	}
}
