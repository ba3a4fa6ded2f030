namespace Cysaren.Shell
{
    public partial class ShellListItem
    {
        private bool m_StillExists = true;
        private readonly bool m_IsFolder;

        /// <summary>
        /// Initializes a new item from its absolute and relative item id lists.
        /// </summary>
        public ShellListItem(ItemIdList p_AbsoluteItemIdList, ItemIdList p_ItemIdList, string p_Text, bool p_IsFolder)
            : base(p_Text)
        {
            m_AbsoluteItemIdList = p_AbsoluteItemIdList;
            m_RelativeItemIdList = p_ItemIdList;
            m_IsFolder = p_IsFolder;
        }
    }
}
