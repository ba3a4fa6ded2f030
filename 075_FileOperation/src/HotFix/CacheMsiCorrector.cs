/*
 * Patches the Windows Installer cached copy of an installed product's package by replacing the
 * data of one Binary table row with the bytes of a new file, and keeps a copy in the temp folder
 * so the change can be undone. Calls are expected in the order Init, Backup, Correct, then Commit
 * or Rollback; until Init runs, every public method returns without doing anything. Backup records
 * the cached package path that Correct edits and Rollback restores. Each step catches its own
 * exceptions and only logs them.
 */
using System.IO;
using System;

namespace HotFix
{
    class CacheMsiCorrector
    {
        #region Local vars
        /// <summary>
        /// True from construction until Init; every public method checks it first.
        /// </summary>
        bool m_disabled;
        /// <summary>
        /// Temp-folder copy made by Backup; Commit deletes it and Rollback copies it back over the
        /// cached package.
        /// </summary>
        string m_cacheMsiPathBackup;
        /// <summary>
        /// Cached package found by Backup; it stays empty when none was found or the backup failed,
        /// and then Correct skips the edit.
        /// </summary>
        string m_cacheMsiPathSource;
        LoggerFunc WriteLine = null;
        string m_productCode;
        /// <summary>
        /// Name of the Binary table row whose data is replaced.
        /// </summary>
        string m_binary;
        /// <summary>
        /// File whose contents become the new data of that row.
        /// </summary>
        string m_pathNewFile;
        #endregion

        public CacheMsiCorrector()
        {
            m_disabled = true;
        }

        public void Init( LoggerFunc logFinc, string productCode, string binary, string pathNewFile)
        {
            m_cacheMsiPathBackup = string.Empty;
            m_cacheMsiPathSource = string.Empty;
            WriteLine = logFinc;
            m_productCode = productCode;
            m_binary = binary;
            m_pathNewFile = pathNewFile;
            m_disabled = false;
        }

        public void Backup()
        {
            if (m_disabled)
            {
                return;
            }

            try 
            {
                // The product's LocalPackage property, read from Windows Installer, is the path of
                // its cached package.
                string strLocalPackage = GetCacheMsiFullPath(m_productCode);
                if (true == File.Exists(strLocalPackage))
                {
                    m_cacheMsiPathSource = strLocalPackage;
                    WriteLine(String.Format("Local package: {0}", m_cacheMsiPathSource));

                    string strFileName = Path.GetFileName(m_cacheMsiPathSource);
                    string strTempFolder = Path.GetTempPath();
                    // The backup keeps the cached file's name inside the temp folder and
                    // overwrites any earlier file of that name.
                    m_cacheMsiPathBackup = Path.Combine(strTempFolder, strFileName);
                    File.Copy(m_cacheMsiPathSource, m_cacheMsiPathBackup, true);
                    WriteLine(String.Format("Local package has been backuped: {0}", m_cacheMsiPathBackup));
                }
                else
                {
                    WriteLine("Local package has not been found.");
                }
            }
            catch (Exception e)
            {
                // Clearing the source path after a failure means Correct then skips the edit.
                m_cacheMsiPathSource = string.Empty;
                WriteLine(String.Format("Error. {0}", e.Message));
            }
        }

        public void Correct()
        {
            if (m_disabled)
            {
                return;
            }

            try
            {
                if (m_cacheMsiPathSource.Length > 0)
                {
                    // The cached package itself is edited, not the temp backup.
                    ChangeBinary(m_cacheMsiPathSource, m_binary, m_pathNewFile);
                }
            }
            catch (Exception e)
            {
                WriteLine(String.Format("Error. {0}", e.Message));
            }
        }

        public void Rollback()
        {
            if (m_disabled)
            {
                return;
            }

            try
            {
                // If Backup found no package, both paths are still empty, File.Copy throws, and
                // the exception is only logged.
                File.Copy(m_cacheMsiPathBackup, m_cacheMsiPathSource, true);
                File.Delete(m_cacheMsiPathBackup);
            }
            catch (Exception e)
            {
                WriteLine(String.Format("Error. {0}", e.Message));
            }
        }

        public void Commit()
        {
            if (m_disabled)
            {
                return;
            }

            try
            {
                File.Delete(m_cacheMsiPathBackup);
            }
            catch (Exception e)
            {
                WriteLine(String.Format("Error. {0}", e.Message));
            }
        }

        string GetCacheMsiFullPath(string strProductCode)
        {
            const string PROP_LOCALPACKAGE = "LocalPackage";

            string strLocalPackage = String.Empty;

            strLocalPackage = VmManagedSetupLibRestricted.VmMsiCommon.GetProductInfo(strProductCode, PROP_LOCALPACKAGE);

            return strLocalPackage;
        }

        void ChangeBinary(string pathToMsi, string binaryName, string fileToChange)
        {
            // Transacted open: changes reach the file only when db.Commit runs, so an exception
            // before that leaves the package as it was.
            const int MSIDBOPEN_TRANSACT = 1;

            using(VmManagedSetupLibRestricted.VmMsiDatabase db = new VmManagedSetupLibRestricted.VmMsiDatabase(pathToMsi, MSIDBOPEN_TRANSACT))
            {
                string strSql = "UPDATE `Binary` SET `Binary`.`Data`=? WHERE `Binary`.`Name`=?";
                using(VmManagedSetupLibRestricted.VmMsiView view = new VmManagedSetupLibRestricted.VmMsiView(db, strSql, false))
                {
                    using(VmManagedSetupLibRestricted.VmMsiRecord record = new VmManagedSetupLibRestricted.VmMsiRecord())
                    {
                        // Field 1 fills the first ? (Data) with a stream read from fileToChange,
                        // and field 2 fills the second ? (Name) with the row name.
                        record.Create(2);
                        record.SetStream(1, fileToChange);
                        record.SetString(2, binaryName);
                        view.Execute(record);

                        // CloseHandle zeroes the view's handle, so the view's Dispose at the end
                        // of its using block finds nothing left to close.
                        view.CloseHandle();
                        db.Commit();
                    }
                }
            }
        }
   }
}
