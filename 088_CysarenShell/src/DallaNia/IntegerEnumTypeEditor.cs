using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Diagnostics.CodeAnalysis;

namespace DallaNia
{
	/// <summary>
	/// Pairs an enum member's name with its integer value; ToString supplies the text the list box
	/// shows.
	/// </summary>
	internal class FlagItem
	{
		private string mName;
		private int mValue;

		public FlagItem(string pName, int pValue)
		{
			mName = pName;
			mValue = pValue;
		}

		public override string ToString()
		{
			return mName;
		}

		public int FlagValue
		{
			get
			{
				return mValue;
			} // End of get
		}
	} // End of class FlagItem

	internal class FlagCheckedListBox
		: CheckedListBox
	{
		public FlagCheckedListBox()
		{
			this.CheckOnClick = true;
		}

		public void PopulateFromEnum(Enum poEnum)
		{
			this.Items.Clear();
			// One box per enum name, ticked when the current value contains that member. A
			// zero-valued member is always ticked, since HasFlag of zero is true.
			foreach(string lsName in Enum.GetNames(poEnum.GetType()))
			{
				Enum loItemEnum = (Enum) Enum.Parse(poEnum.GetType(), lsName);
				// Convert.ChangeType to int throws for enums whose values do not fit in an int.
				int liValue = (int) Convert.ChangeType(loItemEnum, typeof(int));
				this.Items.Add(new FlagItem(lsName, liValue), poEnum.HasFlag(loItemEnum));
			} // End of foreach
		}

		/// <summary>
		/// ORs the values of ticked items, so nothing ticked gives 0; ticking 1 and 4 gives 5.
		/// </summary>
		public int GetCheckedValue()
		{
			int liResult = 0;
			foreach(FlagItem loItem in this.CheckedItems)
			{
				liResult |= loItem.FlagValue;
			}
			return liResult;
		}
	} // End of class FlagCheckedListBox

	/// <summary>
	/// Provides extended UI support for typed based properties.
	/// </summary>
	internal class FlagsEditor
		: UITypeEditor
	{
		FlagCheckedListBox mCheckedListBox;

		public FlagsEditor()
		{
			// Create the CheckedListBox that will serve as the drop-down UI for this editor
			mCheckedListBox = new FlagCheckedListBox();
			mCheckedListBox.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// Shows the drop-down UI
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// Get the editor service
			IWindowsFormsEditorService oService = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service or a property descriptor nothing can be shown, and null
			// is returned.
			if(oService == null || context == null || context.PropertyDescriptor == null) return null;

			// Converts the current value to the property's own enum type so its names and flags
			// can be listed.
			Enum loEnumValue = (Enum) Convert.ChangeType(value, context.PropertyDescriptor.PropertyType);
			mCheckedListBox.PopulateFromEnum(loEnumValue);
			// Blocks until the drop-down closes; the ticked boxes are then read back.
			oService.DropDownControl(mCheckedListBox);
			// Returns a plain int rather than the enum value.
			return mCheckedListBox.GetCheckedValue();
		}

		/// <summary>
		/// Indicates whether the UITypeEditor provides a form-based (modal) dialog, drop down dialog, or no UI outside of the
		/// properties window.
		/// </summary>
		/// <param name="context">A type descriptor through which additional context can be provided.</param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	} // End of class FlagsEditor
}
