/*
 * Reports whether a type converter accepts a value for an argument; any exception counts as
 * invalid.
 */
using System.ComponentModel;
using System.Globalization;
using AutomationManager.Workflow.ActivityAccessors;

namespace AutomationManager.Workflow.Utilities
{
  public static class TypeConverterExtensions
  {
    public static bool IsValidWithCurrentCulture(this TypeConverter converter, object value, InArgumentDescription argument)
    {
      bool isValid = true;

      try
      {
        if (argument.StorageType == typeof(double))
        {
          // Double input is parsed and re-formatted with the current culture, so "1,5" passes
          // under a comma-decimal culture. A null value throws here and is therefore invalid.
          value = double.Parse(value.ToString(), CultureInfo.CurrentCulture).ToString();
        }

        if (value == null || converter.CanConvertFrom(value.GetType()))
        {
          converter.ConvertFrom(value);
        }
        else
        {
          isValid = false;
        }
      }
      catch
      {
        isValid = false;
      }

      return isValid;
    }
  }
}
