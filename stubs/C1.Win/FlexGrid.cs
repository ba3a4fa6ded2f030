// Stand-in for the grid control of a commercial control suite (not served): a plain UserControl base
// with the grid settings that the parts set; the parts' own grids draw their rows on it.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum DrawModeEnum
    {
        Normal,
        OwnerDraw,
    }

    public enum FocusRectEnum
    {
        None,
        Light,
    }

    public enum KeyActionEnum
    {
        None,
        MoveDown,
    }

    public enum SelectionModeEnum
    {
        Default,
        Row,
        ListBox,
    }

    public class C1FlexGrid : UserControl, ISupportInitialize
    {
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public FocusRectEnum FocusRect { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public bool ExtendLastCol { get; set; }
        public new Util.BaseControls.BorderStyleEnum BorderStyle { get; set; }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum
    {
        None,
        FixedSingle,
    }
}
