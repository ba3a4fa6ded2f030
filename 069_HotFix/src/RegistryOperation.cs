/*
 * Applies one reversible registry change, either setting or deleting a named value under
 * HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER. Construction parses the action name, a full value path
 * and an optional kind, then attaches three handlers to the inherited backup, install and rollback
 * delegates. The backup handler records the value's current data and kind, the install handler
 * writes or deletes the value, and the rollback handler uses the recorded data to put back or
 * remove what install changed. The handlers share state through m_oldValue and m_regType, so
 * rollback can only restore what an earlier backup recorded.
 */
using System;
using Microsoft.Win32;
using Cyleno.HotFix.Dialogs.Serialization;

namespace HotFix
{
    class RegistryOperation : HotFixOperation
    {
        /// <summary>
        /// Unrecognised action strings map to None, which the install and rollback switches ignore,
        /// so such an operation does nothing.
        /// </summary>
        private enum RegAction
        {
            None = 0,
            SetValue = 1,
            DeleteValue
        }

        private const string Kind_String = "String";
        private const string Kind_Dword = "Dword";

        private RegAction m_action;
        private string m_regHKey;
        private string m_regSubKey;
        private string m_regValue;
        /// <summary>
        /// Starts as the kind given to the constructor, but BackupOp replaces it with the kind the
        /// existing value actually has.
        /// </summary>
        private RegistryValueKind m_regType;
        /// <summary>
        /// Stays null when backup found no existing value; rollback reads null as "the value did
        /// not exist before".
        /// </summary>
        private object m_oldValue;
        private string m_newValue;

        public RegistryOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string action, string regPath, string value)
        {
            Init(logFunc, progEventFunc, action, regPath, value, "");
        }

