using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Cysaren.Shell.WPF.Controls.Automation;
using System.Windows;
using System.Windows.Interop;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// This class can be considered a datatype for representing an object in a ShellComboBox
    /// </summary>
    internal class ShellComboBoxItem
    {
        /// <summary>
        /// The item id list of the object represented by this item
        /// </summary>
        public ICysarenItemIdList ItemIdList { get; set; }

        /// <summary>
        /// A number by which the ShellComboBoxItem will be identated (from the left)
        /// </summary>
        public double Identation { get; set; }

        /// <summary>
        /// Backing field for the checked state; read and written only through GetChecked and
        /// SetChecked, so those two methods are the single place to add change handling.
        /// </summary>
        bool isChecked;
        public bool GetChecked()
        {
            return isChecked;
        }
        public void SetChecked(bool value)
        {
            isChecked = value;
        }


        /// <summary>
        /// Constructor for class ShellComboBoxItem
        /// </summary>
        /// <param name="shellObject">The ShellObject being represented by this item</param>
        /// <param name="identation">The identation</param>
        public ShellComboBoxItem(ICysarenItemIdList shellObject, double identation)
            : this(shellObject, identation, true)
        {
        }

        /// <summary>
        /// Stores the id list as given, with no null check. The two-argument constructor chains
        /// here with isChecked true, so items start checked unless this overload is used.
        /// </summary>
        public ShellComboBoxItem(ICysarenItemIdList shellObject, double identation, bool isChecked)
        {
            this.ItemIdList = shellObject;
            this.Identation = identation;
            this.SetChecked(isChecked);
        }
    }

}
