/*
 * Keeps a registry of menu items whose keyboard shortcuts the user can change, each remembering
 * the key and modifiers it had when registered as its default. ApplyPreferences copies the stored
 * shortcut options onto every registered item and pushes them to the live menu, then re-resolves
 * the ignored key combinations. The editing calls (ResetShortcuts, RestoreDefaultShortcuts) change
 * only the in-memory state. SaveShortcuts writes back only entries that differ from the defaults.
 * IsFilteredEvent checks key events against the ignored combinations, using the mask below to
 * compare modifiers.
 */
using AppKit;
using Client;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Common;
using Daldevel.RemoteDesktopManager.Common.Services;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Sdk;
using Daldevel.Resources;
using Daldevel.Utils;
using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Services
{
    public static class ShortcutManager
    {
        /// <summary>
        /// Only Shift, Command, Option and Control count when comparing modifiers, so flags such as
        /// Caps Lock are masked away: Shift+Command with Caps Lock on compares as Shift|Command.
        /// </summary>
        private const NSEventModifierMask EventModifierMask = NSEventModifierMask.ShiftKeyMask | NSEventModifierMask.CommandKeyMask | NSEventModifierMask.AlternateKeyMask | NSEventModifierMask.ControlKeyMask;

        public class Shortcut
        {
            private string m_defaultKeyEquivalent;
            private NSEventModifierMask m_defaultModifierMask;
            private string m_keyEquivalent;
            private NSMenuItem m_menuItem;
            private ApplicationShortcutMode m_mode;
            private NSEventModifierMask m_modifierMask;
            private string m_name;
            private string m_path;
            private bool m_sharingTitle;

            /// <summary>
            /// The menu item's key equivalent and modifiers at this moment become both the current
            /// and the default values, so a shortcut must be registered before any preference is
            /// applied to its item, or the defaults would hold the customised keys.
            /// </summary>
            public Shortcut(string name, string path, NSMenuItem menuItem)
            {
                Name = name;
                Path = path;
                MenuItem = menuItem;
                KeyEquivalent = MenuItem.KeyEquivalent;
                ModifierMask = MenuItem.KeyEquivalentModifierMask;
                DefaultKeyEquivalent = MenuItem.KeyEquivalent;
                DefaultModifierMask = MenuItem.KeyEquivalentModifierMask;
            }

            public string DefaultKeyEquivalent
            {
                get => m_defaultKeyEquivalent;
                private set => m_defaultKeyEquivalent = value;
            }

            public NSEventModifierMask DefaultModifierMask
            {
                get => m_defaultModifierMask;
                private set => m_defaultModifierMask = value;
            }

            public string KeyEquivalent
            {
                get => m_keyEquivalent;
                set => m_keyEquivalent = value;
            }

            public NSMenuItem MenuItem
            {
                get => m_menuItem;
                private set => m_menuItem = value;
            }

            public ApplicationShortcutMode Mode
            {
                get => m_mode;
                set => m_mode = value;
            }

            public NSEventModifierMask ModifierMask
            {
                get => m_modifierMask;
                set => m_modifierMask = value;
            }

            public string Name
            {
                get => m_name;
                private set => m_name = value;
            }

            public string Path
            {
                get => m_path;
                private set => m_path = value;
            }

            public bool SharingTitle
            {
                get => m_sharingTitle;
                set => m_sharingTitle = value;
            }

            /// <summary>
            /// Writes the mode's keys onto the live menu item; a mode other than the three handled
            /// leaves the item untouched.
            /// </summary>
            public void Apply()
            {
                switch (Mode)
                {
                    case ApplicationShortcutMode.Default:
                        MenuItem.KeyEquivalent = DefaultKeyEquivalent;
                        MenuItem.KeyEquivalentModifierMask = DefaultModifierMask;
                        break;

                    case ApplicationShortcutMode.Custom:
                        MenuItem.KeyEquivalent = KeyEquivalent;
                        MenuItem.KeyEquivalentModifierMask = ModifierMask;
                        break;

                    case ApplicationShortcutMode.Disabled:
                        // An empty key equivalent with no modifiers removes the shortcut from the
                        // item.
                        MenuItem.KeyEquivalent = String.Empty;
                        MenuItem.KeyEquivalentModifierMask = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Matched exactly and case-sensitively by IsSupportedAction.
        /// </summary>
        private static readonly string[] m_supportedActions = new String[]
        {
            "New Connection",
            "New Folder"
        };

        private static readonly List<Shortcut> m_shortcuts = new List<Shortcut>();

        public static IEnumerable<Shortcut> Shortcuts => m_shortcuts;

        /// <summary>
        /// Returns false, adding nothing, for an empty name, a null item or a name already
        /// registered; names are the keys used to match stored options.
        /// </summary>
        public static bool AddShortcut(string name, NSMenuItem menuItem, string path)
        {
            if (String.IsNullOrEmpty(name) || menuItem == null ||
                m_shortcuts.Any(m=>m.Name == name))
            {
                return false;
            }

            var sharingTitle = false;

            // Only the first registered item with the same title is flagged, and the new entry is
            // flagged too, so every item in a title group ends up marked.
            var existing = m_shortcuts.FirstOrDefault(m => m.MenuItem.Title == menuItem.Title);

            if (existing != null)
            {
                sharingTitle = true;
                existing.SharingTitle = true;
            }

            m_shortcuts.Add(new Shortcut(name, path, menuItem){ SharingTitle = sharingTitle});

            return true;
        }

        public static void ApplyPreferences()
        {
            foreach (var shortcut in Shortcuts)
            {
                var option = OptionManager.Options.ApplicationShortcuts.FirstOrDefault(o => o.Name == shortcut.Name);
                // With no stored option the shortcut falls back to Default mode and its default
                // keys; a stored option with a null key equivalent still gets the default key.
                shortcut.Mode = option?.Mode ?? ApplicationShortcutMode.Default;
                shortcut.KeyEquivalent = option?.KeyEquivalent ?? shortcut.DefaultKeyEquivalent;
                // The nullable cast lets a missing option fall through to the default mask, while
                // a stored mask, even zero, is kept.
                shortcut.ModifierMask = (NSEventModifierMask?)option?.ModifierMask ?? shortcut.DefaultModifierMask;

                shortcut.Apply();
            }

            // The main menu is set to an empty menu and then back to itself, so the application
            // takes its menu again after the key equivalents changed.
            var menu = NSApplication.SharedApplication.MainMenu;
            NSApplication.SharedApplication.MainMenu = new NSMenu();
            NSApplication.SharedApplication.MainMenu = menu;

            // Here we have to resolve the shortcuts after already having applied the app shortcuts 
            // because shortcuts are resolved from the first catched menu item
            OptionManager.Options.ResolvedIgnoredKeyCombinations.ForEach(combination => combination.ResolveShortcut());
        }

        /// <summary>
        /// Returns the characters used to match KeyEquivalent-mode combinations; on macOS before
        /// Catalina this is simply the unmodified characters.
        /// </summary>
        public static string GetKeyEquivalent(NSEvent theEvent)
        {
            if (SystemHelper.GetOSXVersion() < SystemHelper.OSXCatalina)
                return theEvent.CharactersIgnoringModifiers;

            var kEquivalent = theEvent.GetCharacters(0); //bug with Catalina & Ctrl + key, returns keycode instead of key

            // A single character of code 16 is replaced by the characters ignoring modifiers.
            if (kEquivalent.Length == 1 && kEquivalent[0] == 16)
            {
                kEquivalent = theEvent.CharactersIgnoringModifiers;
            }

            return kEquivalent;
        }

        /// <summary>
        /// True when any resolved combination matches: KeyCode mode compares the hardware key code,
        /// KeyEquivalent mode compares characters from GetKeyEquivalent and skips combinations with
        /// no resolved key. Both compare the masked modifiers exactly, so an extra Shift makes a
        /// combination miss.
        /// </summary>
        public static bool IsFilteredEvent(NSEvent theEvent)
        {
            return OptionManager.Options.ResolvedIgnoredKeyCombinations.Any(combination =>
                   (combination.Mode == IgnoredKeyCombinationMode.KeyCode && theEvent.KeyCode == combination.KeyCode && (ulong)(theEvent.ModifierFlags & EventModifierMask) == combination.ModifierMask) ||
                   (combination.Mode == IgnoredKeyCombinationMode.KeyEquivalent && !String.IsNullOrEmpty(combination.ShortcutKeyEquivalent) && GetKeyEquivalent(theEvent) == combination.ShortcutKeyEquivalent && (ulong)(theEvent.ModifierFlags & EventModifierMask) == combination.ShortcutModifierMask));
        }

        public static bool IsSupportedAction(string action)
        {
            return m_supportedActions.Contains(action);
        }

        /// <summary>
        /// Reloads the in-memory shortcuts from stored options without touching the menu. Unlike
        /// ApplyPreferences, a stored option's key equivalent is taken as is, even when null.
        /// </summary>
        public static void ResetShortcuts()
        {
            foreach (var shortcut in Shortcuts)
            {
                var option = OptionManager.Options.ApplicationShortcuts.FirstOrDefault(o => o.Name == shortcut.Name);

                if (option == null)
                {
                    shortcut.Mode = ApplicationShortcutMode.Default;
                    shortcut.KeyEquivalent = shortcut.DefaultKeyEquivalent;
                    shortcut.ModifierMask = shortcut.DefaultModifierMask;
                }
                else
                {
                    shortcut.Mode = option.Mode;
                    shortcut.KeyEquivalent = option.KeyEquivalent;
                    shortcut.ModifierMask = (NSEventModifierMask)option.ModifierMask;
                }
            }
        }

        /// <summary>
        /// Changes only the in-memory state; nothing is applied to the menu or saved until
        /// ApplyPreferences or SaveShortcuts runs.
        /// </summary>
        public static void RestoreDefaultShortcuts()
        {
            foreach (var shortcut in Shortcuts)
            {
                shortcut.Mode = ApplicationShortcutMode.Default;
                shortcut.KeyEquivalent = shortcut.DefaultKeyEquivalent;
                shortcut.ModifierMask = shortcut.DefaultModifierMask;
            }
        }

        public static void SaveShortcuts()
        {
            var options = new List<ApplicationShortcut>();

            foreach (var shortcut in Shortcuts)
            {
                // A custom shortcut with no key is turned into Disabled on the shortcut itself
                // before saving, so it is stored and later applied as disabled.
                if (shortcut.Mode == ApplicationShortcutMode.Custom)
                {
                    if (String.IsNullOrEmpty(shortcut.KeyEquivalent))
                    {
                        shortcut.Mode = ApplicationShortcutMode.Disabled;
                    }
                }

                // Default-mode shortcuts are not stored at all, since a missing option already
                // means Default when options are read back.
                switch (shortcut.Mode)
                {
                    case ApplicationShortcutMode.Custom:
                        options.Add(new ApplicationShortcut
                        {
                            Mode = shortcut.Mode,
                            Name = shortcut.Name,
                            KeyEquivalent = shortcut.KeyEquivalent,
                            ModifierMask = (uint)shortcut.ModifierMask
                        });
                        break;

                    case ApplicationShortcutMode.Disabled:
                        options.Add(new ApplicationShortcut
                        {
                            Mode = shortcut.Mode,
                            Name = shortcut.Name
                        });
                        break;
                }
            }

            // The whole stored list is replaced, so options for names no longer registered are
            // dropped.
            OptionManager.Options.ApplicationShortcuts = options.ToArray();
            OptionManager.SaveOptions();
        }
    }
}
