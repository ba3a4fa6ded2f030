using System;
using System.Windows.Data;
using System.Globalization;
using Cysaren.Shell;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// This converts an ItemIdList or an absolute path to its full text representation including the currently typed path,
    /// for selected items to be entered in the parent suggestion-enabled control’s input field.
    /// </summary>
    class ItemIdListSuggestTextValueConverter : IMultiValueConverter
    {

        /// <summary>
        /// Joins the folder part of the typed text (values[1]) with the item's address-bar name.
        /// For example, the typed text "C:\Wi" with the item "Windows" gives "C:\Windows". A
        /// non-ItemIdList value returns its own ToString.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            String path = string.Empty;
            if (values[1] != null) {

                String filter = (String)values[1];
                path = filter;
                if (!path.EndsWith("\\"))
                {
                    // With no backslash, pos is -1 and the prefix becomes empty, so only the item
                    // name is used.
                    int pos = path.LastIndexOf("\\");
                    path = path.Substring(0, pos + 1);
                }

            }
            if (values[0] is ItemIdList) return path + ((ItemIdList)values[0]).GetDisplayName(ItemIdList.DisplayNameFormat.ParentRelativeForAddressBar);
            else return values[0].ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only: the text in the field is never turned back into an item.
            throw new NotSupportedException();
        }
    }
}
