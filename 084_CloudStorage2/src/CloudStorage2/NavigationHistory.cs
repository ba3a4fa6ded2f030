/*
 * Keeps a stack of history entries, caching the top one in current; Push accepts only page ids 0
 * and 1, and Pop removes the top. While nothing is current, mode reads and writes go to emptyMode
 * instead, which Pop sets to 4 once the stack drains and Reset clears.
 */
namespace CloudStorage2
{
    internal sealed class NavigationHistory
    {
        private ObjectList2 entries = new ObjectList2();
        private HistoryEntry current = null;
        private int emptyMode = 0;
        
        public void Push(int pageId)
        {
            // Other page ids are silently ignored.
            if (pageId == 0 || pageId == 1)
            {
                entries.Add(new HistoryEntry(pageId));
                current = (HistoryEntry)entries[entries.Count - 1];
            }
        }
        
        public void Pop()
        {
            if (entries.Count > 0)
            {
                entries.RemoveAt(entries.Count - 1);
                current = entries.Count > 0 ? (HistoryEntry)entries[entries.Count - 1] : null;
                if (current == null) emptyMode = 4;
            }
        }
        
        public void Visit()
        {
            // Needs a current entry; before any Push, current is null and this throws.
            current.Visits++;
        }
        
        public int CurrentVisits()
        {
            return current.Visits;
        }
        
        public int Depth()
        {
            return entries.Count;
        }
        
        public bool HasCurrent()
        {
            return current != null;
        }
        
        public bool IsEmpty()
        {
            // A Pop that drains the stack leaves emptyMode at 4, so this stays false until Reset.
            return current == null && entries.Count == 0 && emptyMode == 0;
        }
        
        public void Reset()
        {
            entries.Clear();
            current = null;
            emptyMode = 0;
        }
        
        public int CurrentMode()
        {
            if (current == null) return emptyMode; else return current.Mode;
        }
        
        public void SetCurrentMode(int mode)
        {
            if (current != null)
            {
                current.Mode = mode;
            }
            else
            {
                emptyMode = mode;
            }
        }
    }
}
