/*
 * Tracks whether the Vim feature is licensed and which registered module extensions lack a
 * supporting active license. Callers register extensions together with the product names that can
 * license them, then call CheckLicecnseStatusHasChanged repeatedly. That call refreshes the
 * enabled flag and the ignored-extension list, and reports whether either changed. IsIgnored and
 * GetUnlicensedModulesExtension answer from the list built by the last check. lockObject guards
 * the extension lists, and the license manager is created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.InformationService.Contract2;
using ValteMex.Licensing.Framework;
using ValteMex.Licensing.Framework.Interfaces;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common
{
    public static class VimLicenseManager
    {
        private static readonly Log log = new Log();
        private static ILicenseManagerGen3 instance = null;
        private static List<ModuleExtension> moduleExtensions = new List<ModuleExtension>();
        private static List<ModuleExtension> ignoredModuleExtensions = new List<ModuleExtension>();
        /// <summary>
        /// Starts true, so if the feature is off at startup the first check logs "became
        /// unlicensed" and reports a change.
        /// </summary>
        private static bool isVimEnabled = true;
        private static readonly object lockObject = new object();

        class ModuleExtension
        {
            public ModuleExtension(string moduleName, IEnumerable<string> supportedModules)
            {
                ModuleName = moduleName;
                SupportedModules = supportedModules;
            }

            public string ModuleName { get; set; }
            public IEnumerable<string> SupportedModules { get; set; }

            /// <summary>
            /// An extension named X with supported list [Y] is covered by an active license whose
            /// product name is either X or Y.
            /// </summary>
            public bool IsThisModuleSupported(string activeModuleName)
            {
                return activeModuleName == ModuleName ||
                       (SupportedModules != null && SupportedModules.Contains(activeModuleName));
            }
        }

        private static ILicenseManagerGen3 Instance
        {
            get
            {
                if (instance == null)
                {
                    // The second null check inside the lock makes concurrent first callers share
                    // one instance.
                    lock (typeof(VimLicenseManager))
                    {
                        if (instance == null)
                        {
                            instance = LicenseManager.GetInstance();
                        }
                    }
                }
                return instance;
            }
        }

        public static bool IsVimEnabled() => isVimEnabled;

        public static bool CheckLicecnseStatusHasChanged()
        {
            bool hasChange = false;
            bool isLicenseEnabled = new FeatureManager().IsFeatureEnabled("Vim");
            if (isLicenseEnabled != isVimEnabled)
            {
                hasChange = true;
                // The flag is updated before the license list is read, so it changes even if the
                // later call throws.
                isVimEnabled = isLicenseEnabled;
                if (isLicenseEnabled)
                    log.Info("IVIM is licensed again.");
                else
                    log.Warn("IVIM became unlicensed.");
            }
            var activeLicenses = ((ILicenseManager)Instance).GetActiveLicenses(true);
            var products = activeLicenses.Select(license => license.ProductName).ToList();
           
            var newIgnored = new List<ModuleExtension>();
            lock (lockObject)
            {
                foreach (var ext in moduleExtensions)
                {
                    // An extension is ignored when no active product covers it; with no active
                    // licenses every registered extension is ignored.
                    if (!products.Any(x => ext.IsThisModuleSupported(x)))
                    {
                        newIgnored.Add(ext);
                    }
                }
                // The old and new sets are compared in both directions by reference. The same
                // ModuleExtension objects are reused, so an unchanged set reports no change even
                // though a new list is built.
                if (ignoredModuleExtensions.Where(ext => !newIgnored.Contains(ext)).Any() ||
                    newIgnored.Where(ext => !ignoredModuleExtensions.Contains(ext)).Any())
                {
                    hasChange = true;
                    log.InfoFormat("Licensing change detected.\r\n Registered extensions: [{0}] \r\n From which unlicensed are: [{1}]", 
                        String.Join(", ", moduleExtensions.Select(x => x.ModuleName).ToArray()),
                        String.Join(", ", newIgnored.Select(x => x.ModuleName).ToArray())
                    );
                }
                // The ignored list is replaced on every call, whether or not a change was found.
                ignoredModuleExtensions = newIgnored;
            }
            return hasChange;
        }

        public static bool IsIgnored(string moduleName)
        {
            bool state;
            lock (lockObject)
            {
                // Matches by name only, so before the first check nothing is ignored.
                state = ignoredModuleExtensions.Any(x => x.ModuleName == moduleName);
            }
            return state;
        }

        public static void RegisterModuleExtension(string moduleName, IEnumerable<String> supportedModules)
        {
            lock (lockObject)
            {
                // Duplicates are not checked, and a new registration affects IsIgnored only after
                // the next check.
                moduleExtensions.Add(new ModuleExtension(moduleName, supportedModules));
            }
        }

        public static List<string> GetUnlicensedModulesExtension()
        {
            List<string> moduleExtensionList = null;
            lock (lockObject)
            {
                // IsIgnored takes lockObject again while it is held; C# locks are reentrant on one
                // thread, so this does not block. Duplicate registrations appear more than once.
                moduleExtensionList = new List<string>(moduleExtensions.Where(me => IsIgnored(me.ModuleName)).Select(x => x.ModuleName));
            }
            return moduleExtensionList;
        }
    }
}
