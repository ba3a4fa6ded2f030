/*
 * Models a patch as a tree: a Product, keyed by an MSI product code, holds Components, and each
 * Component holds HotFixOperations. Product accepts a component only if MSI reports it installed,
 * and operations can be attached only to components already accepted. Backup, Install and Commit
 * fan out in insertion order, while Rollback walks both levels in reverse. The status delegate is
 * copied down at add time, so it must be set before components and operations are added. Two
 * static helpers test whether a named process is running and whether a file's signing certificate
 * chain builds.
 */
using HotFix;
using System;
using System.Windows.Forms;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using Cyleno.Controls;
#pragma warning disable 0414 


namespace HFWizard
{
  internal class ProcessesHelperClass : LoggerClass
  {
    /// <summary>
    /// Compares each process name with == (ordinal, case-sensitive) and stops at the first match;
    /// returns false when nothing matches.
    /// </summary>
    public static bool CheckProcessExistence(string strProcessName)
      {
      bool fExist = false;
      Process obCurrent = Process.GetCurrentProcess();
      Process[] processes = Process.GetProcesses();
      foreach (Process obProc in processes)
        {
        try
        {
          if (obProc.ProcessName == strProcessName)
          {
            fExist = true;
            break;
          }
        }
        catch (InvalidOperationException)
        {
          // the process has exited since the list was taken
        }
      }
      return fExist;
    }

    public ProcessesHelperClass()
        : base("", "")
    {
    }
  }
  internal class LicenseAssembliesChecker
  {
      /// <summary>
      /// Reads the signer certificate embedded in the file and builds its chain without revocation
      /// lookup. A chain that builds, or one whose status includes PartialChain, returns true. An
      /// unsigned or unreadable file throws inside the try, and every exception returns false.
      /// </summary>
      public static bool CheckAssemblySignature(string assemblyPath)
      {
          try
          {
              var certificate2 = new X509Certificate2(X509Certificate.CreateFromSignedFile(assemblyPath));

              var chain = new X509Chain();
              chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;

              // Build returning false still passes when any status element carries PartialChain;
              // other failures without that flag return false.
              var chainIsValid = chain.Build(certificate2)
                                 || chain.ChainStatus.Any(
                                     chainStatusElement => chainStatusElement.Status.HasFlag(X509ChainStatusFlags.PartialChain));
              return chainIsValid;
          }
          catch (CryptographicException)
          {
              return false;
          }
          catch (Exception)
          {
              return false;
          }
      }
  }

  /// <summary>
  /// Groups the operations for one MSI component id and drives their backup, install, commit and
  /// rollback steps.
  /// </summary>
  internal class Component : LoggerClass, IDisposable
	{
        private string m_strComponentId;
        public string ComponentId
        {
            get { return m_strComponentId; }
        }

        /// <summary>
        /// Stays null until the first AddOperation and again after Dispose; every method treats
        /// null as an empty list.
        /// </summary>
        private List<HotFixOperation> m_Operations;
	    /// <summary>
	    /// Combined into each operation's status when that operation is added; later changes to
	    /// this field do not reach operations already added.
	    /// </summary>
	    public ProgressEventFunc status;

        private string GetID()
	    {
            return m_strComponentId;
	    }

		public Component(string strComponentId)
            : base("", "")
        {
            m_strComponentId = strComponentId;
        }

        ~Component()
        {
            Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.SuppressFinalize(this);

            status = null;
        }

        /// <summary>
        /// Only operations reporting HasFileToCheckLock are queried, through a cast to
        /// HotFixOperationInvoker and a by-name "GetFileToCheck" call; empty paths are skipped. The
        /// final ConvertAll turns the ArrayList's objects into a string array.
        /// </summary>
        public string[] GetFilesToCheck()
        {
            ArrayList arr = new ArrayList();              
            foreach (HotFixOperation element in m_Operations ?? new List<HotFixOperation>())
            {
                if (element.HasFileToCheckLock())
                {
                    HotFixOperationInvoker item = (HotFixOperationInvoker)element;
                    string strPath = item.InvokeFunction("GetFileToCheck", new object[0]).ToString();
                    if (string.Empty != strPath) 
                    {
                        arr.Add(strPath);
                    }
                }
            }
            return Array.ConvertAll<object, string>(arr.ToArray(), System.Convert.ToString);
        }
        
