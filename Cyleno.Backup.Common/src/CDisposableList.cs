using System;
using System.Collections.Generic;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Disposes the objects added to it, the last added first.
    /// </summary>
    public class CDisposableList : IDisposable
    {
        private readonly List<IDisposable> m_items = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            if (item != null)
                m_items.Add(item);
        }

        public void Dispose()
        {
            for (int i = m_items.Count - 1; i >= 0; i--)
            {
                try
                {
                    m_items[i].Dispose();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "Failed to dispose object.");
                }
            }
            m_items.Clear();
        }
    }
}
