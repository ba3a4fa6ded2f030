/*
 * Replaces one file on disk as a step of a hotfix, attaching backup, install, rollback and commit
 * handlers to the base class's operation hooks when the destination needs replacing. Backup
 * unregisters the old file and moves it to a GUID-suffixed copy. Install copies the source over
 * the destination. Commit registers the new file and deletes the backup, scheduling the deletion
 * for reboot if the file is locked. Rollback moves the backup back and registers it again.
 * Registration runs through an AssemblyRegistrator in a throwaway AppDomain, through RegasmCaller
 * when 32-bit processing is requested, and through regsvr32.exe, each gated by flags the
 * constructors set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using FileOperation.Properties;
using Microsoft.Win32;
using HotFix;

namespace HotFix
{
    public class FileOperation : HotFixOperation
    {
        #region Private Fields

        /// <summary>
        /// Existing file to install; Init throws FileNotFoundException if it is missing, so every
        /// constructed instance has a real source.
        /// </summary>
        private string m_strSrcFilePath;

        //it's need to restore old files
        private string m_strDstFilePath;

        /// <summary>
        /// Passed to the registrator's Init and to RegasmCaller.RegisterAssembly; only the
        /// constructors taking bCodeBase set it.
        /// </summary>
        private bool m_bCodeBase;

        /// <summary>
        /// Gates all .NET assembly registration and unregistration in InstallAsm and UninstallAsm;
        /// false when a constructor does not take bRegAsm.
        /// </summary>
        private bool m_bUseRegAsm;

        /// <summary>
        /// Gates ExecRegsvr32, so regsvr32.exe never runs unless a constructor taking bRegsvr32 set
        /// this.
        /// </summary>
        private bool m_bRegsvr32;

        /// <summary>
        /// Selects RegasmCaller instead of the in-process AssemblyRegistrator for both registering
        /// and unregistering.
        /// </summary>
        private bool m_processAs32Bit;

        /// <summary>
        /// Created by Init for every instance, but only the constructor taking a product code and
        /// binary name calls its Init; its Backup, Correct, Commit and Rollback run at the end of
        /// the matching file steps.
        /// </summary>
        private CacheMsiCorrector m_cacheMsi;

        #endregion Private Fields

        #region Scheduled File Movement when reboot

        /// <summary>
        /// Used only by CleanupBackup, where a null destination asks Windows to delete the locked
        /// backup at the next reboot.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall )]
        private static extern bool MoveFileExW(string strSrc, string strDst, uint flag);

        #endregion

        /// <summary>
        /// Static, so every FileOperation in the process shares one suffix, generated on the first
        /// GetBackupFileName call; backups differ only by their destination path.
        /// </summary>
        public static string s_strSuffix = string.Empty;

        #region Public Info

        public string SrcFilePath
        {
            get { return m_strSrcFilePath; }
        }

        public string DstFilePath
        {
            get { return m_strDstFilePath; }
        }

        #endregion

        #region Using CylenoHotFix AppDomain
        
        /// <summary>
        /// The new domain's ApplicationBase is the destination file's folder, so assemblies loaded
        /// there are probed from beside the file being registered. The caller must unload the
        /// returned domain.
        /// </summary>
        private AppDomain InitAppDomain()
        {
            //Create new appdomain
            FileInfo finfo = new FileInfo(DstFilePath);
            String sDir = finfo.DirectoryName;
            finfo = null;
            AppDomainSetup setup = new AppDomainSetup() { ApplicationBase = sDir };
            AppDomain domain = AppDomain.CreateDomain( "CylenoHotFix", null, setup );
            if ( null == domain )
            {
                throw new ApplicationException( "Failed to create AppDomain." );
            }
            return domain;
        }

        /// <summary>
        /// Instantiates AssemblyRegistrator inside the given domain from the module file that
        /// defines the type, then unwraps it and passes it the CodeBase flag. Any failure is logged
        /// and rethrown, so the caller gets no registrator.
        /// </summary>
        private AssemblyRegistrator InitRegistrator(ref AppDomain domain)
        {
            AssemblyRegistrator ret = null;
            try
            {
                Type type = typeof(AssemblyRegistrator);
                System.Runtime.Remoting.ObjectHandle handle = domain.CreateInstanceFrom(type.Module.FullyQualifiedName, type.FullName);
                if ( null == handle )
                {
                    throw new ApplicationException( "Failed to create RegistrationServices." );
                }
                ret = (AssemblyRegistrator)handle.Unwrap();
                ret.Init(m_bCodeBase);
                handle = null;
                type = null;
            }
            catch (Exception e)
            {
                FileOperation.WriteLine(String.Format("An exception occurred while creating HotFix.Registrator. {0}", 
                                                                            e.ToString()).ToString());
                throw e;
            }
            return ret;
        }

        #endregion

        #region Init

        /// <summary>
        /// Stores the paths and, only when the destination path is non-empty and either the version
        /// check is skipped or IsFileNeedToBeReplaced says yes, attaches the step handlers;
        /// otherwise the instance does nothing on install. Runs before the constructors set the
        /// registration flags, which is harmless because those flags are read only later, inside
        /// the handlers.
        /// </summary>
        private void Init(string strSrcFilePath, string strDstFilePath, bool bDoesNotCheckVersion)
        {
            m_strSrcFilePath = strSrcFilePath;
            m_strDstFilePath = strDstFilePath;
            FileOperation.WriteLine("Creating file operation. Src='" + m_strSrcFilePath + "', Dst='" + m_strDstFilePath + "'.");            

            if (!File.Exists(SrcFilePath))
            {
                FileInfo fInfo = new FileInfo(SrcFilePath);
                string strFormat = "Source file '{0}' doesn't exist.";
                string strText = string.Format(strFormat, fInfo.Name);
                FileOperation.WriteLine(strText);
                throw new FileNotFoundException(strText);
            }

            if (m_strDstFilePath.Length == 0)
            {
                FileOperation.WriteLine("Information about destination file path does not exist.");
            }
            else
            {
                // Reads version resources from both files; a missing destination counts as needing
                // replacement.
                bool bWillChange = IsFileNeedToBeReplaced();

                if (bDoesNotCheckVersion || bWillChange)
                {
                    FileOperation.WriteLine("Destination file will be replaced.");
                    // Install
                    BackupOperation += BackupOldFile;
                    InstallOperation += InstallNewFile;

                    // Rollback
                    RollbackBackupOperation += RestoreOldFile;

                    // Registration is attached before cleanup, so the new file is registered
                    // before the backup is deleted.
                    CommitOperation += CommitRegistration;
                    CommitOperation += CleanupBackup;

                    // Getting file to verify hotfix
                    GetFileToCheckOp += GetFileToCheck;
                }
            }

            m_cacheMsi = new CacheMsiCorrector();
        }

        /// <summary>
        /// Registration of the new file is deferred to commit rather than done in InstallNewFile;
        /// each call below does nothing unless its flag is set.
        /// </summary>
        private void CommitRegistration()
        {
            InstallAsm(DstFilePath);
            Regsvr32Register(DstFilePath);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only this overload initialises the cache corrector with product code and binary name.
        /// Every overload assigns the static WriteLine, so the logger of the most recently
        /// constructed instance is used by all instances.
        /// </summary>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath,
            bool bDoesNotCheckVersion, bool bRegAsm, bool bCodeBase, bool bRegsvr32, string strProductCode, string strBinaryName)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
            m_bRegsvr32 = bRegsvr32;
            m_cacheMsi.Init(logFunc, strProductCode, strBinaryName, m_strSrcFilePath);
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath, 
            bool bDoesNotCheckVersion, bool bRegAsm, bool bCodeBase, bool bRegsvr32)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
            m_bRegsvr32 = bRegsvr32;
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath,
            bool bDoesNotCheckVersion, bool bRegAsm, bool bCodeBase, bool bRegsvr32, bool processAs32Bit)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
            m_bRegsvr32 = bRegsvr32;
            m_processAs32Bit = processAs32Bit;
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath, 
            bool bDoesNotCheckVersion, bool bRegAsm, bool bCodeBase)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath, 
            bool bDoesNotCheckVersion, bool bRegAsm)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = false;
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath, 
                            bool bDoesNotCheckVersion)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
        }

        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strSrcFilePath, string strDstFilePath)
        {
            FileOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, false);
        }

        #endregion

        #region Install / Rollback details

        /// <summary>
        /// For example, with a destination of C:\App\a.dll the result is C:\App\a.dll followed by a
        /// dot and the shared GUID.
        /// </summary>
        private string GetBackupFileName()
        {
            if (String.Empty == s_strSuffix)
            {            
                s_strSuffix = "." + Guid.NewGuid().ToString();
            }            
            return DstFilePath + s_strSuffix;
        }

        /// <summary>
        /// A progress event is reported when a status callback exists; otherwise only a log line is
        /// written.
        /// </summary>
        private void BackupOldFile()
        {
            if(null != status)
            {
                status(
                    new ProgressEvent(
                        String.Format(Resources.IDS_FMT_FILE_BACKUP, DstFilePath).ToString()));
            }
            else
            {
                FileOperation.WriteLine("FileOperation.BackupOldFile: status is null.");
            }

            // A stale backup is deleted only when a destination exists to take its place, so an
            // earlier backup survives if there is nothing to move.
            if (System.IO.File.Exists(GetBackupFileName())
                && System.IO.File.Exists(DstFilePath))
            {
                System.IO.File.Delete(GetBackupFileName());
            }
            if (System.IO.File.Exists(DstFilePath))
            {
                // Unregistering before the move keeps COM and assembly registrations from pointing
                // at the renamed backup path.
                UninstallAsm(DstFilePath);
                Regsvr32Unregister(DstFilePath);
                // A move rather than a copy, so the destination is free for InstallNewFile and the
                // backup keeps the original bytes.
                System.IO.File.Move(DstFilePath, GetBackupFileName());
            }

            m_cacheMsi.Backup();
        }
        private void InstallNewFile()
        {
            if (null != status)
            {
                status(
                    new ProgressEvent(
                        String.Format(Resources.IDS_FMT_FILE_INSTALL, DstFilePath).ToString()));
            }
            else
            {
                FileOperation.WriteLine("FileOperation.InstallNewFile: status is null.");
            }
            // Normally already gone after BackupOldFile; deleted here in case the backup step did
            // not move it.
            if (System.IO.File.Exists(DstFilePath))
            {
                System.IO.File.Delete(DstFilePath);
            }
            FileOperation.WriteLine("FileOperation.InstallNewFile: creating FileInfo object for '" + DstFilePath + "'.");
            FileInfo finfo = new FileInfo(DstFilePath);
            FileOperation.WriteLine("FileOperation.InstallNewFile: creating DirectoryInfo object for '" + finfo.DirectoryName + "'.");
            DirectoryInfo dinfo = new DirectoryInfo(finfo.DirectoryName);
        
            FileOperation.WriteLine("FileOperation.InstallNewFile: creating '" + finfo.DirectoryName + "' folder.");
            // Create does nothing if the folder already exists, so this also covers a destination
            // in a new directory.
            dinfo.Create();
            File.Copy(SrcFilePath, DstFilePath, true);

            m_cacheMsi.Correct();
        }

        private void CleanupBackup()
        {
            if (null != status)
            {
                status(
                    new ProgressEvent(
                        String.Format(Resources.IDS_FMT_FILE_CLEANUP, DstFilePath).ToString()));
            }
            else
            {
                FileOperation.WriteLine("FileOperation.CleanupBackup: status is null.");
            }
            // GetBackupFileName returns the same name on every call, so the checks and deletes
            // here all refer to one file.
            if(File.Exists(GetBackupFileName()))
            {
                try
                {
                    File.Delete(GetBackupFileName());
                }
                catch (UnauthorizedAccessException)
                {
                    // Looks like some process has locked resource.
                    // Let's move deletion of this file to reboot.
                    FileOperation.WriteLine("Schedule deletion while reboot.");
                    // After scheduling the deletion, a RequireReboot progress event is raised when
                    // a status callback is set; the commit itself continues.
                    FileOperation.MoveFileExW(GetBackupFileName(), null, 4 );
                    
                    if(status != null)
                        status(new ProgressEvent(ProgressEvent.ProgressEventFlags.ProgressEvent_RequireReboot));
                }
            }            

            m_cacheMsi.Commit();
        }

        /// <summary>
        /// Restores the destination from the backup; if no backup exists, for example because the
        /// destination was absent before install, the newly installed file is left in place.
        /// </summary>
        private void RestoreOldFile()
        {
            if (null != status)
            {
                status(
                    new ProgressEvent(
                        String.Format(Resources.IDS_FMT_FILE_RESTORE, DstFilePath)));
            }
            else
            {
                FileOperation.WriteLine("FileOperation.RestoreOldFile: status is null.");
            }

            // Removes the new file and its registrations only when a backup exists to replace it.
            if (System.IO.File.Exists(DstFilePath) && System.IO.File.Exists(GetBackupFileName()))
            {
                Regsvr32Unregister(DstFilePath);
                UninstallAsm(DstFilePath);
                System.IO.File.Delete(DstFilePath);
            }
            
            if (System.IO.File.Exists(GetBackupFileName()))
            {
                // Unregistering again is harmless when the new file was already removed above and
                // covers a destination left by other steps.
                Regsvr32Unregister(DstFilePath);
                UninstallAsm(DstFilePath);
                System.IO.File.Move(GetBackupFileName(), DstFilePath);
                // The restored file is registered again at its original path, undoing the
                // unregistration done in BackupOldFile.
                InstallAsm(DstFilePath);
                Regsvr32Register(DstFilePath);
            }

            m_cacheMsi.Rollback();
        }

        private bool IsFileNeedToBeReplaced()
        {
            bool bNeedToReplace = false;
            FileVersionInfo newVersionInfo = FileVersionInfo.GetVersionInfo(SrcFilePath);

            FileVersionInfo oldVersionInfo = null;
            try
            {
                oldVersionInfo = FileVersionInfo.GetVersionInfo(DstFilePath);
            }
            catch (FileNotFoundException)
            {                
                bNeedToReplace = true;
            }

            if(!bNeedToReplace)
            {
                long NewVersion = newVersionInfo.FilePrivatePart;
                NewVersion += (Int64)newVersionInfo.FileBuildPart << 16;
                NewVersion += (Int64)newVersionInfo.FileMinorPart << 32;
                NewVersion += (Int64)newVersionInfo.FileMajorPart << 48;
                FileOperation.WriteLine(string.Format("{0}: FileVersion: {1}",SrcFilePath, newVersionInfo.FileVersion));

                long OldVersion = oldVersionInfo.FilePrivatePart;
                OldVersion += (Int64)oldVersionInfo.FileBuildPart << 16;
                OldVersion += (Int64)oldVersionInfo.FileMinorPart << 32;
                OldVersion += (Int64)oldVersionInfo.FileMajorPart << 48;
                FileOperation.WriteLine(string.Format("{0}: FileVersion: {1}",DstFilePath, oldVersionInfo.FileVersion));

                bNeedToReplace = (OldVersion <= NewVersion);
            }
                        
            return bNeedToReplace;

        }

        /// <summary>
        /// Both paths receive the same file path; the RegasmCaller path also gets the CodeBase flag
        /// and the 32-bit flag.
        /// </summary>
        private bool RegisterAssembly(string strFilePath)
        {
            if (m_processAs32Bit)
            {
                return RegisterAssemblyWithRegAsm32Bit(strFilePath);
            }
            else
            {
                return RegisterAssemblyWithRegistrator(strFilePath);
            }
        }

        /// <summary>
        /// The RegasmCaller path yields no error text, so strText is empty there.
        /// </summary>
        private bool UnregisterAssembly(string strFilePath, out string strText)
        {
            if (m_processAs32Bit)
            {
                strText = string.Empty;
                return UnregisterAssemblyWithRegAsm32Bit(strFilePath);
            }
            else
            {
                return UnregisterAssemblyWithRegistrator(strFilePath, out strText);
            }
        }

        private bool RegisterAssemblyWithRegAsm32Bit(string assemblyPath)
        {
            return global::FileOperation.RegasmCaller.RegisterAssembly(FileOperation.WriteLine, assemblyPath, m_bCodeBase, m_processAs32Bit);
        }

        private bool UnregisterAssemblyWithRegAsm32Bit(string assemblyPath)
        {
            return global::FileOperation.RegasmCaller.UnregisterAssembly(FileOperation.WriteLine, assemblyPath, m_processAs32Bit);
        }

        /// <summary>
        /// The AppDomain is unloaded afterwards so the loaded assembly is released from this
        /// process.
        /// </summary>
        private bool RegisterAssemblyWithRegistrator(string strFilePath)
        {
            bool bRes = false;
            AppDomain domain = InitAppDomain();
            using ( AssemblyRegistrator registrator = InitRegistrator( ref domain ) )
            {
                bRes = registrator.RegisterAssembly( strFilePath );
                registrator.Dispose();
            }
            
            AppDomain.Unload( domain );
            domain = null;
            return bRes;
        }

        private bool UnregisterAssemblyWithRegistrator(string strFilePath, out string strText)
        {
            bool bRes = false;
            AppDomain domain = InitAppDomain();
            using (AssemblyRegistrator registrator = InitRegistrator(ref domain))
            {
                bRes = registrator.UnRegisterAssembly(strFilePath, out strText);
                registrator.Dispose();
            }
            
            AppDomain.Unload( domain );
            domain = null;

            return bRes;
        }

        /// <summary>
        /// A registration failure is only logged; the commit continues.
        /// </summary>
        private void InstallAsm(string strFilePath)
        {
            if (m_bUseRegAsm)
            {
                FileOperation.WriteLine(
                        string.Format("Registering assembly {0} (CodeBase={1})...", 
                            strFilePath, m_bCodeBase.ToString()).ToString());

                if (RegisterAssembly(strFilePath))
                {
                    FileOperation.WriteLine("Assembly has been successfully registered.");
                }
                else
                {
                    FileOperation.WriteLine("Failed to register assembly.");
                }
            }
        }

        /// <summary>
        /// On failure the registrator's error text is logged after the failure line; for the
        /// RegasmCaller path this text is empty.
        /// </summary>
        private void UninstallAsm(string strFilePath)
        {
            if (m_bUseRegAsm)
            {
                FileOperation.WriteLine(
                        string.Format("Unregistering assembly {0}...", strFilePath).ToString());
                string errorOutput = string.Empty;
                if (UnregisterAssembly(strFilePath, out errorOutput))
                {
                    FileOperation.WriteLine("Assembly has been successfully unregistered.");
                }
                else
                {
                    FileOperation.WriteLine("Failed to unregister assembly.");
                    FileOperation.WriteLine(errorOutput);
                }
            }
        }

        #endregion

        #region File used in verification

        private string GetFileToCheck()
        {
            return DstFilePath;
        }

        #endregion

        #region Check method

        /// <summary>
        /// Logs each running process, other than those with Id 8 or lower, that has the destination
        /// file loaded, comparing full paths without regard to case. Errors for a single process
        /// are logged and the scan moves on to the next one.
        /// </summary>
        private void CheckDstFile()
        {
            try
            {
                Process[] processes = Process.GetProcesses();

                foreach (Process process in processes)
                {
                    try
                    {
                        if (process.Id > 8)
                        {
                            FileOperation.WriteLine(
                                "Checking '" + process.ProcessName + "' process...");

                            //Parse all process module and find necessary library
                            if (!process.HasExited)
                            {
                                ProcessModuleCollection modules = process.Modules;

                                foreach (ProcessModule module in modules)
                                {
                                    FileInfo moduleInfo = new FileInfo(module.FileName);
                                    FileInfo dstFileInfo = new FileInfo(DstFilePath);

                                    if (String.Equals(moduleInfo.FullName, dstFileInfo.FullName,
                                            StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        FileOperation.WriteLine(String.Format("The '{0}' file is loaded by '{1}'.",
                                            dstFileInfo.FullName, process.MainModule.FileName).ToString());
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        FileOperation.WriteLine("An exception occurred while parsing modules.");
                        FileOperation.WriteLine(e.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                FileOperation.WriteLine("An exception occurred while checking destination file.");
                FileOperation.WriteLine(e.ToString());
            }
        }

        #endregion
        
        #region Regsvr32 Procedures

        /// <summary>
        /// Runs regsvr32.exe from the system folder silently, adding /u to unregister, and waits
        /// for it to finish. The exit code is only logged, and exceptions are logged and swallowed,
        /// so a regsvr32 failure never stops the hotfix step.
        /// </summary>
        private void ExecRegsvr32(string targetLibrary, bool isUnregistration)
        {
            if (m_bRegsvr32)
            {
                try
                {
                    FileOperation.WriteLine("Executing " + ( isUnregistration ? "unregistration" : "registration" ) + " of " + targetLibrary );

                    using (Process process = new Process())
                    {
                        process.StartInfo.FileName = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "regsvr32.exe");
                        // '/s' here is used to make regsvr32.exe work in silent mode
                        process.StartInfo.Arguments = isUnregistration ? String.Format("/s /u \"{0}\"", targetLibrary) : String.Format("/s \"{0}\"", targetLibrary);
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.RedirectStandardOutput = false;
                        process.StartInfo.CreateNoWindow = true;

                        FileOperation.WriteLine("Executing regsvr32.exe...");

                        process.Start();
                        process.WaitForExit();

                        FileOperation.WriteLine("Regsvr32.exe execution completed with exit code " + process.ExitCode );
                    }
                }
                catch (Exception e)
                {
                    FileOperation.WriteLine("Registration procedure failed. Info: " + e );
                }
            }
        }

        private void Regsvr32Register(string strDll)
        {
            ExecRegsvr32(strDll, false);
        }

        private void Regsvr32Unregister(string strDll)
        {
            ExecRegsvr32(strDll, true);
        }

        #endregion
    }
}
