/*
 * Converts between an enum value and a bool for two-way bindings. The converter parameter is the
 * name of an enum member. Convert reports whether the bound value equals that member. ConvertBack
 * returns that member whatever bool comes in.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Cysaren.Shell.WPF.Controls {

   public class EnumToBooleanConverter : IValueConverter {

      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
         string parameterString = parameter as string;
         if (parameterString == null)
            return DependencyProperty.UnsetValue;

         // Value must be non-null because its runtime type is read. A number that names no member
         // yields UnsetValue.
         if (Enum.IsDefined(value.GetType(), value) == false)
            return DependencyProperty.UnsetValue;

         object parameterValue = Enum.Parse(value.GetType(), parameterString);

         return parameterValue.Equals(value);
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
         string parameterString = parameter as string;
         if (parameterString == null)
            return DependencyProperty.UnsetValue;

         // Example: with parameter "Large", both true and false convert back to the Large member
         // of targetType.
         return Enum.Parse(targetType, parameterString);
      }

   }
}
