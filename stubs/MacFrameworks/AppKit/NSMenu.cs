// Stand-in for the macOS menus (NSMenu, NSMenuItem), the application's main menu and the key
// members of NSEvent: menu items only hold their title and key; there is no window system, so
// no key event comes from one.
using System.Collections.Generic;
using Foundation;

namespace AppKit
{
	public class NSMenu : NSObject
	{
		readonly List<NSMenuItem> items = new List<NSMenuItem>();

		public NSMenuItem[] Items
		{
			get { return items.ToArray(); }
		}

		public void AddItem(NSMenuItem item)
		{
			items.Add(item);
		}
	}

	public class NSMenuItem : NSObject
	{
		public NSMenuItem()
		{
			Title = string.Empty;
			KeyEquivalent = string.Empty;
		}

		public NSMenuItem(string title, string keyEquivalent)
		{
			Title = title;
			KeyEquivalent = keyEquivalent;
		}

		public string Title { get; set; }

		public string KeyEquivalent { get; set; }

		public NSEventModifierMask KeyEquivalentModifierMask { get; set; }
	}

	public partial class NSApplication
	{
		public NSMenu MainMenu { get; set; }
	}

	public partial class NSEvent
	{
		public string Characters { get; set; }

		public string CharactersIgnoringModifiers { get; set; }

		public ushort KeyCode { get; set; }

		public NSEventModifierMask ModifierFlags { get; set; }

		/// <summary>
		/// The characters of the event (the keyboard layout of index 0).
		/// </summary>
		public string GetCharacters(int index)
		{
			return Characters ?? string.Empty;
		}
	}
}
