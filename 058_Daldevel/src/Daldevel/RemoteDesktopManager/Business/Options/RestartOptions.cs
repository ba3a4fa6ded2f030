/*
 * Defines three XML-serializable option types. RestartOptions snapshots the current data source
 * location from OptionManager when it is constructed, and turns itself into a string through
 * SerializationManager. ApplicationShortcut and IgnoredKeyCombination each carry a Mode, and their
 * ShouldSerialize methods use it to decide which properties the XmlSerializer writes. An
 * IgnoredKeyCombination in Shortcut mode stores only a name. ResolveShortcut must run before
 * ShortcutKeyEquivalent and ShortcutModifierMask are read, because those two are filled from
 * ShortcutManager and never serialized.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    [XmlSerializerAssembly( "Services.XmlSerializers" )]
    public class RestartOptions
    {
        public RestartOptions()
        {
            // Reads the live option here, so an instance keeps the location as it was when built
            // and does not follow later changes.
            DataSourceLocation = OptionManager.Options.DataSourceLocation;
        }

        public static RestartOptions Current
        {
            // Builds a new instance on every access, so each read takes a fresh snapshot.
            get { return new RestartOptions(); }
        }

        public DataSourceLocation DataSourceLocation { get; set; }

        public override string ToString()
        {
            return SerializationManager.SaveObjectToString( this );
        }
    }

    [Serializable]
    public class ApplicationShortcut
    {
        public ApplicationShortcut()
        {
            // A new shortcut starts in AppDefined mode, so it writes neither key nor mask until
            // switched to Custom.
            Mode = ApplicationShortcutMode.AppDefined;
            Name = string.Empty;
            KeyEquivalent = string.Empty;
            ModifierMask = 0;
        }

        [DefaultValue( "" )]
        public string KeyEquivalent { get; set; }

        [DefaultValue( ApplicationShortcutMode.AppDefined )]
        public ApplicationShortcutMode Mode { get; set; }

        [DefaultValue( 0u )]
        public uint ModifierMask { get; set; }

        [DefaultValue( "" )]
        public string Name { get; set; }

        /// <summary>
        /// XmlSerializer finds ShouldSerialize methods by naming convention; outside Custom mode
        /// the key and mask are left out of the XML.
        /// </summary>
        public bool ShouldSerializeKeyEquivalent()
        {
            return Mode == ApplicationShortcutMode.Custom;
        }

        public bool ShouldSerializeModifierMask()
        {
            return Mode == ApplicationShortcutMode.Custom;
        }
    }

    [Serializable]
    public class IgnoredKeyCombination
    {
        public IgnoredKeyCombination()
        {
            Mode = IgnoredKeyCombinationMode.Custom;
            KeyCode = -1;
            ModifierMask = 0;
            ShortcutName = string.Empty;
        }

        public IgnoredKeyCombination( string shortcutName )
        {
            // In this mode KeyCode and ModifierMask stay unused; the actual keys come from
            // ResolveShortcut.
            Mode = IgnoredKeyCombinationMode.Shortcut;
            KeyCode = -1;
            ModifierMask = 0;
            ShortcutName = shortcutName;
        }

        public IgnoredKeyCombination( int keyCode, uint modifierMask )
        {
            Mode = IgnoredKeyCombinationMode.Custom;
            KeyCode = keyCode;
            ModifierMask = modifierMask;
            ShortcutName = string.Empty;
        }

        [DefaultValue( -1 )]
        public int KeyCode { get; set; }

        [DefaultValue( IgnoredKeyCombinationMode.Custom )]
        public IgnoredKeyCombinationMode Mode { get; set; }

        [DefaultValue( 0u )]
        public uint ModifierMask { get; set; }

        [XmlIgnore]
        public string ShortcutKeyEquivalent { get; private set; }

        [XmlIgnore]
        public uint ShortcutModifierMask { get; private set; }

        [DefaultValue( "" )]
        public string ShortcutName { get; set; }

        public void ResolveShortcut()
        {
            // Clears earlier results first, so a Custom combination or an unmatched name ends with
            // null and 0 rather than stale values.
            ShortcutKeyEquivalent = null;
            ShortcutModifierMask = 0;

            if ( Mode != IgnoredKeyCombinationMode.Shortcut )
            {
                return;
            }

            // Uses an exact, case-sensitive name match; if several shortcuts share a name, the
            // first one wins.
            ShortcutManager.Shortcut shortcut = ShortcutManager.Shortcuts.FirstOrDefault( candidate => candidate.Name == ShortcutName );

            if ( shortcut != null )
            {
                ShortcutKeyEquivalent = shortcut.KeyEquivalent;
                ShortcutModifierMask = (uint)shortcut.ModifierMask;
            }
        }

        public bool ShouldSerializeKeyCode()
        {
            return Mode == IgnoredKeyCombinationMode.Custom;
        }

        public bool ShouldSerializeModifierMask()
        {
            return Mode == IgnoredKeyCombinationMode.Custom;
        }

        /// <summary>
        /// Each mode writes only its own fields: Custom writes the key code and mask, and Shortcut
        /// writes the name.
        /// </summary>
        public bool ShouldSerializeShortcutName()
        {
            return Mode == IgnoredKeyCombinationMode.Shortcut;
        }
    }
}
