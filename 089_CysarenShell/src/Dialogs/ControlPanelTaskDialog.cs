/*
 * Runs the default shell command on a shell item named by a GUID, using the parsing name
 * "shell:::{GUID}". The GUID comes either from ControlPanelItemGuid directly or from the
 * ControlPanelItem setter, which maps the enum value to a GUID; the last one set wins. RunDialog
 * returns false only when that name does not parse to a valid item ID list.
 */
using System;
using System.Windows.Interop;
using Microsoft.Win32;
using Cysaren.Shell.WPF.Controls;

namespace Cysaren.Shell.Dialogs {

   public class ControlPanelTaskDialog : CommonDialog {
      public ControlPanelTaskDialog() {
         _guid = new Guid(Cysaren.Shell.Interop2.__n9454a3b503171c0aef82f6a7);
         // The setter replaces the GUID assigned above with the one mapped from
         // AdministrativeTools, so a new dialog starts in sync with its ControlPanelItem.
         ControlPanelItem = ControlPanelItem.AdministrativeTools;
      }

      public override void Reset() {
      }

      protected override bool RunDialog(IntPtr pOwner) {
         // Format "B" puts braces around the GUID, giving
         // "shell:::{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}".
         ItemIdList pidl = ItemIdList.Parse(string.Format("shell:::{0}", _guid.ToString("B")));
         if (!pidl.IsInvalid) {
            ShellContextMenuProvider cm = new ShellContextMenuProvider(pidl);
            cm.ExecuteCommand(Cysaren.Shell.ShellCommand.Default);
            return true;
         }
         return false;
      }

      public Guid ControlPanelItemGuid {
         get { return _guid; }
         set { _guid = value; }
      }

      public ControlPanelItem ControlPanelItem {
         get { return _controlPanelItem; }
         set {  
            _controlPanelItem = value;
            // Keeps the GUID in step with the enum. Setting ControlPanelItemGuid afterwards does
            // not change _controlPanelItem back.
            _guid = Cysaren.Shell.Dialogs.ControlPanelItemGuids.__n003a07767a51a2f5(value);
         }
      }

      private Guid _guid;
      private ControlPanelItem _controlPanelItem;
   }

   /// <summary>
   /// Doc-only class to provide pointers to this namespace.
   /// </summary>
   public class NamespaceDoc { }
}
