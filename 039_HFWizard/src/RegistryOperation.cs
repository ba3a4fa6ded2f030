/*
 * Describes one registry step of a hotfix: an action kind, a root hive and a key path, all fixed
 * at construction and then only readable through properties.
 */
using System.Security;
using Microsoft.Win32;
using HotFix;

namespace HFWizard
{
    class RegistryOperation : HotFixOperation
    {
        /// <summary>
        /// Helping enum
        /// </summary>
        public enum RegistryOperationType  { rotCreateKey, rotDeleteKey, rotWriteValue, rotDeleteValue };
        /// <summary>
        /// Set only by the constructor, so an instance's action kind never changes.
        /// </summary>
        private RegistryOperationType m_rotType;
        public RegistryOperationType OperationType
        {
            get
            {
                return m_rotType;
            }
        }

        private RegistryHive m_hive;
        public RegistryHive Hive
        {
            get
            {
                return m_hive;
            }
        }

        private string m_strKeyName = null;
        public string KeyName
        {
            get
            {
                return m_strKeyName;
            }
        }


        /// <summary>
        /// Stores the arguments unchecked, so a null or empty key name reaches KeyName as given.
        /// </summary>
        public RegistryOperation(RegistryOperationType rotType , RegistryHive hive, string strKeyName)
        {
            m_rotType = rotType;
            m_strKeyName = strKeyName;
            m_hive = hive;
        }

        private void CreateKey()
        {
        }

        private void DeleteKey()
        {
            
        }
    }
}