        /// <summary>
        /// Disposes operations from last to first and clears each slot, then drops the list, so a
        /// second call does nothing and logs nothing.
        /// </summary>
        public void Dispose()
        {
            if (null != m_Operations)
            {
                for (int i = m_Operations.Count; i > 0; --i)
                {
                    if (null != (object)m_Operations[i-1])
                    {
                        m_Operations[i-1].Dispose();
                        m_Operations[i-1] = null;
                    }
                }
                WriteLine("Disposing '" + GetID() + "'...");
                m_Operations = null;
            }
        }
 
        /// <summary>
        /// A null status is only logged; the operation is still added, with nothing subscribed to
        /// its status.
        /// </summary>
        public void AddOperation(HotFixOperation op)
        {
            if (null == (object)status)
            {
                WriteLine("InstallHotFixClass.Create: status is null.");
            }

            if (null == m_Operations)
            {
                m_Operations = new List<HotFixOperation>();
            }
            m_Operations.Add(op);
            var element = m_Operations[m_Operations.Count - 1];
            element.status += status;
        }

        public void Install()
        {
            if (null != m_Operations)
            {
                WriteLine("Installing '" + GetID() + "'...");
                for (int i = 0; i < m_Operations.Count; ++i)
                {
                    m_Operations[i].Install();
                }
            }
        }

        public void Backup()
        {
            if (null != m_Operations)
            {
                WriteLine("Backing up '" + GetID() + "'...");
                for (int i = 0; i < m_Operations.Count; ++i)
                {
                    m_Operations[i].Backup();
                }
            }
        }

        public void Commit()
        {
            if (null != m_Operations)
            {
                WriteLine("Committing '" + GetID() + "'...");
                for (int i = 0; i < m_Operations.Count; ++i)
                {
                    m_Operations[i].Commit();
                }
            }
        }

        /// <summary>
        /// Undoes operations in reverse order, so with A, B and C added the rollback order is C, B,
        /// A.
        /// </summary>
        public void Rollback()
        {
            if (null != m_Operations)
            {
                WriteLine("Rolling back '" + GetID() + "'...");
                for (int i = m_Operations.Count; i > 0; --i)
                {
                    m_Operations[i-1].Rollback();
                }
            }
        }

        public int GetOperationsCount()
        {
            int count = 0;
            if (null != m_Operations)
            {
                count = m_Operations.Count;
            }
            return count;
        }
        
        /// <summary>
        /// Moves every operation whose m_OpType equals t out of this component and returns them in
        /// their original order. Each operation must be a HotFixOperationInvoker or the cast
        /// throws. Removal happens in a second pass because removing from a List while enumerating
        /// it throws.
        /// </summary>
        public List<HotFixOperation> ExtractOperations(Type t)
        {
            List<HotFixOperation> extractedOps = new List<HotFixOperation>();
            foreach (HotFixOperation element in m_Operations ?? new List<HotFixOperation>())
            {
                HotFixOperation hotFixOp = element;
                if (((HotFixOperationInvoker)hotFixOp).m_OpType.Equals(t))
                {
                    extractedOps.Add(hotFixOp);
                }
            }
            // remove found operations from current component
            foreach (HotFixOperation element in extractedOps)
            {
                HotFixOperation hotFixOp = element;
                m_Operations.Remove(hotFixOp);
            }
            return extractedOps;
        }
    }// Component


    /// <summary>
    /// Holds one installed MSI product and the components of it that passed the install check.
    /// </summary>
    internal class Product : LoggerClass, IDisposable
    {
        public HotFix.ProgressEventFunc status;

        public string ProductCode { get; private set; }

        public bool IsInstallDateCheckEnabled { get; set; }
        
        /// <summary>
        /// Null until SetRestrictedVersions runs; while null, every installed version is supported.
        /// </summary>
        private IList<Version> m_restrictedVersions;

        public bool IsInstalled()
        {
            // Relies on the numeric order of INSTALLSTATE: any state at or above
            // INSTALLSTATE_LOCAL counts as installed.
            return MsiHelper.INSTALLSTATE.INSTALLSTATE_LOCAL <= MsiHelper.MsiQueryProductState(ProductCode);
        }

