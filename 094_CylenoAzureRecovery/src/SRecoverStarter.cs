/*
 * Picks between a repeating welcome menu and a single recovery run, based on the command line. In
 * menu mode the welcome dialog reappears after each recovery until the user exits. Every recovery
 * run connects and prepares the shared launch preparation only while it reports no success, then
 * tries the restore.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Azure.Recovery
{
   internal class SRecoverStarter
   {
      public static void Run(CShellCmdLine commandLine, CLaunchPreparation launchPreparation)
      {
         if (commandLine.IsMenu)
            RunMenu(launchPreparation);
         else
            RunSimple(launchPreparation);
      }

      private static void RunMenu(CLaunchPreparation launchPreparation)
      {
         while (true)
         {
            // Defaulting to Exit means closing or cancelling the dialog ends the loop.
            var action = EAzureAction.Exit;
            using (var dlg = new WelcomeDlg())
            {
               var result = dlg.ShowDialog();

               if (result == DialogResult.OK)
               {
                  action = dlg.Action;
               }
            }

            switch (action)
            {
               case EAzureAction.Exit:
                  return;

               case EAzureAction.Recover:
               {
                  RunSimple(launchPreparation);
                  break;
               }
            }
         }


      }

      private static void RunSimple(CLaunchPreparation launchPreparation)
      {
         try
         {
            using (new CWaitCursor())
            {
               // The same preparation is reused across menu rounds, so connecting is skipped once
               // Success is true.
               if (!launchPreparation.Success)
               {
                  launchPreparation.Connect();
                  launchPreparation.Prepare(false, false);
               }
            }

            CAzureRestoreManager.TryToFreeRestore();
            
         }
         catch (Exception ex)
         {
            // Errors are shown and swallowed, so in menu mode the welcome dialog appears again.
            CCatcher.Show(ex);
         }
      }
   }
}
