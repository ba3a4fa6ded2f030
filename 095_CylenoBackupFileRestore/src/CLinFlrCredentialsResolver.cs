/*
 * Asks the user for Linux credentials through a modal dialog that runs on the UI thread. Request
 * packs the incoming credentials and error text into a CRequestCtx. It runs RequestImpl either
 * directly or through Invoke on a form found for that purpose, then copies the context back into
 * its ref arguments.
 */
using System;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Sources.FileSysExplorer;

namespace Cyleno.Backup.FileRestore
{
   class CLinFlrCredentialsResolver : IFlrCredentailsResolver
   {
      /// <summary>
      /// Holds the inputs and results across the Invoke call; Request copies them back into its ref
      /// parameters once the call returns.
      /// </summary>
      private class CRequestCtx
      {
         public CRequestCtx(bool isSuccess, CDbCredentials credentials, string errorDesc)
         {
            IsSuccess = isSuccess;
            Credentials = credentials;
            ErrorDesc = errorDesc;
         }

         public bool IsSuccess
         {
            get;
            set;
         }

         public CDbCredentials Credentials
         {
            get;
            set;
         }

         public string ErrorDesc
         {
            get;
            set;
         }
      }

      public bool Request(ref CDbCredentials credentials, ref string errorDesc)
      {
         CRequestCtx ctx = new CRequestCtx(false, credentials, errorDesc);

         Form syncForm = FileManagerForm.FindForm4SyncInvoke();
         if ((syncForm != null) && syncForm.InvokeRequired)
         {
            var func = new Action<CRequestCtx>(RequestImpl);
            // Invoke blocks until RequestImpl finishes on the form's thread, so ctx is already
            // filled when execution continues.
            syncForm.Invoke(func, new object[] { ctx });
         }
         else
         {
            RequestImpl(ctx);
         }

         credentials = ctx.Credentials;
         errorDesc = ctx.ErrorDesc;

         return ctx.IsSuccess;
      }

      private void RequestImpl(CRequestCtx requestCtx)
      {
         // Only a DialogResult.OK result copies the dialog's credentials and sets success. On
         // cancel the caller gets its own credentials back and false. ErrorDesc is passed to the
         // dialog for display and is never changed.
         requestCtx.IsSuccess = false;
         using (GuestVssCredentialsForm krbCredentialsForm = new GuestVssCredentialsForm(requestCtx.Credentials, requestCtx.ErrorDesc, ECredsProcessingMode.Linux, false))
         {
            Form parent = Application.OpenForms[0];
            DialogResult result = krbCredentialsForm.ShowDialog(parent);
            if (result == DialogResult.OK)
            {
               requestCtx.Credentials = krbCredentialsForm.Credentials;
               requestCtx.IsSuccess = true;
            }
         }
      }
   }
}
