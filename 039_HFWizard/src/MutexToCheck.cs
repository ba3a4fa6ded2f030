/*
 * Keeps a static pool of mutex names paired with messages, and tests whether a named system mutex
 * currently exists. AddToPool drops pairs with an empty name or message. It also replaces any
 * earlier entry with the same name, so names in the pool stay unique. GetAllMutexes hands out a
 * snapshot array. IsMutexExist opens the mutex only to test for it and closes the handle at once.
 */
using System.Collections.Generic;
using HotFix;

namespace HFWizard
{
    class MutexToCheck : LoggerClass
    {
        // pool of all mutex names and messages to check
        static private List<MutexToCheck> s_pool = new List<MutexToCheck>();
        // mutex name
        private string m_strName;
        // message
        private string m_strMessage;

        public string Name
        {
            get
            {
                return m_strName;
            }
        }
        public string Message
        {
            get
            {
                return m_strMessage;
            }
        }

        public MutexToCheck()
            : base("", "")
        {
        }
        public MutexToCheck(string strName, string strMessage)
            : base("", "")
        {
            m_strName = strName;
            m_strMessage = strMessage;
        }

        static public void ClearPool()
        {
            s_pool.Clear();
        }
        static public void AddToPool(string strName, string strMessage)
        {
            AddToPool(new MutexToCheck(strName, strMessage));
        }

        static public void AddToPool(MutexToCheck mutex)
        {
            if (mutex.Name.Length > 0 && mutex.Message.Length > 0)
            {
                foreach (MutexToCheck oldMutex in s_pool)
                {
                    if (oldMutex.Name == mutex.Name)
                    {
                        // Breaking right after Remove keeps the foreach valid, because going on
                        // with the enumeration after changing the list would throw
                        // InvalidOperationException.
                        s_pool.Remove(oldMutex);
                        break;
                    }
                }
                s_pool.Add(mutex);
            }
        }
        static public MutexToCheck[] GetAllMutexes()
        {
            // ToArray returns a copy, so later pool changes do not affect arrays already handed
            // out.
            return s_pool.ToArray();
        }


        // check existence of mutex with specified name
        public bool IsMutexExist()
        {
            // Starts true and turns false only when OpenExisting throws
            // WaitHandleCannotBeOpenedException; other exceptions from OpenExisting reach the
            // caller after the finally block runs.
            bool isUnlocked = true;
            System.Threading.Mutex mutex = null;

            if (0 == Name.Length)
            {
                WriteLine("Warning! Mutex name is empty string!");
                return false;
            }

            WriteLine(string.Format("Checking mutex \"{0}\" existence...", Name));
            try
            {
                mutex = System.Threading.Mutex.OpenExisting(Name);
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                isUnlocked = false;
                WriteLine(string.Format("Mutex \"{0}\" was not detected.", Name));
            }
            finally
            {
                if (null != mutex)
                {
                    mutex.Close();
                    mutex = null;
                }
            }

            return isUnlocked;
        }
    }
}
