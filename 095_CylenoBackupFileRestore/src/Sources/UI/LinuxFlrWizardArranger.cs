/*
 * Reorders a wizard's pages for restoring from Linux backups. RemoveFirstPages drops the opening
 * page and, when asked, the backup-browsing page. Arrange then chooses between two page sequences
 * after the restore-point page. For isHpSan, it adds reason, ready and log pages and removes the
 * end page. Otherwise it keeps reason and end and removes ready and log. Each step checks
 * membership first, so repeated calls do not add duplicates.
 */
using System;
using System.Collections.Generic;
using Cyleno.Controls;

namespace Cyleno.Backup.FileRestore.Sources.UI
{
    class LinuxFlrWizardArranger
    {
        private readonly WizardPage _wpBegin;
        private readonly WizardPage _wpBrowseBackups;
        private readonly WizardPage _wpBrowseRestorePoints;
        private readonly WizardPage _wpReason;
        private readonly WizardPage _wpReadyToAplay;
        private readonly WizardPage _wpRestoreLog;
        private readonly WizardPage _wpEnd;

        public LinuxFlrWizardArranger(
            WizardPage wpBegin,
            WizardPage wpBrowseBackups,
            WizardPage wpBrowseRestorePoints,
            WizardPage wpReason,
            WizardPage wpReadyToAplay,
            WizardPage wpRestoreLog,
            WizardPage wpEnd)
        {
            _wpBegin = wpBegin;
            _wpBrowseBackups = wpBrowseBackups;
            _wpBrowseRestorePoints = wpBrowseRestorePoints;
            _wpReason = wpReason;
            _wpReadyToAplay = wpReadyToAplay;
            _wpRestoreLog = wpRestoreLog;
            _wpEnd = wpEnd;
        }

        /// <summary>
        /// The begin page is removed in every case. The backup-browsing page is removed only when
        /// removeBrowseBackups is true.
        /// </summary>
        public void RemoveFirstPages(bool removeBrowseBackups, WizardPagesCollection pages)
        {
            if (removeBrowseBackups)
            {
                pages.Remove(_wpBrowseBackups);
            }

            pages.Remove(_wpBegin);
        }

        public void Arrange(WizardPagesCollection pages, bool isHpSan)
        {
            if (isHpSan)
            {
                ArrangeForHp(pages);
            }
            else
            {
                Arrange(pages);
            }
        }

        private void Arrange(WizardPagesCollection pages)
        {
            // Pages are inserted right after the restore-point page. For example, with
            // [BrowseRestorePoints, End], index is 1, so Reason goes to position 1, before End.
            int index = pages.IndexOf(_wpBrowseRestorePoints) + 1;

            if (!pages.Contains(_wpReason))
            {
                pages.Insert(index, _wpReason);
            }

            if (pages.Contains(_wpReadyToAplay))
            {
                pages.Remove(_wpReadyToAplay);
            }

            if (pages.Contains(_wpRestoreLog))
            {
                pages.Remove(_wpRestoreLog);
            }

            // End is appended last, after any pages that follow Reason.
            if (!pages.Contains(_wpEnd))
            {
                pages.Add(_wpEnd);
            }
        }

        private void ArrangeForHp(WizardPagesCollection pages)
        {
            // The index is taken before End is removed. For example, [BrowseRestorePoints, End]
            // gives index 1. The result is [BrowseRestorePoints, Reason, ReadyToAplay,
            // RestoreLog].
            int index = pages.IndexOf(_wpBrowseRestorePoints) + 1;

            if (pages.Contains(_wpEnd))
            {
                pages.Remove(_wpEnd);
            }

            if (!pages.Contains(_wpReason))
            {
                pages.Insert(index, _wpReason);
            }

            if (!pages.Contains(_wpReadyToAplay))
            {
                // The offsets index + 1 and index + 2 place these pages right after Reason only
                // when Reason sits at index.
                pages.Insert(index + 1, _wpReadyToAplay);
            }

            if (!pages.Contains(_wpRestoreLog))
            {
                pages.Insert(index + 2, _wpRestoreLog);
            }

        }

    }
}
