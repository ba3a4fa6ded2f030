using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The options of the client as the other parts read them.
    /// </summary>
    public interface IOption
    {
        int DebugLevel { get; }

        bool IsDebugLevel(Daldevel.RemoteDesktopManager.Business.DebugLevel level);
    }

    public enum ApplicationShortcutMode { AppDefined, Default, Custom, Disabled }

    /// <summary>
    /// A key combination given by its code (Custom, also read as KeyCode) or by a menu shortcut's
    /// name (Shortcut, read as KeyEquivalent once resolved).
    /// </summary>
    public enum IgnoredKeyCombinationMode { Custom = 0, KeyCode = 0, Shortcut = 1, KeyEquivalent = 1 }

    /// <summary>
    /// Key codes of the keyboard (hardware codes).
    /// </summary>
    public static class Keys
    {
        public const int vkTab = 0x30;
        public const int vkF4 = 0x76;
    }

    /// <summary>
    /// Modifier masks of key events.
    /// </summary>
    public static class VirtualKeyModifiers
    {
        public const uint Shift = 1u << 17;
        public const uint Control = 1u << 18;
        public const uint Option = 1u << 19;
        public const uint Command = 1u << 20;
    }

    [Serializable]
    public class OptionUILayout
    {
        public bool ShowNavigationPane { get; set; } = true;

        public int NavigationPaneWidth { get; set; } = 250;
    }

    [Serializable]
    public class TerminalOption
    {
        public string Font { get; set; } = "Menlo";

        public int FontSize { get; set; } = 12;

        public DefaultBoolean AntialiasText { get; set; }

        public TerminalBackspaceKeyMode BackspaceKeyMode { get; set; }

        public DefaultBoolean DisableKeypadMode { get; set; }

        public string DoubleClickDelimiters { get; set; }

        public string FontMac { get; set; } = "Menlo";

        public int FontSizeMac { get; set; } = 12;

        public DefaultBoolean ForceScrollHistory { get; set; }

        public DefaultBoolean InteractiveAuthOnTerminal { get; set; }

        public TerminalKeypadMode KeypadMode { get; set; }

        public string LogPath { get; set; }

        public DefaultBoolean ResetScrollOnDisplay { get; set; }

        public string SmartCardPKCSProviderPathMac { get; set; }

        public List<SyntaxHighlightingItem> SyntaxHighlightingItems { get; set; } = new List<SyntaxHighlightingItem>();

        [XmlIgnore]
        public SyntaxHighlightingItem[] SyntaxHighlightingItemArray => SyntaxHighlightingItems.ToArray();
    }

    [Serializable]
    public class InventoryOption
    {
    }

    [Serializable]
    public class TodoFilterOption
    {
    }

    public enum ProxySettingType { None, Default, Custom }

    [Serializable]
    public class ProxySettings
    {
        [DefaultValue(ProxySettingType.Default)]
        public ProxySettingType ProxySettingType { get; set; } = ProxySettingType.Default;

        public bool Enabled => ProxySettingType == ProxySettingType.Custom;

        public string Host { get; set; }

        public int Port { get; set; }
    }

    [Serializable]
    public class OptionGlobalAddOnSettings
    {
        public string AddOnID { get; set; }

        public string Settings { get; set; }
    }

    [Serializable]
    public class CustomInstallationPath
    {
        public string Name { get; set; }

        public string Path { get; set; }
    }

    [Serializable]
    public class ApplicationToolCustom
    {
        public string Name { get; set; }

        public string Command { get; set; }
    }

    [Serializable]
    public class OptionReport
    {
        public string Name { get; set; }

        public string Settings { get; set; }
    }

    [Serializable]
    public class SearchItemParameters
    {
        public string Name { get; set; }

        public MultiVaultSearchItemData[] Data { get; set; }
    }

    [Serializable]
    public class OptionSessionTool
    {
        public string Name { get; set; }

        public string Command { get; set; }
    }

    [Serializable]
    public class ShortcutDefinition
    {
        public string Name { get; set; }

        public string KeyEquivalent { get; set; }
    }

    [Serializable]
    public class UserInfoTemplate
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A variable of the user ($NAME$ in entry fields).
    /// </summary>
    [Serializable]
    public class OptionVariable
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    [Serializable]
    public class DuplicateEntryReportConfiguration
    {
    }

    [Serializable]
    public class PasswordConfiguration
    {
        public string Name { get; set; }

        public int Length { get; set; } = 16;
    }

    [Serializable]
    public class MappedShortcut
    {
        public string Name { get; set; }

        public uint ModifierMask { get; set; }

        public int KeyCode { get; set; }
    }
}
