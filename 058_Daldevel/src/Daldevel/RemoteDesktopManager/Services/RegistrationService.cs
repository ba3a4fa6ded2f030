/*
 * Implements IRegistrationService by forwarding each member to Managers.RegistrationManager, which
 * holds the edition, trial, serial and expiration state. IsFreeEdition and Serial also write
 * through, so changes made via this service are seen by direct users of RegistrationManager.
 * ServiceName reports the class name.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
	/// <summary>
	/// Holds no fields, so every read reflects RegistrationManager's state at the moment of the
	/// call.
	/// </summary>
	class RegistrationService : IRegistrationService
	{
		#region IRegistrationService implementations

		public string CurrentEditionLabel => Managers.RegistrationManager.CurrentEditionLabel;
		public string EnterpriseLabel => Managers.RegistrationManager.EnterpriseLabel;
		public int FreeRegistrationDaysLeft => Managers.RegistrationManager.FreeRegistrationDaysLeft;
		public bool IsBeta => Managers.RegistrationManager.IsBeta;
		public bool IsEnterpriseEdition => Managers.RegistrationManager.IsEnterpriseEdition;

		/// <summary>
		/// The setter writes the value into RegistrationManager.IsFreeEdition and keeps no copy.
		/// </summary>
		public bool IsFreeEdition
		{
			get => Managers.RegistrationManager.IsFreeEdition;
			set => Managers.RegistrationManager.IsFreeEdition = value;
		}

		public bool IsReady => Managers.RegistrationManager.IsReady;
		public bool IsRegisteredFree => Managers.RegistrationManager.IsRegisteredFree;
		public bool IsRegisteredJump => Managers.RegistrationManager.IsRegisteredJump;
		public bool IsTrial => Managers.RegistrationManager.IsTrial;

		/// <summary>
		/// Reads and writes go straight to RegistrationManager.Serial; nothing is checked here.
		/// </summary>
		public string Serial
		{
			get => Managers.RegistrationManager.Serial;
			set => Managers.RegistrationManager.Serial = value;
		}

		public int TrialRemainingDays => Managers.RegistrationManager.TrialRemainingDays;
		public System.DateTime? UpgradeExpiration => Managers.RegistrationManager.UpgradeExpiration;

		public void Buy()
		{
			Managers.RegistrationManager.Buy();
		}

		public bool CanUpdate()
		{
			return Managers.RegistrationManager.CanUpdate();
		}

		/// <summary>
		/// Returns RegistrationManager's RegistrationError result as is.
		/// </summary>
		public RegistrationError CheckRegistration()
		{
			return Managers.RegistrationManager.CheckRegistration();
		}

		public string GetEditionLabel(ApplicationEdition edition)
		{
			return Managers.RegistrationManager.GetEditionLabel(edition);
		}

		public System.DateTime? GetExpirationDateFromSerial(string registrationSerial)
		{
			return Managers.RegistrationManager.GetExpirationDateFromSerial(registrationSerial);
		}

		public string GetExpirationLabel()
		{
			return Managers.RegistrationManager.GetExpirationLabel();
		}

		/// <summary>
		/// This overload formats the given date and subscription flag. The parameterless overload
		/// leaves the choice of date to RegistrationManager.
		/// </summary>
		public string GetExpirationLabel(System.DateTime? date, bool isSubscription)
		{
			return Managers.RegistrationManager.GetExpirationLabel(date, isSubscription);
		}

		public bool IsSiteOrBetter(string serial)
		{
			return Managers.RegistrationManager.IsSiteOrBetter(serial);
		}

		public bool IsValidLicense(string serial)
		{
			return Managers.RegistrationManager.IsValidLicense(serial);
		}

		public void RequestTrial()
		{
			Managers.RegistrationManager.RequestTrial();
		}

		/// <summary>
		/// Returns RegistrationManager's result, with closeOnCancel passed through.
		/// </summary>
		public bool ShowRegisterEnterprise(bool closeOnCancel, bool focusJump = false)
		{
			return Managers.RegistrationManager.ShowRegisterEnterprise(closeOnCancel);
		}

		public bool ShowRegisterFree()
		{
			return Managers.RegistrationManager.ShowRegisterFree();
		}

		public bool ValidateEnterprise()
		{
			return Managers.RegistrationManager.ValidateEnterprise();
		}

		/// <summary>
		/// nameof yields the class name at compile time, so renaming the class changes this value.
		/// </summary>
		public string ServiceName => nameof(RegistrationService);
		#endregion
	}
}
