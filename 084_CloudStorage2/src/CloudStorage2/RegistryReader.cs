/*
 * Reads string values from the current user's registry hive and checks a time-zone flag under the
 * local machine hive, turning a missing key or a failed read into an empty string or false instead
 * of an exception.
 */
using Microsoft.Win32;
using System;
namespace CloudStorage2
{
  internal sealed class RegistryReader
  {
    public static string ReadRegistryString(string keyPath, string valueName)
    {
      return RegistryReader.ReadValue(Registry.CurrentUser, keyPath, valueName);
    }

    private static string ReadValue(RegistryKey root, string keyPath, string valueName)
    {
      RegistryKey registryKey = root.OpenSubKey(keyPath);
      if (registryKey == null)
        return string.Empty;
      string str;
      try
      {
        // A missing value yields the empty-string default, and ToString turns whatever type is
        // stored into text.
        str = registryKey.GetValue(valueName, (object) string.Empty).ToString();
      }
      catch (Exception ex)
      {
        str = string.Empty;
      }
      return str;
    }

    public static bool IsDaylightTimeDisabled()
    {
      RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\TimeZoneInformation");
      bool disabled = false;
      if (registryKey != null)
      {
        disabled = (int) registryKey.GetValue("DynamicDaylightTimeDisabled", (object) 0) == 1;
        registryKey.Close();
      }
      return disabled;
    }
  }
}
