/*
 * Loads an assembly from a file path, creates an instance of a named class through its
 * parameterless constructor, and calls a named method on it with arguments built from strings. The
 * constructor subscribes ExecuteInstall and ExecuteRollback to the base class's InstallOperation
 * and RollbackOperation delegates. Both handlers go through InvokeAssembly, which differs only in
 * the action passed to PreparParams. PreparParams filters the strings by the {installonly} and
 * {rollbackonly} markers, and GetConvertedParameter turns them into typed values by prefix, with
 * [registry] reading a value under HKEY_LOCAL_MACHINE. All logging goes through WriteLine, which
 * is set from the supplied delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;

namespace HotFix
{
    /// <summary>
    /// Load assembly from file and invoke a specified method.
    /// </summary>
    public class ExecuteAssemblyOperation : HotFixOperation
    {
        /// <summary>
        /// Файл с библиотекой.
        /// </summary>
        private string m_strAssembly;

        /// <summary>
        /// Класс.
        /// </summary>
        private string m_strClassName;

        /// <summary>
        /// Метод.
        /// </summary>
        private string m_strMethod;

        /// <summary>
        /// Параметры методы.
        /// </summary>
        private List<string> m_lstParams;

        /// <summary>
        /// Выбранные действия.
        /// </summary>
        private enum Actions { Backup, Install, Rollback, Commit };

        // *** Public methods ***

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="logFunc">Функция вывода лога.</param>
        /// <param name="progEventFunc">Функция прогресса.</param>
        /// <param name="strAssemblyName">Файл с библиотекой.</param>
        /// <param name="strClassName">Имя класса.</param>
        /// <param name="strMethod">Имя метода.</param>
        /// <param name="lstParams">Параметры метода.</param>
        public ExecuteAssemblyOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string strAssemblyName,
            string strClassName,
            string strMethod,
            List<string> lstParams)
        {
            // WriteLine and status are members taken from the constructor arguments; every message
            // written by this class goes through WriteLine.
            WriteLine = logFunc;
            status = progEventFunc;
            m_strAssembly = strAssemblyName;
            m_strClassName = strClassName;
            m_strMethod = strMethod;
            // The list is kept by reference rather than copied, so changes the caller makes to it
            // before install or rollback change the arguments that are passed.
            m_lstParams = lstParams;
            // Install and rollback use the same assembly, class and method; only the filtered
            // argument list differs between them.
            this.InstallOperation += new OperatonFunction(this.ExecuteInstall);
            this.RollbackOperation += new OperatonFunction(this.ExecuteRollback);
        }

        /// <summary>
        /// Выполняет метод установки.
        /// </summary>
        public void ExecuteInstall()
        {
            // For Install, parameters marked {installonly} are kept with the marker removed, and
            // those marked {rollbackonly} are dropped.
            this.InvokeAssembly(Actions.Install);
        }

        /// <summary>
        /// выполняет метод отката.
        /// </summary>
        public void ExecuteRollback()
        {
            this.InvokeAssembly(Actions.Rollback);
        }

        // *** Private methods ***

        /// <summary>
        /// Загружает библиотеку и вызывает метод.
        /// </summary>
        /// <param name="action">Выполняемое действие.</param>
        private void InvokeAssembly(Actions action)
        {
            try
            {
                WriteLine("ExecuteAssemblyOperation: Loading assembly '" + m_strAssembly + "'...");

                // Load assembly.
                Assembly asm = Assembly.LoadFrom(m_strAssembly);

                WriteLine("ExecuteAssemblyOperation: Getting class '" + m_strClassName + "'...");

                // Get class.
                Type t = asm.GetType(m_strClassName);

                WriteLine("ExecuteAssemblyOperation: Creating instance...");

                // Create instance.
                object obj = Activator.CreateInstance(t);

                WriteLine("ExecuteAssemblyOperation: Preparing params...");

                // Prepare method params.
                object[] objParams = this.PreparParams(action);

                WriteLine("ExecuteAssemblyOperation: Invoking method '" + m_strMethod + "'...");

                // Invoke method.
                t.InvokeMember(
                    m_strMethod,
                    BindingFlags.InvokeMethod,
                    null,
                    obj,
                    objParams);

                WriteLine("ExecuteAssemblyOperation: Method has been invoked successfully.");
            }
            catch (Exception ex)
            {
                // Rethrowing the inner exception makes a failure inside the invoked method reach
                // the caller as its own exception type instead of the reflection wrapper.
                WriteLine("ExecuteAssemblyOperation: Catch error: '" + ex.Message + "'.");

                if (null != ex.InnerException)
                    throw ex.InnerException;
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Подготавливает параметры для вызова методы.
        /// Параметры могут содержать заранее переведенные идентификаторы в объекты. Для этот ставят префикс:
        /// [int] - C# integer object
        /// [bool] - C# boolean object
        /// [string] - C# string object
        /// [registry] - Значение параметра в реестре.
        /// </summary>
        /// <param name="action">Выполняемое действие.</param>
        /// <returns>Массив объектов.</returns>
        private object[] PreparParams(Actions action)
        {
            // Parameters are handled in list order, so argument positions follow the source order
            // once skipped entries are removed. For example, ["[int]1{installonly}",
            // "[int]2{rollbackonly}", "x"] gives [1, "x"] on install and [2, "x"] on rollback.
            List<object> lstConvertedParams = new List<object>();

            // Переводим символьные параметры в числовые...
            for (int nIndex = 0; nIndex < this.m_lstParams.Count; ++nIndex)
            {
                switch (action)
                {
                    case Actions.Install:
                        // The marker is matched anywhere in the string, and Replace removes every
                        // occurrence of it. If a string carries both markers, it counts as
                        // install-only here and keeps the {rollbackonly} text.
                        if (this.m_lstParams[nIndex].Contains("{installonly}"))
                        {
                            string strParam = this.m_lstParams[nIndex].Replace("{installonly}", "");
                            lstConvertedParams.Add(GetConvertedParameter(strParam));
                        }
                        else if (this.m_lstParams[nIndex].Contains("{rollbackonly}"))
                        {
                            // The skipped parameter is left out entirely, so every later argument
                            // moves one position left.
                            continue;
                        }
                        else
                        {
                            lstConvertedParams.Add(GetConvertedParameter(this.m_lstParams[nIndex]));
                        }
                        break;
                    case Actions.Rollback:
                        if (this.m_lstParams[nIndex].Contains("{rollbackonly}"))
                        {
                            string strParam = this.m_lstParams[nIndex].Replace("{rollbackonly}", "");
                            lstConvertedParams.Add(GetConvertedParameter(strParam));
                        }
                        else if (this.m_lstParams[nIndex].Contains("{installonly}"))
                        {
                            continue;
                        }
                        else
                        {
                            lstConvertedParams.Add(GetConvertedParameter(this.m_lstParams[nIndex]));
                        }
                        break;
                    // For Backup and Commit, every parameter is converted with any marker text
                    // still in it, because nothing here strips it.
                    default:
                        lstConvertedParams.Add(GetConvertedParameter(this.m_lstParams[nIndex]));
                        break;
                }
            }

            if (null != lstConvertedParams)
            {
                // An empty list produces an empty array, so the method is invoked with no
                // arguments.
                if (0 < lstConvertedParams.Count)
                {
                    WriteLine("ExecuteAssemblyOperation: ...prepaired.");
                    return lstConvertedParams.ToArray();
                }
                else
                {
                    WriteLine("ExecuteAssemblyOperation: ...empty params.");
                    return new object[0];
                }
            }
            else
            {
                WriteLine("ExecuteAssemblyOperation: ...null params.");
                return new object[0];
            }
        }

        /// <summary>
        /// Конвертирует параметр в необходимый объект.
        /// [int] - C# integer object
        /// [bool] - C# boolean object
        /// [string] - C# string object
        /// [registry] - Значение параметра в реестре.
        /// </summary>
        /// <param name="strParameter">Параметр, расм. выше.</param>
        /// <returns>Объект</returns>
        private object GetConvertedParameter(string strParameter)
        {
            object objConvertedParam = null;

            // Prefixes are tested in the order registry, int, bool, string, and only the first
            // match is removed. For example, "[int][string]7" strips [int], fails to parse
            // "[string]7" and passes that text as a string.
            if (strParameter.Contains("[registry]"))
            {
                string strParam = strParameter.Replace("[registry]", "");
                objConvertedParam = GetRegistryParameter(strParam);
            }
            else if (strParameter.Contains("[int]"))
            {
                string strParam = strParameter.Replace("[int]", "");

                // Convert to integer.
                int nResult;
                // A failed parse falls back to the stripped text, so "[int]12a" passes the string
                // "12a" and the argument type becomes string.
                bool bResult = Int32.TryParse(strParam, out nResult);
                if (bResult)
                    objConvertedParam = nResult;
                else
                    objConvertedParam = strParam;
            }
            else if (strParameter.Contains("[bool]"))
            {
                string strParam = strParameter.Replace("[bool]", "");

                // Convert to boolean.
                bool bResult;
                // bool.TryParse accepts "true" and "false" in any letter case, so "[bool]True"
                // gives true, while "[bool]yes" passes the string "yes".
                bool bIsParsed = bool.TryParse(strParam, out bResult);
                if (bIsParsed)
                    objConvertedParam = bResult;
                else
                    objConvertedParam = strParam;
            }
            else if (strParameter.Contains("[string]"))
            {
                objConvertedParam = strParameter.Replace("[string]", "");
            }
            else
            {
                // Text without any prefix is passed unchanged as a string.
                objConvertedParam = strParameter;
            }

            return objConvertedParam;
        }

        /// <summary>
        /// Получает значение параметра в реестре.
        /// </summary>
        /// <param name="strRegPath">Путь к параметру в HKEY_LOCAL_MACHINE, напр.: SOFTWARE\MyApp\MyValName </param>
        /// <returns>Объект - значение параметра или null</returns>
        private object GetRegistryParameter(string strRegPath)
        {
            object objConvertedParam = null;

            // The last backslash, or the last slash only when no backslash exists, splits the key
            // path from the value name. "SOFTWARE\MyApp\MyValName" gives key "SOFTWARE\MyApp" and
            // value "MyValName"; with neither separator the method returns null without reading
            // the registry.
            int nKeyIndex = strRegPath.LastIndexOf('\\');
            if (-1 == nKeyIndex)
                nKeyIndex = strRegPath.LastIndexOf('/');

            if (-1 != nKeyIndex)
            {
                string strPath = strRegPath.Substring(0, nKeyIndex);
                string strValue = strRegPath.Substring(nKeyIndex + 1);
                RegistryKey key = null;
                try
                {
                    // OpenSubKey returns null for a missing key, so the GetValue call that follows
                    // throws and lands in the catch. A missing value name makes GetValue return
                    // null.
                    key = Registry.LocalMachine.OpenSubKey(strPath);
                    objConvertedParam = key.GetValue(strValue);
                }
                catch (Exception ex)
                {
                    WriteLine("ExecuteAssemblyOperation: Catch error: '" + ex.Message + "'.");
                    WriteLine("ExecuteAssemblyOperation: Path = '" + strRegPath + "'.");
                    WriteLine("ExecuteAssemblyOperation: Key = '" + strPath + "'.");
                    WriteLine("ExecuteAssemblyOperation: Value = '" + strValue + "'.");
                    // Only the message survives in the new exception. InvokeAssembly logs it again
                    // and rethrows it as is, because it has no inner exception.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // The key is closed whether or not the read succeeded; the null check covers a
                    // key that was never opened.
                    if (null != key)
                        key.Close();
                }

            }

            return objConvertedParam;
        }


        // *** Win API ***

        /// <summary>
        /// Заплатка использования MessageBox.Show в этом классе.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern uint MessageBoxW(IntPtr hWnd, String text, String caption, int options);
    }
}
