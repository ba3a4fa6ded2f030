/*
 * Holds one history page's visit count and mode; the mode starts at 3 for page 1, else 1.
 */
namespace CloudStorage2
{
    internal sealed class HistoryEntry
    {
        public int PageId = 0;
        public int Visits = 0;
        public int Mode = 1;
        public HistoryEntry(int pageId)
        {
            PageId = pageId;
            if (pageId == 1)
            {
                Mode = 3;
            }
        }
    }
}