        public bool IsInstalledVersionSupported()
        {

            if (m_restrictedVersions != null)
            {
                var installedVersion = new Version(MsiHelper.GetProductInfo(ProductCode,"VersionString"));
                if (m_restrictedVersions.Any(restrictedVersion => restrictedVersion.Equals(installedVersion)))
                {
                    return false;
                }
            }
            return true;
        }
	    private List<Component> m_arrComponents;

        /// <summary>
        /// Concatenates each component's list in component order, keeping duplicates.
        /// </summary>
        public string[] GetFilesToCheck()
        {
            ArrayList arr = new ArrayList();

            foreach (Component element in m_arrComponents ?? new List<Component>())
            {
                string[] list = element.GetFilesToCheck();
                if (0 < list.Length)
                {
                    foreach (string file in list)
                    {
                        arr.Add(file);
                    }
                }
            }
            return Array.ConvertAll<object, string>(arr.ToArray(), System.Convert.ToString);
        }

	    /// <summary>
	    /// Registers the mutex with the shared pool only when the product is installed; otherwise
	    /// the call has no effect.
	    /// </summary>
	    public void AddMutex(string strName, string strMessage)
	    {
	        if (IsInstalled())
	        {
                MutexToCheck.AddToPool(strName, strMessage);
	        }
	    }

	    public bool IsComponentInstalled(string strComponentId)
	    {
	        bool fInstalled = false;
	        string sPath = string.Empty;
	        MsiHelper.INSTALLSTATE iInstallstate = 
                MsiHelper.MsiGetComponentFolder(
                    ProductCode, 
                    strComponentId,
                    out sPath);
	        // write to log
	        WriteLine(
	            string.Format(
	                "The component {0} has key path {1} and state: {2}."
                    , strComponentId
                    , sPath
                    , iInstallstate).ToString());

	        // The listed non-installed states still count as installed when MSI returned a
	        // non-empty key path folder. INSTALLSTATE_LOCAL, INSTALLSTATE_DEFAULT and any state
	        // not listed always count as installed.
	        switch (iInstallstate)
	        {
	            case MsiHelper.INSTALLSTATE.INSTALLSTATE_NOTUSED:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_BADCONFIG:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_INCOMPLETE:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_SOURCEABSENT:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_MOREDATA:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_INVALIDARG:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_UNKNOWN:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_BROKEN:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_ADVERTISED:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_ABSENT:
	                if (0 < sPath.Length)
	                {
	                    WriteLine("!!! Invalid install state, but the key path folder has been returned !!!");
	                    fInstalled = true;
	                }
	                break;

                case MsiHelper.INSTALLSTATE.INSTALLSTATE_LOCAL:
                case MsiHelper.INSTALLSTATE.INSTALLSTATE_DEFAULT:
                default:
	                fInstalled = true;
	                break;
	        }

	        return fInstalled;
	    }

        public Product(string strProductCode)
            : base("", "")
        {
            ProductCode = strProductCode;
        }

        ~Product()
        {
            Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.SuppressFinalize(this);

            status = null;
        }

        public void Dispose()
        {
            if (null != m_arrComponents)
            {
                for (int i = m_arrComponents.Count; i > 0; --i)
                {
                    if (null != (object) m_arrComponents[i-1])
                    {
                        m_arrComponents[i-1].Dispose();
                        m_arrComponents[i-1] = null;
                    }
                }
                WriteLine("Disposing '" + ProductCode + "' product.");
                m_arrComponents = null;
            }
        }

        public void SetRestrictedVersions(string restrictedVersionString)
        {
            if (string.IsNullOrEmpty(restrictedVersionString))
            {
                throw new ArgumentNullException("restrictedVersionString");
            }
            var restrictedVers = restrictedVersionString.Split(';').ToList();
            m_restrictedVersions = restrictedVers.Select(restrictedVersion => new Version(restrictedVersion)).ToList();
        }

	    /// <summary>
	    /// Creates and keeps a Component only when MSI reports it installed, and returns whether it
	    /// was kept. The same id can be added twice, and AddOperation then reaches only the first.
	    /// </summary>
	    public bool AddComponent(string strComponentId)
	    {
            if (null == (object)status)
            {
                WriteLine("InstallHotFixClass.Create: status is null.");
            }
            
            bool fRef = false;
	        if (IsComponentInstalled(strComponentId))
	        {
                WriteLine("Component '" + strComponentId + "' installed.");
                WriteLine("");
                if (null == m_arrComponents)
                {
                    m_arrComponents = new List<Component>();
                }
                m_arrComponents.Add(new Component(strComponentId));
                var element = m_arrComponents[m_arrComponents.Count - 1];
                element.status += status;
                fRef = true;
	        }
	        else
	        {
                WriteLine("Component '" + strComponentId + "' does not installed.");
                WriteLine("");
	        }
	        return fRef;
	    }

