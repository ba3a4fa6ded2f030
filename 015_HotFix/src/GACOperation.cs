/*
 * Replaces an assembly in the global assembly cache as one step of a hot-fix run, and restores the
 * old one on rollback. Construction checks, inside a temporary AppDomain, whether the target file
 * is already in the cache. Handlers are added to the phase delegates only when the check finds it
 * or registration is forced. InstallOp removes the cached entry by its simple name and installs
 * the new file. RollbackOp removes that entry again and reinstalls a backup copy found beside the
 * target by file pattern. Each cache call creates its own unmanaged cache object and releases it
 * afterwards.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.IO;
using System.Security.Policy;

namespace HotFix
{
    /// <summary>
    /// Per-target state is set once in Init and read by the phase handlers; the logger is a static
    /// member of the base and shared.
    /// </summary>
    class GACOperation : HotFixOperation
    {
        /// <summary>
        /// Full path of the file being installed; on rollback it is also where the backup is copied
        /// back to.
        /// </summary>
        string m_strAssemblyDst;
        /// <summary>
        /// File name without extension, used as the display name for uninstalling; for
        /// C:\app\Foo.dll this is Foo.
        /// </summary>
        string m_strAssemblyName;
        /// <summary>
        /// Decides whether Init attaches handlers and whether InstallOp and RollbackOp do anything.
        /// </summary>
        bool m_bRegInGac;
        bool m_bForceRegister;

        /// <summary>
        /// PreserveSig = false turns a failing HRESULT from this export into a thrown exception, so
        /// callers get either a cache object or an exception.
        /// </summary>
        [DllImport("mscorwks.dll", PreserveSig = false)]
        static internal extern void CreateAssemblyCache([Out] out IAssemblyCache ppAsmCache, int reserved);

        /// <summary>
        /// Members are reached through COM vtable slots in declaration order, so they must keep
        /// this order even when unused; the PreserveSig methods return the raw HRESULT for the
        /// caller to check.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae")]
        internal interface IAssemblyCache
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int UninstallAssembly(uint fags,
                [MarshalAs(UnmanagedType.LPWStr)] string assemblyName,
                IntPtr pvReserved, out uint pulDisposition);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int QueryAssemblyInfo(uint dwFlags,
                [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName,
                IntPtr pAsmInfo);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int CreateAssemblyCacheItem();

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int CreateAssemblyScavenger(out object ppAsmScavenger);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int InstallAssembly(uint dwFlags,
                [MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath,
                IntPtr pvReserved);
        }

        /// <summary>
        /// The logger is stored in the static base member before Init runs, because Init logs
        /// through it; any other code that reads that member gets this logger too.
        /// </summary>
        public GACOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strFileDstPath)
        {
            HotFixOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            this.m_bForceRegister = false;
            Init(strFileDstPath);
        }

        /// <summary>
        /// With forceRegister true, handlers are attached even when the GAC check finds no entry or
        /// throws.
        /// </summary>
        public GACOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strFileDstPath, bool forceRegister)
        {
            HotFixOperation.WriteLine = logFunc;
            this.status = progEventFunc;
            this.m_bForceRegister = forceRegister;
            HotFixOperation.WriteLine(String.Format("Force register flag is set to '{0}'", forceRegister));
            Init(strFileDstPath);
        }

        /// <summary>
        /// Creates a throwaway domain whose ApplicationBase is the target file's folder, so the
        /// check resolves assemblies from there and whatever it loads can be released by unloading
        /// the domain.
        /// </summary>
        private AppDomain InitAppDomain()
        {
            FileInfo fileInfo = new FileInfo(m_strAssemblyDst);
            String strDirectory = fileInfo.DirectoryName;
            fileInfo = null;
            AppDomainSetup domaininfo;
            AppDomain newAppDomain;

            domaininfo = new AppDomainSetup();
            domaininfo.ApplicationBase = strDirectory;

            newAppDomain = AppDomain.CreateDomain("GACOperation", (Evidence)null, domaininfo);
            if (null == newAppDomain)
            {
                throw new ApplicationException("Failed to create AppDomain.");
            }
            else
            {
                return newAppDomain;
            }
        }

        /// <summary>
        /// Creates AssemblyRegistrator inside the given domain from this module's file and unwraps
        /// the proxy, so its calls run in that domain; failures are logged before being rethrown.
        /// </summary>
        private AssemblyRegistrator InitRegistrator(ref AppDomain domain)
        {
            AssemblyRegistrator registrator = null;
            try
            {
                Type t = typeof(AssemblyRegistrator);
                ObjectHandle handle = domain.CreateInstanceFrom(t.Module.FullyQualifiedName, t.FullName);
                if (null == handle)
                {
                    throw new ApplicationException("Failed to create RegistrationServices.");
                }
                registrator = (AssemblyRegistrator)handle.Unwrap();
                handle = null;
                t = null;
            }
            catch (Exception e)
            {
                HotFixOperation.WriteLine(String.Format("An exception occurred while creating HotFix.Registrator. {0}", e.ToString()));
                throw e;
            }
            return registrator;
        }

        /// <summary>
        /// Runs the GAC check once per instance, then decides on handler attachment. Any exception
        /// in the check, including domain creation, counts as not registered. Example: the check
        /// throws and forceRegister is false, so no handlers are attached and later phases never
        /// touch this file.
        /// </summary>
        void Init(string strFileDstPath)
        {
            try
            {
                this.m_strAssemblyDst = strFileDstPath;
                this.m_strAssemblyName = System.IO.Path.GetFileNameWithoutExtension(m_strAssemblyDst);

                HotFixOperation.WriteLine(String.Format("Checking assembly '{0}' registration in GAC...", m_strAssemblyDst));
                AppDomain domain = InitAppDomain();
                using (AssemblyRegistrator registrator = InitRegistrator(ref domain))
                {
                    m_bRegInGac = registrator.CheckAssemblyGAC(m_strAssemblyDst);
                }
                // Unloaded only after the registrator is disposed, so the check's loaded
                // assemblies are released with the domain.
                AppDomain.Unload(domain);
                domain = null;
            }
            catch (Exception)
            {
                m_bRegInGac = false;
            }
            if (false == m_bRegInGac)
            {
                if (true == m_bForceRegister)
                {
                    HotFixOperation.WriteLine(String.Format("Assembly '{0}' has not been registered in GAC. Registration will be forced.", m_strAssemblyDst));
                    m_bRegInGac = true;
                }
                else
                {
                    HotFixOperation.WriteLine(String.Format("Assembly '{0}' has not been registered in GAC. Operation will be skipped.", m_strAssemblyDst));
                }
            }

            if (true == m_bRegInGac)
            {
                HotFixOperation.WriteLine(String.Format("Assembly '{0}' has been registered in GAC.", m_strAssemblyDst));
                // Delegate.Combine appends this instance's handlers to its phase chains, which
                // may already hold other handlers.
                BackupOperation = (OperatonFunction)Delegate.Combine(BackupOperation, new OperatonFunction(this.BackupOp));
                InstallOperation = (OperatonFunction)Delegate.Combine(InstallOperation, new OperatonFunction(this.InstallOp));
                CommitOperation = (OperatonFunction)Delegate.Combine(CommitOperation, new OperatonFunction(this.CommitOp));
                RollbackOperation = (OperatonFunction)Delegate.Combine(RollbackOperation, new OperatonFunction(this.RollbackOp));
            }
        }

        /// <summary>
        /// Searches the target's folder for a sibling named after the full file name plus any
        /// extension, such as Foo.dll.bak for Foo.dll. It takes the first match that differs from
        /// the target path, compared case-insensitively. Errors while listing are swallowed. With
        /// no match it returns the target path plus a fixed suffix, which need not exist.
        /// </summary>
        private string GetBackupFileName()
        {
            string strBackupFilePath = string.Empty;

            try
            {
                string strDirectory = System.IO.Path.GetDirectoryName(m_strAssemblyDst);
                string strFileName = System.IO.Path.GetFileName(m_strAssemblyDst);
                String[] fileNames = System.IO.Directory.GetFiles(strDirectory, strFileName + ".*", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string fileName in fileNames)
                {
                    if (0 != String.Compare(fileName, m_strAssemblyDst, true))
                    {
                        strBackupFilePath = fileName;
                        break;
                    }
                }
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(strBackupFilePath))
            {
                strBackupFilePath = m_strAssemblyDst + ".{A85B8D01-CB30-4b62-B423-51801A5BD758}";
            }

            return strBackupFilePath;
        }

        /// <summary>
        /// Always installs with forceRefresh true and turns any exception into false, so callers
        /// only log the outcome.
        /// </summary>
        private bool RegisterAssembly(string strFilePath)
        {
            bool bSuccess = false;
            try
            {
                InstallAssembly(strFilePath, true);
                bSuccess = true;
            }
            catch (Exception)
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// Uninstalls by m_strAssemblyName; exceptions, including those raised for bad dispositions
        /// in UninstallAssembly, become false.
        /// </summary>
        private bool UnRegisterAssembly()
        {
            bool bSuccess = false;
            try
            {
                UninstallAssembly(this.m_strAssemblyName);
                bSuccess = true;
            }
            catch (Exception)
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// Nothing is copied here, so RollbackOp depends on a backup file already sitting beside
        /// the target.
        /// </summary>
        private void BackupOp()
        {
        }

        /// <summary>
        /// Installs the new file only after the old entry was removed; if removal fails, the new
        /// file is not installed. The first message shows the backup path, not the cache entry
        /// being removed.
        /// </summary>
        private void InstallOp()
        {
            if (true == this.m_bRegInGac)
            {
                HotFixOperation.WriteLine(String.Format("Remove old assembly '{0}' from GAC...", GetBackupFileName()));
                if (true == UnRegisterAssembly())
                {
                    HotFixOperation.WriteLine("Old assembly has been successfully removed from GAC.");
                    HotFixOperation.WriteLine(String.Format("Registering new assembly '{0}' in GAC...", this.m_strAssemblyDst));
                    if (true == RegisterAssembly(this.m_strAssemblyDst))
                    {
                        HotFixOperation.WriteLine("Assembly has been successfully registered in GAC.");
                    }
                    else
                    {
                        HotFixOperation.WriteLine("Failed to register assembly in GAC.");
                    }
                }
                else
                {
                    HotFixOperation.WriteLine("Failed to register assembly in GAC.");
                }
            }
            else
            {
                HotFixOperation.WriteLine(String.Format("Assembly '{0}' does not exist in GAC. Skip new assembly registration.", this.m_strAssemblyDst));
            }
        }

        /// <summary>
        /// Commit needs no GAC work; the new assembly was already installed in InstallOp.
        /// </summary>
        private void CommitOp()
        {
        }

        /// <summary>
        /// Reverses InstallOp by removing the new entry, copying the backup over the target when
        /// one exists, and reinstalling from the target. When no backup file exists, the backup
        /// path is passed to install as it is, and only the result is logged.
        /// </summary>
        private void RollbackOp()
        {
            if (true == this.m_bRegInGac)
            {
                HotFixOperation.WriteLine(String.Format("Removing new assembly '{0}' from GAC...", this.m_strAssemblyDst));
                if (true == UnRegisterAssembly())
                {
                    HotFixOperation.WriteLine("New assembly has been successfully removed from GAC.");
                    string strLocalAssemblyToRestore = GetBackupFileName();
                    if (System.IO.File.Exists(GetBackupFileName()))
                    {
                        // Overwrite is needed because the target still holds the new file;
                        // afterwards the target path holds the old assembly that gets reinstalled.
                        System.IO.File.Copy(GetBackupFileName(), this.m_strAssemblyDst, true);
                        strLocalAssemblyToRestore = m_strAssemblyDst;
                    }
                    HotFixOperation.WriteLine(String.Format("Registering old assembly '{0}' in GAC...", strLocalAssemblyToRestore));
                    if (true == RegisterAssembly(strLocalAssemblyToRestore))
                    {
                        HotFixOperation.WriteLine("Old assembly has been successfully registered in GAC.");
                    }
                    else
                    {
                        HotFixOperation.WriteLine("Failed to registered old assembly in GAC.");
                    }
                }
                else
                {
                    HotFixOperation.WriteLine("Failed to remove new assembly from GAC.");
                }
            }
            else
            {
                HotFixOperation.WriteLine(String.Format("Assembly '{0}' does not exist in GAC. Skip new assembly removing.", this.m_strAssemblyDst));
            }
        }

        /// <summary>
        /// Creates a cache object for this call only and releases it in finally, even when the
        /// install throws. flags is 0x2 when forceRefresh is true, else 0x1; RegisterAssembly
        /// always passes true.
        /// </summary>
        private void InstallAssembly(String path, Boolean forceRefresh)
        {
            IAssemblyCache ac = null;
            CreateAssemblyCache(out ac, 0);
            try
            {
                uint flags = forceRefresh == false ? 0x1u : 0x2u;

                int hr = ac.InstallAssembly(flags, path, IntPtr.Zero);
                // A negative HRESULT marks failure; ThrowExceptionForHR turns it into a managed
                // exception.
                if (hr < 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
            finally
            {
                // FinalReleaseComObject drops the wrapper's reference count to zero, so the cache
                // object is released at once.
                Marshal.FinalReleaseComObject(ac);
            }
        }
        /// <summary>
        /// A successful HRESULT is not enough. The disposition is checked too, and values 2, 5 and
        /// 6 become exceptions with the messages below, while any other value counts as success.
        /// </summary>
        private void UninstallAssembly(String displayName)
        {
            IAssemblyCache ac = null;
            CreateAssemblyCache(out ac, 0);
            try
            {
                uint disp;
                int hr = ac.UninstallAssembly(0, displayName, IntPtr.Zero, out disp);
                if (hr < 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
                switch (disp)
                {
                    case 0x2:
                        throw new InvalidOperationException("Assembly still in use");
                    case 0x5:
                        throw new InvalidOperationException("Assembly still has install references");
                    case 0x6:
                        throw new FileNotFoundException();
                }
            }
            finally
            {
                Marshal.FinalReleaseComObject(ac);
            }
        }
    }
}
