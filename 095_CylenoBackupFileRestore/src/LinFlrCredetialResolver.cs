/*
 * Asks the user for SSH credentials through a modal credentials dialog. Request runs the dialog on
 * the UI thread, marshalling through FileManagerForm.FindForm4SyncInvoke's form when called from
 * another thread. It returns the outcome through its ref parameters and return value.
 */
using System;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.UI.Sources.FileSysExplorer;

namespace Cyleno.Backup.FileRestore
{
    class LinFlrCredetialResolver : IFlrCredentailsResolver
    {
        /// <summary>
        /// Carries inputs and results across form.Invoke. Ref parameters cannot be used inside the
        /// invoked delegate, so the values travel in this object instead.
        /// </summary>
        private class CRequestCtx
        {
            public CRequestCtx( bool isSuccess, CDbCredentials credentials, string errorDesc)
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
            CRequestCtx requestCtx = new CRequestCtx(false, credentials, errorDesc);

            var form = FileManagerForm.FindForm4SyncInvoke();
            // When no such form exists, or the caller is already on its thread, the dialog is
            // shown directly on the calling thread.
            if (form != null && form.InvokeRequired)
            {
                var action = new Action<CRequestCtx>( RequestImpl );
                form.Invoke(action, new object[] { requestCtx });
            }
            else
            {
                RequestImpl(requestCtx);
            }

            // Credentials stay as passed in when the dialog is cancelled. ErrorDesc is never
            // changed by RequestImpl, so errorDesc always comes back unchanged.
            credentials = requestCtx.Credentials;
            errorDesc = requestCtx.ErrorDesc;
            return requestCtx.IsSuccess;
        }

        private void RequestImpl( CRequestCtx requestCtx)
        {
            // Success stays false for any result other than OK.
            requestCtx.IsSuccess = false;
            using (var form = new GuestVssCredentialsForm(requestCtx.Credentials, requestCtx.ErrorDesc, ECredsProcessingMode.SSH, false))
            {
                // Application.OpenForms[0] requires at least one open form, which then becomes the
                // dialog's owner.
                var parent = Application.OpenForms[0];

                DialogResult result = form.ShowDialog(parent);
                if (result == DialogResult.OK)
                {
                    requestCtx.Credentials = form.Credentials;
                    requestCtx.IsSuccess = true;
                }
            }
        }
    }
}
