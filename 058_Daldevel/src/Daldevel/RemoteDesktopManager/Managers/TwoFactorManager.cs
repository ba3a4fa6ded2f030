/*
 * Registry of the two-factor descriptors. The static constructor creates each type once, exposes
 * it through a typed property and adds it to a private list after a NoTwoFactorDescriptor, which
 * has no property. Lookups scan that list in insertion order and return the first match or null.
 * Both validation methods reject null info, accept None and reject unregistered types, but they
 * differ on unconfigured info: data source mode accepts it and passes configured info to the
 * descriptor, while server mode accepts only configured info and never asks the descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
 
namespace Daldevel.RemoteDesktopManager.Managers
{
    internal static class TwoFactorManager
    {
        /// <summary>
        /// Filled only by the static constructor; this order is the order of Descriptors, and the
        /// first match wins in Find and FindByName.
        /// </summary>
        private static readonly List<BaseTwoFactorDescriptor> descriptors = new List<BaseTwoFactorDescriptor>();

        static TwoFactorManager()
        {
            TwoFactorManager.GoogleAuthenticatorDescriptor = new GoogleAuthenticatorTwoFactorDescriptor();
            TwoFactorManager.YubikeyDescriptor = new YubikeyTwoFactorDescriptor();
            TwoFactorManager.EmailTwoFactorDescriptor = new EmailTwoFactorDescriptor();
            TwoFactorManager.DuoDescriptor = new DuoTwoFactorDescriptor();
            TwoFactorManager.SmsTwoFactorDescriptor = new SmsTwoFactorDescriptor();
            TwoFactorManager.AzureMfaTwoFactorDescriptor = new AzureMFATwoFactorDescriptor();
            TwoFactorManager.RadiusTwoFactorDescriptor = new RadiusTwoFactorDescriptor();
            TwoFactorManager.VascoSoapTwoFactorDescriptor = new VascoSoapTwoFactorDescriptor();

            descriptors.Add(new NoTwoFactorDescriptor());
            descriptors.Add(TwoFactorManager.GoogleAuthenticatorDescriptor);
            descriptors.Add(TwoFactorManager.YubikeyDescriptor);
            descriptors.Add(TwoFactorManager.EmailTwoFactorDescriptor);
            descriptors.Add(TwoFactorManager.DuoDescriptor);
            descriptors.Add(TwoFactorManager.SmsTwoFactorDescriptor);
            descriptors.Add(TwoFactorManager.AzureMfaTwoFactorDescriptor);
            descriptors.Add(TwoFactorManager.RadiusTwoFactorDescriptor);
            descriptors.Add(TwoFactorManager.VascoSoapTwoFactorDescriptor);
        }

        public static AzureMFATwoFactorDescriptor AzureMfaTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Builds a new array on each call, so callers cannot change the list.
        /// </summary>
        public static BaseTwoFactorDescriptor[] Descriptors
        {
            get
            {
                return descriptors.ToArray();
            }
        }

        public static DuoTwoFactorDescriptor DuoDescriptor { get; private set; }

        public static EmailTwoFactorDescriptor EmailTwoFactorDescriptor { get; private set; }

        public static GoogleAuthenticatorTwoFactorDescriptor GoogleAuthenticatorDescriptor { get; private set; }

        public static RadiusTwoFactorDescriptor RadiusTwoFactorDescriptor { get; private set; }

        public static SmsTwoFactorDescriptor SmsTwoFactorDescriptor { get; private set; }

        public static VascoSoapTwoFactorDescriptor VascoSoapTwoFactorDescriptor { get; private set; }

        public static YubikeyTwoFactorDescriptor YubikeyDescriptor { get; private set; }

        /// <summary>
        /// Returns null when no registered descriptor has the requested type.
        /// </summary>
        public static BaseTwoFactorDescriptor Find(TwoFactorAuthenticationType authenticationType)
        {
            return descriptors.FirstOrDefault(
                    delegate(BaseTwoFactorDescriptor descriptor)
                    {
                        return descriptor.AuthenticationType == authenticationType;
                    }
                );
        }

        /// <summary>
        /// Uses an exact, case-sensitive string comparison and returns null if no descriptor has
        /// that name.
        /// </summary>
        public static BaseTwoFactorDescriptor FindByName(string name)
        {
            return descriptors.FirstOrDefault(
                    delegate(BaseTwoFactorDescriptor descriptor)
                    {
                        return descriptor.Name == name;
                    }
                );
        }

        /// <summary>
        /// For example, info of a registered type with IsConfigured false returns true here without
        /// checking the data source, while ValidateServerMode returns false for the same info.
        /// </summary>
        public static bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            if (info == null)
            {
                return false;
            }

            if (info.AuthenticationType == TwoFactorAuthenticationType.None)
            {
                return true;
            }

            // A type with no registered descriptor is rejected.
            BaseTwoFactorDescriptor descriptor = Find(info.AuthenticationType);

            if (descriptor == null)
            {
                return false;
            }

            if (!info.IsConfigured)
            {
                return true;
            }

            return descriptor.ValidateDataSourceMode(info, dataSource);
        }

        public static bool ValidateServerMode(TwoFactorInfo info)
        {
            if (info == null)
            {
                return false;
            }

            if (info.AuthenticationType == TwoFactorAuthenticationType.None)
            {
                return true;
            }

            BaseTwoFactorDescriptor descriptor = Find(info.AuthenticationType);

            if (descriptor == null)
            {
                return false;
            }

            if (info.IsConfigured)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
