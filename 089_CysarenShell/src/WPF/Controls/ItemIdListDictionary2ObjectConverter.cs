/*
 * A one-way multi-binding converter that looks up an ItemIdList (values[1]) in a dictionary keyed
 * by ItemIdList (values[0]). It returns null when either input has the wrong type or the key is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Cysaren.Shell;

namespace Cysaren.Shell.WPF.Controls {
   internal class ItemIdListDictionary2ObjectConverter : IMultiValueConverter {
      public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
         // Values must hold at least two entries, or indexing throws.
         Dictionary<ItemIdList, object> dictionary = values[0] as Dictionary<ItemIdList, object>;
         if (dictionary == null) { return null; }
         ItemIdList pidl = values[1] as ItemIdList;
         if (pidl == null) { return null; }
         object result = null;
         // The match depends on ItemIdList's equality and hash code. On a miss, result stays null.
         dictionary.TryGetValue(pidl, out result);
         return result;
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
         throw new NotSupportedException();
      }
   }
}