		/// <summary>
		/// Keeps the caller's component object when it is installed. Only the component's own
		/// status gets the product's delegate; operations it already holds keep theirs.
		/// </summary>
		public bool AddComponent(Component component)
	    {
            if (null == (object)status)
            {
                WriteLine("InstallHotFixClass.Create: status is null.");
            }
            
            bool fRef = false;
	        if (IsComponentInstalled(component.ComponentId))
	        {
                WriteLine("Component '" + component.ComponentId + "' installed.");
                WriteLine("");
                if (null == m_arrComponents)
                {
                    m_arrComponents = new List<Component>();
                }
                m_arrComponents.Add(component);
                var element = m_arrComponents[m_arrComponents.Count - 1];
                element.status += status;
                fRef = true;
	        }
	        else
	        {
                WriteLine("Component '" + component.ComponentId + "' does not installed.");
                WriteLine("");
	        }
	        return fRef;
	    }

        /// <summary>
        /// Hands the operation to the first component whose id matches exactly. If none matches, or
        /// no component was accepted, the operation is dropped without notice, so AddComponent must
        /// succeed first.
        /// </summary>
        public void AddOperation(string strComponentId, HotFixOperation op)
        {
            if (null != m_arrComponents)
            {
                for (int i = 0; i < m_arrComponents.Count; ++i)
                {
                    if (m_arrComponents[i].ComponentId == strComponentId)
                    {
                        m_arrComponents[i].AddOperation(op);
                        break;
                    }
                }
            }
        }

        public void Install()
        {
            if (null != m_arrComponents)
            {
                WriteLine("Installing '" + ProductCode + "' product updates...");
                for (int i = 0; i < m_arrComponents.Count; ++i)
                {
                    m_arrComponents[i].Install();
                }
            }
        }

        /// <summary>
        /// Components are rolled back from last to first, and each reverses its own operations, so
        /// the whole patch unwinds in exact reverse of installation.
        /// </summary>
        public void Rollback()
        {
            if (null != m_arrComponents)
            {
                WriteLine("Rolling back '" + ProductCode + "' product updates...");
                for (int i = m_arrComponents.Count; i > 0; --i)
                {
                    m_arrComponents[i-1].Rollback();
                }
            }
        }

        public void Commit()
        {
            if (null != m_arrComponents)
            {
                WriteLine("Commit '" + ProductCode + "' product updates...");
                for (int i = 0; i < m_arrComponents.Count; ++i)
                {
                    m_arrComponents[i].Commit();
                }
            }
        }

        public void Backup()
        {
            if (null != m_arrComponents)
            {
                WriteLine("Backing up '" + ProductCode + "' product updates...");
                for (int i = 0; i < m_arrComponents.Count; ++i)
                {
                    m_arrComponents[i].Backup();
                }
            }
        }

        /// <summary>
        /// Queries MSI again for every component on each call (each query logs), so components no
        /// longer installed add nothing to the total.
        /// </summary>
        public int GetOperationsCount()
        {
            int count = 0;
            if (null != m_arrComponents)
            {
                for (int i = 0; i < m_arrComponents.Count; ++i)
                {
                    if (IsComponentInstalled(m_arrComponents[i].ComponentId))
                    {
                        count += m_arrComponents[i].GetOperationsCount();
                    }
                }
            }
            return count;
        }
        
        /// <summary>
        /// Moves matching operations out of every component, collecting them in component order;
        /// the components keep only the remaining operations.
        /// </summary>
        public List<HotFixOperation> ExtractOperations(Type t)
        {
            List<HotFixOperation> extractedOps = new List<HotFixOperation>();
            foreach (var element in m_arrComponents ?? new List<Component>())
            {
                extractedOps.AddRange(element.ExtractOperations(t));
            }
            return extractedOps;
        }
    }// Product

} // namespace HFWizard
