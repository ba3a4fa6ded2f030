using System.Collections.Generic;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// A page of the hotfix wizard as the DialogManager sees it.
    /// </summary>
    public interface ICustomDialog
    {
        /// <summary>
        /// Called once when the page is registered: the properties shared by all pages (given on
        /// the command line, collected by the pages) and the manager that shows boxes and logs.
        /// </summary>
        void SetDialogData(Dictionary<string, string> properties, DialogManager manager);

        /// <summary>
        /// False keeps the wizard on the page when the user moves forward.
        /// </summary>
        bool CheckDialog();

        /// <summary>
        /// A skipped page is passed over in both directions.
        /// </summary>
        bool IsSkipped { get; }
    }
}
