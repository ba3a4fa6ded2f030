using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Cysaren.Shell
{
    /// <summary>
    /// Checks the licence of a product in the registry. Without a licence key, Check and
    /// CheckLicense refuse (throw); nothing here writes or accepts a key.
    /// </summary>
    internal abstract class LicenseGuard<T> where T : LicenseGuard<T>, new()
    {
        private static T instance;
        private string registryPath;
        protected bool m_MessageShown;

        public static T GetInstance()
        {
            if (instance == null)
                instance = new T();
            return instance;
        }

        protected void SetRegistryPath(string pPath)
        {
            registryPath = pPath;
        }

        protected string GetProductName()
        {
            int index = registryPath == null ? -1 : registryPath.LastIndexOf('\\');
            return index < 0 ? registryPath : registryPath.Substring(index + 1);
        }

        /// <summary>
        /// The licence key of the product, null when none is stored.
        /// </summary>
        private string ReadLicenseKey()
        {
            if (string.IsNullOrEmpty(registryPath))
                return null;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryPath))
            {
                return key == null ? null : key.GetValue("LicenseKey") as string;
            }
        }

        /// <summary>
        /// No key is valid here: the licence server that would confirm one cannot be reached.
        /// </summary>
        private bool IsValidKey(string pKey)
        {
            return false;
        }

        protected bool HasDevelopmentLicense()
        {
            return IsValidKey(ReadLicenseKey());
        }

        public void CheckLicense()
        {
            CheckDevelopmentLicense();
            if (!IsValidKey(ReadLicenseKey()))
                throw new UnauthorizedAccessException(string.Format(CultureInfo.CurrentCulture, "No valid licence for {0}.", GetProductName()));
        }

        public void Check()
        {
            CheckLicense();
            CheckDemoLicense();
        }

        protected internal abstract void CheckDevelopmentLicense();

        protected internal abstract void CheckDemoLicense();
    }

    public class AfterLoadedPreviewEventArgs : EventArgs
    {
        public AfterLoadedPreviewEventArgs(string pPath, bool pFailed)
        {
            Path = pPath;
            Failed = pFailed;
        }

        public string Path { get; private set; }

        public bool Failed { get; private set; }
    }

    public class FolderChangingEventArgs : CancelEventArgs
    {
        public FolderChangingEventArgs(ItemIdList pFolder)
        {
            Folder = pFolder;
        }

        public ItemIdList Folder { get; private set; }
    }

    public class AddBaseItemEventArgs : EventArgs
    {
        public AddBaseItemEventArgs(BaseShellItem pItem)
        {
            Item = pItem;
            CanAdd = true;
        }

        public BaseShellItem Item { get; private set; }

        public bool CanAdd { get; set; }
    }

    /// <summary>
    /// An item of a shell view.
    /// </summary>
    public class BaseShellItem
    {
        public BaseShellItem(ItemIdList pAbsoluteItemIdList)
        {
            AbsoluteItemIdList = pAbsoluteItemIdList;
        }

        public ItemIdList AbsoluteItemIdList { get; private set; }

        public string Text
        {
            get { return AbsoluteItemIdList == null ? string.Empty : AbsoluteItemIdList.Caption; }
        }
    }

    public class SystemShellListItemCollection<T> : Collection<T> where T : BaseShellItem
    {
    }

    /// <summary>
    /// The columns of a shell view.
    /// </summary>
    public class ShellViewColumns : Collection<SHCOLUMNID>
    {
    }

    /// <summary>
    /// Filter criteria for the items a shell view shows.
    /// </summary>
    public class ShellItemFilter
    {
        private string pattern;
        private bool showHidden;

        public event EventHandler FilterChanged;

        public string Pattern
        {
            get { return pattern; }
            set
            {
                pattern = value;
                OnFilterChanged();
            }
        }

        public bool ShowHidden
        {
            get { return showHidden; }
            set
            {
                showHidden = value;
                OnFilterChanged();
            }
        }

        private void OnFilterChanged()
        {
            if (FilterChanged != null)
                FilterChanged(this, EventArgs.Empty);
        }
    }

    public enum CheckMode { None, Checkboxes, AutoSelect }

    public enum ControlPanelItem { AdministrativeTools }

    public class ItemIdListConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string path = value as string;
            if (path != null)
                return new ItemIdList(path);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            ItemIdList itemIdList = value as ItemIdList;
            if (destinationType == typeof(string) && itemIdList != null)
                return itemIdList.Path;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

namespace Cysaren.Shell
{
    internal static class ChangeGuard
    {
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        public static int ToPixels(int pValue)
        {
            return pValue;
        }

        public static bool IsWinVista()
        {
            return true;
        }
    }
}

namespace Cysaren.Shell.Windows
{
}

namespace Cysaren.Shell.Interfaces
{
}

namespace Cysaren.Shell.WPF.Resources
{
}

namespace Cysaren.Shell.WPF.Controls.Automation
{
}

namespace Cysaren.ComponentModel
{
}

namespace Cysaren.Extensions
{
}

namespace Cysaren.WindowsAPI
{
}

namespace Cysaren.Ole
{
}
