/*
 * Reshapes the page list of the file-level restore wizard for each scenario by inserting or
 * removing six fixed pages around the reason page. Each step checks Contains first, so calling an
 * arrange method repeatedly leaves no duplicates. Positions come from the reason page's index
 * taken at the start of a method, so the order of inserts and removals decides where pages land.
 * The SetStartPage methods then jump to a page by its current index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.UI.Base;

namespace Cyleno.Backup.FileRestore
{
   internal class LinFlrWizardArranger
   {
      private readonly WizardPage _wpVirtualMachines;
      private readonly WizardPage _wpRestorePoint;
      private readonly WizardPage _wpReason;
      private readonly WizardPage _wpApplienceConfig;
      private readonly WizardPage _wpLog;
      private readonly WizardPage _wpReadyToApply;

      public LinFlrWizardArranger(WizardPage wpVirtualMachines, WizardPage wpRestorePoint, WizardPage wpReason, WizardPage wpApplienceConfig, WizardPage wpLog, WizardPage wpReadyToApply)
      {
         _wpVirtualMachines = wpVirtualMachines;
         _wpRestorePoint = wpRestorePoint;
         _wpReason = wpReason;
         _wpApplienceConfig = wpApplienceConfig;
         _wpLog = wpLog;
         _wpReadyToApply = wpReadyToApply;
      }

      /// <summary>
      /// Example with [VM, RestorePoint, Reason, AppConfig]: index 2, inserts give [VM,
      /// RestorePoint, ReadyToApply, Log, Reason, AppConfig], removals leave [ReadyToApply, Log,
      /// Reason].
      /// </summary>
      public void ArrangeForSanOib(WizardPageCollection pageCollection)
      {
         // Inserts run before removals, so this index is still valid when they use it.
         int index = pageCollection.IndexOf(_wpReason);

         if (!pageCollection.Contains(_wpReadyToApply))
            pageCollection.Insert(index, _wpReadyToApply);
         // Log goes at index + 1, right after ReadyToApply when both are inserted; if ReadyToApply
         // was already there, Log lands after the reason page instead.
         if (!pageCollection.Contains(_wpLog))
            pageCollection.Insert(index + 1, _wpLog);

         if (pageCollection.Contains(_wpVirtualMachines))
            pageCollection.Remove(_wpVirtualMachines);
         if (pageCollection.Contains(_wpRestorePoint))
            pageCollection.Remove(_wpRestorePoint);
         if (pageCollection.Contains(_wpApplienceConfig))
            pageCollection.Remove(_wpApplienceConfig);
      }

      /// <summary>
      /// Looks up the index at call time, so the arrange method must run first.
      /// </summary>
      public void SetStartPageForSnapshot(WizardCtrl wizard)
      {
         int index = wizard.WizardPages.IndexOf(_wpReadyToApply);
         wizard.TryChangePage(index);
      }

      /// <summary>
      /// Removals run before inserts here, so the saved index can be past the reason page: [VM,
      /// RestorePoint, Reason, AppConfig] gives index 2, then [RestorePoint, Reason], then
      /// [RestorePoint, Reason, ReadyToApply, Log].
      /// </summary>
      public void ArrangeForSanVm(WizardPageCollection pageCollection)
      {
         int index = pageCollection.IndexOf(_wpReason);

         if (pageCollection.Contains(_wpVirtualMachines))
            pageCollection.Remove(_wpVirtualMachines);

         if (pageCollection.Contains(_wpApplienceConfig))
            pageCollection.Remove(_wpApplienceConfig);

         if (!pageCollection.Contains(_wpReadyToApply))
            pageCollection.Insert(index, _wpReadyToApply);

         if (!pageCollection.Contains(_wpLog))
            pageCollection.Insert(index + 1, _wpLog);
      }

      /// <summary>
      /// For linux, we have different work flow, so we have different scenarious.
      /// If vm isn't processed, we don't need to provide it.
      /// So this method provide arangement for app config page and etc
      /// </summary>
      /// <param name="pageCollection"></param>
      public void ArrangeForExternalInfrastructureVm(WizardPageCollection pageCollection)
      {
         // From [VM, RestorePoint, Reason, AppConfig]: index 2, after removals [RestorePoint,
         // Reason], then Log at 2 gives [RestorePoint, Reason, Log].
         int index = pageCollection.IndexOf(_wpReason);

         if (pageCollection.Contains(_wpVirtualMachines))
            pageCollection.Remove(_wpVirtualMachines);

         if (pageCollection.Contains(_wpApplienceConfig))
            pageCollection.Remove(_wpApplienceConfig);
         
         if (pageCollection.Contains(_wpReadyToApply))
            pageCollection.Remove(_wpReadyToApply);

         if (!pageCollection.Contains(_wpLog))
            pageCollection.Insert(index, _wpLog);
      }

      public void SetStartPageForVM(WizardCtrl wizard)
      {
         int index = wizard.WizardPages.IndexOf(_wpRestorePoint);
         wizard.TryChangePage(index);
      }

      /// <summary>
      /// For linux, we have different work flow, so we have different scenarious.
      /// </summary>
      /// <param name="pageCollection"></param>
      public void ArrangeForVM(WizardPageCollection pageCollection)
      {
         if (pageCollection.Contains(_wpReadyToApply))
            pageCollection.Remove(_wpReadyToApply);
         if (pageCollection.Contains(_wpLog))
            pageCollection.Remove(_wpLog);
         if (pageCollection.Contains(_wpVirtualMachines))
            pageCollection.Remove(_wpVirtualMachines);
      }

      /// <summary>
      /// Drops the two pages that only some scenarios add back, and gives each remaining page its
      /// help topic.
      /// </summary>
      public void ArrangeCommon(WizardPageCollection pageCollection)
      {
         if (pageCollection.Contains(_wpReadyToApply))
            pageCollection.Remove(_wpReadyToApply);

         if (pageCollection.Contains(_wpLog))
            pageCollection.Remove(_wpLog);

         _wpVirtualMachines.HelpTopicId = "836";
         _wpRestorePoint.HelpTopicId = "831";
         _wpReason.HelpTopicId = "833";
         _wpApplienceConfig.HelpTopicId = "832";
      }

      /// <summary>
      /// SAN puts ReadyToApply and then Log directly after the reason page.
      /// </summary>
      public void ArrangeForBackupSelection(WizardPageCollection pageCollection, bool isSan)
      {
         if (isSan)
         {
            int index = pageCollection.IndexOf(_wpReason);
            if (!pageCollection.Contains(_wpReadyToApply))
               pageCollection.Insert(index + 1, _wpReadyToApply);
            if (!pageCollection.Contains(_wpLog))
               pageCollection.Insert(index + 2, _wpLog);

            if (pageCollection.Contains(_wpApplienceConfig))
               pageCollection.Remove(_wpApplienceConfig);
         }
         else
         {
            int index = pageCollection.IndexOf(_wpReason);
            if (pageCollection.Contains(_wpReadyToApply))
               pageCollection.Remove(_wpReadyToApply);
            if (pageCollection.Contains(_wpLog))
               pageCollection.Remove(_wpLog);

            // Without SAN, AppConfig returns in front of the reason page.
            if (!pageCollection.Contains(_wpApplienceConfig))
               pageCollection.Insert(index, _wpApplienceConfig);
         }
      }
   }
}
