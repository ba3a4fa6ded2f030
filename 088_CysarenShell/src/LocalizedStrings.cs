/*
 * Supplies four display strings, each fetched once through NativeMenuMethods.LoadString with a
 * StringId and then kept in a static field for later reads. When the loaded text is null or empty,
 * the property uses the matching Resources string instead, so callers get that value rather than
 * an empty native one.
 */
using System;
using Cysaren.Shell;

namespace Cysaren.Shell
{
    /// <summary>
    /// Provides localized shell strings with fallback values.
    /// </summary>
    internal static class LocalizedStrings
    {
        #region Member Variabled
        /// <summary>
        /// The field names do not match the properties they back: this one backs OsSpecificText,
        /// the next LabelText, then TitleText, then FooterText.
        /// </summary>
        private static string mzOperationSuccessfulInformation;
        private static string mzOperationSuccessfulCaption;
        private static string mzOperationCancelledInformation;
        private static string mzOperationCancelledCaption;
        #endregion

        #region Properties 
        internal static string OsSpecificText
        {
            get
            {
                if (mzOperationSuccessfulInformation == null)
                {
                    // A major version of 6 or above uses the NewFolder id, while a lower one, such
                    // as 5, uses NewFolderXP.
                    if (Environment.OSVersion.Version.Major >= 6)
                    {
                        mzOperationSuccessfulInformation = NativeMenuMethods.LoadString(StringId.NewFolder);
                    }
                    else
                    {
                        mzOperationSuccessfulInformation = NativeMenuMethods.LoadString(StringId.NewFolderXP);
                    }

                    // This fallback sits inside the first-load block, so whichever value is chosen
                    // here is returned on every later read without calling LoadString again.
                    if (string.IsNullOrEmpty(mzOperationSuccessfulInformation))
                    {
                        mzOperationSuccessfulInformation = Resources.NewFolder;
                    }
                }

                return mzOperationSuccessfulInformation;
            }
        }

        internal static string LabelText
        {
            get
            {
                if (mzOperationSuccessfulCaption == null)
                {
                    string sOperationSuccessful = NativeMenuMethods.LoadString(StringId.ControlPanel);
                    if (!string.IsNullOrEmpty(sOperationSuccessful))
                    {
                        mzOperationSuccessfulCaption = sOperationSuccessful;
                    }
                }
                // This check sits outside the null test, so a LoadString result that is empty
                // leaves the field null until this point, where Resources.ControlPanel fills it.
                if (string.IsNullOrEmpty(mzOperationSuccessfulCaption))
                {
                    mzOperationSuccessfulCaption = Resources.ControlPanel;
                }

                return mzOperationSuccessfulCaption;
            }
        }

        internal static string TitleText
        {
            get
            {
                // Unlike the other properties, this tests for empty as well as null, so a cached
                // empty string leads to another native load on the next read.
                if(string.IsNullOrEmpty(mzOperationCancelledInformation))
                {
                    string sOperationCancelled = NativeMenuMethods.LoadString(StringId.AllControlPanelItems);
                    if(!string.IsNullOrEmpty(sOperationCancelled))
                    {
                        mzOperationCancelledInformation = sOperationCancelled;
                    }
                }
                if (string.IsNullOrEmpty(mzOperationCancelledInformation))
                {
                    mzOperationCancelledInformation = Resources.AllControlPanelItems;
                }
                return mzOperationCancelledInformation;
            }
        }

        internal static string FooterText
        {
            get
            {
                if (mzOperationCancelledCaption == null)
                {
                    string sOperationCancelled = NativeMenuMethods.LoadString(StringId.NewShortcut);
                    if (!string.IsNullOrEmpty(sOperationCancelled))
                    {
                        mzOperationCancelledCaption = sOperationCancelled;
                    }
                }
                // This follows the same order as LabelText, using the native text first and
                // Resources.NewShortcut when nothing usable was loaded.
                if (string.IsNullOrEmpty(mzOperationCancelledCaption))
                {
                    mzOperationCancelledCaption = Resources.NewShortcut;
                }
                return mzOperationCancelledCaption;
            }
        }
        #endregion
    }
}
