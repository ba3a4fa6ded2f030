using System;

namespace Cysaren.Shell
{
    public abstract partial class ShellListBaseItem
    {
        [Flags]
        private enum ItemState
        {
            None = 0,
            ColumnInfoAvailable = 1,
            DetailsCompleted = 2,
            Cut = 4,
            ImageIndex = 8,
            OverlayIndex = 0x10
        }

        internal ItemIdList m_AbsoluteItemIdList;
        internal ItemIdList m_RelativeItemIdList;
        private ItemState m_ItemState;
        internal object[] m_VariantColumnTexts;
        private int m_OverlayImage = -1;
        private int m_CheckStateLookup;
        [NonSerialized]
        private CysarenBaseShellListView m_ShellListView;

        internal virtual void FillSubitems()
        {
        }

        internal virtual void FillSubitems(int index)
        {
        }

        public virtual void CompleteDetails(CysarenBaseShellListView listView)
        {
        }

        internal virtual void GetItemPidls()
        {
        }
    }
}
