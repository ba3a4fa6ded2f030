/*
 * Starts the recovery program. It parses the command line, builds a launch preparation and hands
 * both to the starter, and any exception thrown during startup or the run is shown through
 * CCatcher. In menu mode a message filter is installed that records whether the latest input was a
 * left click or keyboard navigation. That flag is exposed as IsUserMouseInput.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.UI;
using Message = System.Windows.Forms.Message;

namespace Cyleno.Azure.Recovery
{
   internal static class Program
   {
      /// <summary>
      /// One shared filter instance, so IsUserMouseInput reads the same object that Windows Forms
      /// feeds messages to.
      /// </summary>
      private static readonly MessageFilter _messageFilter = new MessageFilter();

      [STAThread]
      private static void Main(params string[] args)
      {
         try
         {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var commandLine = new CShellCmdLine(args);
            // The preparation is disposed only after the whole run ends, including every round of
            // the menu loop.
            using (CLaunchPreparation launchPreparation = InitApplication(commandLine))
               SRecoverStarter.Run(commandLine, launchPreparation);
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex);
         }
      }

      public static bool IsUserMouseInput
      {
         get { return _messageFilter.IsUserMouseInput; }
      }

      private class MessageFilter : IMessageFilter
      {
         public MessageFilter()
         {
            IsUserMouseInput = true;
         }

         public bool PreFilterMessage(ref Message m)
         {
            // A left click sets the flag. Only Enter, Tab and the arrow keys clear it; other keys
            // leave it as it was.
            int msg = m.Msg;
            IntPtr key = m.WParam;
            if (msg == 513 /* WM_LBUTTONDOWN */)
               IsUserMouseInput = true;
            else if (msg == 256 /* WM_KEYDOWN */)
            {
               switch (key.ToInt32())
               {
                  case 13    /* ENTER */:
                  case 9     /* TAB */:
                  case 37    /* LEFT */:
                  case 38    /* UP */:
                  case 39    /* RIGHT */:
                  case 40:   /* DOWN */
                     IsUserMouseInput = false;
                     break;
               }
            }

            // Returning false lets every message continue to its control, so the filter only
            // observes input.
            return false;
         }

         public bool IsUserMouseInput { get; private set; }
      }

      private static CLaunchPreparation InitApplication(CShellCmdLine commandLine)
      {
         var launchPreparation = new CLaunchPreparation(CServiceConnectionSpec.Default);
         launchPreparation.StartLog("------- Started new session of Cyleno Azure Recovery -------");

         CUnhandledExceptionManager.SetHandler(new CGuiExceptionHandler());

         CAzureDeployStatisticService.TryUpdateDeployStatistic();
         
         // Without menu mode the filter is never added, so IsUserMouseInput stays at its initial
         // true.
         if (commandLine.IsMenu)
            Application.AddMessageFilter(_messageFilter);

         return launchPreparation;
      }
   }
}
