/*
 * Builds the designer-laid-out properties window, then loads its icon from a file when a custom
 * icon path is set.
 */
using System.Windows.Forms;

namespace ValdaNor
{
    public partial class VmdkPropertiesWindow : Form
    {
        public VmdkPropertiesWindow()
        {
            InitializeComponent();

            // An empty path leaves the icon as it is after InitializeComponent.
            if (varglobal.customIconPath != "")
                this.Icon = new System.Drawing.Icon(varglobal.customIconPath);
        }
    }
}
