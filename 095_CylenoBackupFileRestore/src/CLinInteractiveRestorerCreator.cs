/*
 * Builds a CLinInteractiveRestorer on a thread-pool thread through the delegate's BeginInvoke
 * while the mediator's waiting form is shown modally. When construction ends, the completion
 * callback hides the form, so ShowDialog returns and EndInvoke hands back the restorer. Dispose
 * also hides the form, covering paths that leave early.
 */
using System;
using Cyleno.Backup.Model;
using Cyleno.Backup.Core;

namespace Cyleno.Backup.FileRestore
{
   public class CLinInteractiveRestorerCreator : IDisposable
   {
      readonly CUiFlrInteractionMediator _flrMediator;

      readonly Func<CLinInteractiveRestorer> _proc;
      readonly IAsyncResult _asyncResult;

      private CLinInteractiveRestorerCreator(CLinuxFlrSpec flrSpec, CUiFlrInteractionMediator flrMediator)
      {
         _flrMediator = flrMediator;
         _proc = () => new CLinInteractiveRestorer(flrSpec, flrMediator);
         // Work starts here, so a call to CreateAsync already begins building the restorer; the
         // callback runs on the worker thread, hence the thread-safe hide.
         _asyncResult = _proc.BeginInvoke(HideWaitingFormCallback, null);
      }

      public static CLinInteractiveRestorerCreator CreateAsync(CLinuxFlrSpec flrSpec, CUiFlrInteractionMediator flrMediator)
      {
         return new CLinInteractiveRestorerCreator(flrSpec, flrMediator);
      }

      /// <summary>
      /// The appliance settings are in the spec already (ComposeFlrSpec puts them there).
      /// </summary>
      public static CLinInteractiveRestorerCreator CreateAsync(CLinuxFlrSpec flrSpec, IApplianceFlrOptions applianceSpec, CUiFlrInteractionMediator flrMediator)
      {
         return CreateAsync(flrSpec, flrMediator);
      }

      public CLinInteractiveRestorer WaitForRestorerCreated()
      {
         // Blocks until HideWaitingFormCallback or Dispose hides the waiting form.
         _flrMediator.WaitingForm.ShowDialog();
         // EndInvoke waits for construction and rethrows any exception the restorer's constructor
         // raised.
         return _proc.EndInvoke(_asyncResult);
      }

      void IDisposable.Dispose()
      {
         _flrMediator.HideWaitingFormSafe();
      }

      void HideWaitingFormCallback(IAsyncResult ar)
      {
         _flrMediator.HideWaitingFormSafe();
      }
   }
}