        public RegistryOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string action, string regPath, string value, string kind)
        {
            Init(logFunc, progEventFunc, action, regPath, value, kind);
        }

        /// <summary>
        /// The three-argument and four-argument constructors both end here; an empty kind yields
        /// RegistryValueKind.None.
        /// </summary>
        private void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string action, string regPath, string value, string kind)
        {
            WriteLine = logFunc;
            status = progEventFunc;

            m_action = StringToAction(action);

            SplitRegistryPath(regPath, out m_regHKey, out m_regSubKey, out m_regValue);

            m_newValue = value;
            m_oldValue = null;
            m_regType = StringToValueKind(kind);

            // Handlers are combined with +, so they join any already attached to these delegates
            // instead of replacing them.
            this.BackupOperation = this.BackupOperation + new OperatonFunction(this.BackupOp);
            this.InstallOperation = this.InstallOperation + new OperatonFunction(this.InstallOp);
            this.RollbackOperation = this.RollbackOperation + new OperatonFunction(this.RollbackOp);
        }

        /// <summary>
        /// When the subkey is missing or has no matching value, m_oldValue stays null and m_regType
        /// keeps the constructor's kind.
        /// </summary>
        void BackupOp()
        {
            RegistryKey regHKey = StringToRegistryKey(m_regHKey);
            // OpenSubKey returns null when the subkey is missing; then no value is found.
            using (RegistryKey regKey = regHKey.OpenSubKey(m_regSubKey, true))
            {
                // check value exists in this subkey
                bool bValueIsFound = false;
                string[] valueNames = regKey != null ? regKey.GetValueNames() : new string[0];
                foreach (string name in valueNames)
                {
                    // Registry value names are case-insensitive, so the match ignores case.
                    if (String.Compare(name, m_regValue, true) == 0)
                    {
                        bValueIsFound = true;
                        break;
                    }
                }

                if (bValueIsFound)
                {
                    // save old settings for the value
                    m_oldValue = regKey.GetValue(m_regValue);
                    // Recording the real kind lets install and rollback write the same kind back;
                    // for example, an existing DWord overrides a kind of "String".
                    m_regType = regKey.GetValueKind(m_regValue);
                }
            }
        }

        void InstallOp()
        {
            switch (m_action)
            {
                case RegAction.SetValue:
                    // check property and get it's value
                    string newValue = CheckPropertyAndGet(m_newValue);

                    // old value is needed if type is not set in UI
                    if ((m_regType == RegistryValueKind.DWord)
                        && string.IsNullOrEmpty(newValue))
                    {
                        // An empty DWord would make Int32.Parse fail, so the existing value's text
                        // is written back unchanged.
                        newValue = m_oldValue.ToString();
                    }
                    DoActionSetValue(newValue);
                    break;
                case RegAction.DeleteValue:
                    DoActionDeleteValue();
                    break;
            }
        }

        void RollbackOp()
        {
            switch (m_action)
            {
                case RegAction.SetValue:
                    // No kind or no recorded data means the value was absent before install, so
                    // undoing the set deletes it.
                    if (m_regType == RegistryValueKind.None || m_oldValue == null)
                    {
                        DoActionDeleteValue();
                    }
                    else
                    {
                        // Old data is passed as text; for a DWord, an int such as 42 becomes "42"
                        // and is parsed back to 42 when it is written.
                        DoActionSetValue(m_oldValue.ToString());
                    }
                    break;
                case RegAction.DeleteValue:
                    if (m_oldValue != null)
                    {
                        DoActionSetValue(m_oldValue.ToString());
                    }
                    break;
            }
        }

        #region Actions with reg

        /// <summary>
        /// The value kind comes from m_regType rather than from the argument, so the same string is
        /// stored as text or parsed as a 32-bit integer.
        /// </summary>
        void DoActionSetValue(string newValue)
        {
            WriteLine(string.Format("Opening hkey '{0}', subkey '{1}'.", m_regHKey, m_regSubKey));
            RegistryKey regHKey = StringToRegistryKey(m_regHKey);
            using (RegistryKey regKey = regHKey.OpenSubKey(m_regSubKey, true))
            {
                switch (m_regType)
                {
                    case RegistryValueKind.String:
                        WriteLine(string.Format("Setting String value {0} = '{1}'.", m_regValue, newValue));
                        regKey.SetValue(m_regValue, newValue, m_regType);
                        break;
                    case RegistryValueKind.DWord:
                        WriteLine(string.Format("Setting DWORD value {0} = {1}.", m_regValue, newValue));
                        // Int32.Parse takes decimal text such as "8080"; text that is not a number
                        // throws here.
                        regKey.SetValue(m_regValue, Int32.Parse(newValue), m_regType);
                        break;
                    // Kinds other than String and DWord, such as one recorded by backup, are only
                    // logged and nothing is written.
                    default:
                        WriteLine("Unknown registry value type.");
                        break;
                }
            }
        }

        void DoActionDeleteValue()
        {
            WriteLine(string.Format("Opening hkey '{0}', subkey '{1}'.", m_regHKey, m_regSubKey));
            RegistryKey regHKey = StringToRegistryKey(m_regHKey);
            using (RegistryKey regKey = regHKey.OpenSubKey(m_regSubKey, true))
            {
                if (regKey != null)
                {
                    WriteLine(string.Format("Deleting value: '{0}'.", m_regValue));
                    // Passing false means a value that is already absent raises no exception, so
                    // repeating a delete or rollback is harmless.
                    regKey.DeleteValue(m_regValue, false);
                }
                else
                {
                    WriteLine("Subkey cannot be found.");
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Matching ignores case, so "setvalue" and "SetValue" both select SetValue.
        /// </summary>
        RegAction StringToAction(string action)
        {
            WriteLine(string.Format("Action with registry: '{0}'.", action));
            RegAction regAction = RegAction.None;
            if (String.Compare(action, "SetValue", true) == 0)
            {
                regAction = RegAction.SetValue;
            }
            else if (String.Compare(action, "DeleteValue", true) == 0)
            {
                regAction = RegAction.DeleteValue;
            }
            else
            {
                WriteLine(string.Format("Action {0} is not supported yet.", action));
            }
            return regAction;
        }

        RegistryValueKind StringToValueKind(string kind)
        {
            RegistryValueKind regKind = RegistryValueKind.None;
            // An empty kind skips logging and returns None; an unrecognised kind also returns None
            // after logging.
            if (kind.Length > 0)
            {
                WriteLine(string.Format("Value kind: '{0}'.", kind));
                if (String.Compare(kind, Kind_Dword, true) == 0)
                {
                    regKind = RegistryValueKind.DWord;
                }
                else if (String.Compare(kind, Kind_String, true) == 0)
                {
                    regKind = RegistryValueKind.String;
                }
                else
                {
                    WriteLine(string.Format("Value kind {0} is not supported yet.", kind));
                }
            }
            return regKind;
        }

        /// <summary>
        /// The last backslash separates the value name and the first one separates the hive. For
        /// example, "HKEY_CURRENT_USER\Software\App\Level" gives the hive "HKEY_CURRENT_USER", the
        /// subkey "Software\App" and the value "Level".
        /// </summary>
        void SplitRegistryPath(string regPath, out string regHKey, out string regSubKey, out string regValue)
        {
            WriteLine("Splitting registry path...");
            int slashInd = regPath.LastIndexOf('\\');
            regSubKey = regPath.Substring(0, slashInd);
            regValue = regPath.Substring(slashInd + 1);

            // This search runs on the path with the value name already removed, so a value name
            // that contains no backslash cannot affect it.
            slashInd = regSubKey.IndexOf('\\');
            regHKey = regSubKey.Substring(0, slashInd);
            regSubKey = regSubKey.Substring(slashInd + 1);
        }

        /// <summary>
        /// Returns the static root key objects; callers open subkeys from them and do not dispose
        /// the roots.
        /// </summary>
        RegistryKey StringToRegistryKey(string regHKeyStr)
        {
            RegistryKey regKey;
            if (String.Compare(regHKeyStr, "HKEY_LOCAL_MACHINE", true) == 0)
            {
                regKey = Registry.LocalMachine;
            }
            else if (String.Compare(regHKeyStr, "HKEY_CURRENT_USER", true) == 0)
            {
                regKey = Registry.CurrentUser;
            }
            else
            {
                // Any other hive name, such as HKEY_CLASSES_ROOT, throws with that name as the
                // message.
                throw new NotImplementedException(regHKeyStr);
            }
            return regKey;
        }

        // if the value is a property name in square brackets,
        // returns the stored value of that property
        private string CheckPropertyAndGet(string value)
        {
            // Requiring a length over 2 means "[]" and shorter strings are returned unchanged as
            // literal values.
            if ((value.Length > 2) && ('[' == value[0]) && (']' == value[value.Length - 1]))
            {
                string property = value.Substring(1, value.Length - 2);
                // The value is cleared first, so a missing property or a failed read gives an
                // empty string rather than the bracketed name.
                value = "";
                WriteLine(string.Format("Getting value of property '{0}'...", property));
                SerializationManager sm = new SerializationManager();
                try
                {
                    // Properties are reloaded from storage on every call; for "[Port]" the key
                    // looked up is "Port".
                    System.Collections.Generic.Dictionary<string, string> properties = sm.Read();
                    if (properties.ContainsKey(property))
                    {
                        value = properties[property];
                    }
                }
                catch (Exception e)
                {
                    WriteLine(string.Format("Failed. {0}", e.Message));
                }
                if (value.Length > 0)
                {
                    WriteLine(string.Format("Value is '{0}'...", value));
                }
                else
                {
                    WriteLine("Property is empty.");
                }
            }
            return value;
        }

        #endregion
    }
}
