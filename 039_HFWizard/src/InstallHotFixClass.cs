using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using HotFix;
using System.Globalization;
using HFWizard.Properties;

namespace HFWizard
{	
	class InstallHotFixClass: LoggerClass, IDisposable
	{ 
		// instance data
		private MutexToCheck m_mutexHolder = new MutexToCheck();

		public HotFix.ProgressEventFunc status = null;
		private Product[] m_arrProducts = null;
		private string[] m_arrProcessesToCheck = null;
		// service operations types
		private List<Type> m_ServiceOperationsTypes = null;
		// types of operations, that operations being used in checking routines
		private List<Type> m_CheckOperationsTypes = null;
		private List<HotFixOperation> m_checkOperations = null;
		// entities responsible for showing GUI pars of hotfix warfard
		List<SettingsDialogAsm> m_dialogAsms = null;

		// declare func for showing error messages and display msg box
		HotfixForm.ErrorMessageFunc ErrorMessage = null;
		HotfixForm.ShowMessageBoxFunc ShowMessageBox = null;

		// instance methods
        public InstallHotFixClass(HotfixForm.ErrorMessageFunc func1, 
            HotfixForm.ShowMessageBoxFunc func2) :
			base("", "")
		{
            ErrorMessage = func1;
            ShowMessageBox = func2;
		}
		
		~InstallHotFixClass()
		{
			ErrorMessage = null;
			Dispose();
			status = null;
			// Dispose is reached from the finalizer too, so products are released even when the
			// caller never disposes the installer.
			GC.SuppressFinalize(this);
		}

        public void Dispose()
        {
			if (null != m_arrProducts)
			{
				// Products are disposed in reverse order, mirroring the reverse order used in
				// RollbackOperations.
				for(int i = m_arrProducts.Length; i > 0; i--)
				{
					if (null != m_arrProducts[i-1])
					{
						m_arrProducts[i-1].Dispose();
						m_arrProducts[i-1] = null;
					}
				}
				WriteLine("Disposing 'Installer'...");
				
				m_arrProducts = null;
			}
			m_arrProcessesToCheck = null;
        }

        public void CreateFromXml()
		{
			try
			{
				// The mutex pool is cleared before reading settings so mutexes from an earlier
				// load are not checked twice.
				MutexToCheck.ClearPool();
				string CurrPath = Path.GetDirectoryName(Application.ExecutablePath);
				string XmlPath = Path.Combine(CurrPath, Settings.Default.SettingsXmlFile);
				ReadXml rXml = new ReadXml(XmlPath);
				rXml.status = this.status;
				// get lists of class names for _sopn and _scop respectively
				List<string> svcop = null;
				List<string> checkop = null;
				// Operation class names must be read before FillServiceOperationsTypes and
				// FillCheckOperationsTypes run; names not found in ReadXml.GetOperationsTypes are
				// silently dropped.
				rXml.ReadOperations(ref svcop, ref checkop);
				m_arrProducts = rXml.ReadActions();
				FillServiceOperationsTypes(svcop);
				FillCheckOperationsTypes(checkop);
				m_arrProcessesToCheck = rXml.ReadProcessesToCheck();
				rXml.ReadDialogAssemblies(out m_dialogAsms);
			}
			catch(XmlLogicException e)
			{
				WriteLine("Exception in CreateFromXml.");
				throw e;
			}
		}

        /************************************************************************/
        /* Private methods                                                      */
        /************************************************************************/
        private void FillServiceOperationsTypes(List<string> serviceOperations)
        {
            if (null == m_ServiceOperationsTypes)
                m_ServiceOperationsTypes = new List<Type>();
            // fill
            foreach(string op in serviceOperations)
            {
                if (ReadXml.GetOperationsTypes().ContainsKey(op))
                {
                    m_ServiceOperationsTypes.Add(ReadXml.GetOperationsTypes()[op]);
                }
            }
        }

        private void FillCheckOperationsTypes(List<string> checkOperations)
        {
            if (null == m_CheckOperationsTypes)
                m_CheckOperationsTypes = new List<Type>();

            foreach (string op in checkOperations)
            {
                if (ReadXml.GetOperationsTypes().ContainsKey(op))
                {
                    m_CheckOperationsTypes.Add(ReadXml.GetOperationsTypes()[op]);
                }
            }
        }

		/************************************************************************/
		/* Implementation of hotfix requirements                                */
		/************************************************************************/
		/// <summary>
		/// Returns a list of GUI packages (satrting with '_svcop' word)
		/// </summary>
		/// <returns></returns>
		public List<SettingsDialogAsm> GetCustomDialogAssemblies()
		{
			return m_dialogAsms;
		}
		
        /// <summary>
        /// Method to check a hotfix launch precondition.
        /// </summary>
        public void CheckInstalledConfiguration()
        {
            if (m_arrProducts == null)
            {   // null ref exception
                throw new ArgumentNullException("m_arrProducts");
            }

            // An empty product list fails with the same message as an unsupported version.
            if (!m_arrProducts.Any())
            {   // no products installed
                throw new HotfixPreconditionException(Settings.Default.ReqError);
            }

            // Every product must report a supported version; a single unsupported one blocks the
            // hotfix.
            if (m_arrProducts.Any(installedProduct => !installedProduct.IsInstalledVersionSupported()))
            {   // some installed products are not supported
                throw new HotfixPreconditionException(Settings.Default.ReqError);
            }

            // check order: install date
            var targetProducts = m_arrProducts.Where(installedProduct => installedProduct.IsInstallDateCheckEnabled).ToList();

            if (targetProducts.Any())
            {   // install date check should be performed for the installed products
                CheckInstallDates(targetProducts);
            }
        }

        private static class Constants
        {
            internal const string CylenoLicenseComponent = "{9090D845-9608-45B7-AC95-51B3B4818B86}";
            internal const string InstallDateProperty = "InstallDate";
            internal const string InstallDateFormat = "yyyyMMdd";
        }

        private void CheckInstallDates(IList<Product> targetProducts)
        {
            if (targetProducts == null)
            {   // null ref exception
                throw new ArgumentNullException("targetProducts");
            }

            // for each product: check its install date
            foreach (Product targetProduct in targetProducts)
            {
                string installDate = MsiHelper.GetProductInfo(targetProduct.ProductCode, Constants.InstallDateProperty);

                if (!string.IsNullOrEmpty(installDate))
                {   // date is specified
                    // MSI reports InstallDate as yyyyMMdd; a value in any other format makes
                    // ParseExact throw a FormatException rather than a precondition failure.
                    DateTime targetDate = DateTime.ParseExact(installDate, Constants.InstallDateFormat, 
                        CultureInfo.InvariantCulture);

                    // Only an install date equal to today or yesterday passes. Any older or future
                    // date fails the precondition, while an empty or missing date skips the check
                    // for that product.
                    if ((targetDate != DateTime.Today) && (targetDate != DateTime.Today.AddDays(-1)))
                    {   // installed yesterday or today only is supported
                        throw new HotfixPreconditionException(Settings.Default.InstallDateCheckFailed);
                    }
                }
            }
        }

        /// <summary>
        /// This needs CreateFromXml to have run first; it reads m_arrProducts without a null check.
        /// </summary>
        public void CheckCylenoLicenseSiganture()
        {
            var licenseCheckTargetProducts = m_arrProducts.Where(product => product.IsInstalled()).ToList();

            foreach(Product licProduct in licenseCheckTargetProducts)
            {
                string targetAssembly = null;

                // The component counts as present only when its install state is greater than
                // ABSENT; the path from the out argument is used only in that case.
                if (MsiHelper.MsiGetComponentPath(licProduct.ProductCode, 
                    Constants.CylenoLicenseComponent, out targetAssembly) >
                    MsiHelper.InstallState.ABSENT)
                {   // component is installed: check its signature
                    if(!LicenseAssembliesChecker.CheckAssemblySignature(targetAssembly))
                        throw new HotfixPreconditionException(Settings.Default.CylenoLicCheckFailed);

                    // The signature is checked on the first installed product that has the licence
                    // component; the other products are not examined after that.
                    break; // stop cheking: 'signature' check is performed once over all installed products
                }
            }
        }
		/// <summary>
		///     Method checks some specific requirements before hotfix
		/// will be installed:
		///		- there is no process running, which files the hotfix should
		///		update
		///		- no mutex is created, that will prevent install from success-
		///		ful finishing
		///		- and maybe some other op...
		/// </summary>
		/// <returns>true if the hotfix should proceed further, false
		/// if interaction complete</returns>
		public bool CheckRequirements()
		{
			// The checks run in order: running processes, then check operations, then mutexes.
			// Each step runs only if the earlier ones passed, so the user sees at most one failing
			// category.
			bool bResult = true;
			WriteLine("Checking requirements...");
			// check active processes
			foreach(string strProcess in m_arrProcessesToCheck)
			{
				if (ProcessesHelperClass.CheckProcessExistence(strProcess))
				{
					ShowMessageBox(Settings.Default.RunnedAppError,
                        Resources.IDS_ERR_MB_CAPTION,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					bResult = false;
					break;
				}
			}

			if (bResult)
				bResult = ProcessCheckOperations();
			if(bResult)
				bResult = ProcessMutexes();
			return bResult;
		}

		/// <summary>
		/// The list is built once and cached, so repeated CheckRequirements calls reuse the same
		/// operation instances.
		/// </summary>
		private void FillCheckOperations()
		{
			if (null == m_checkOperations) 
			{
				m_checkOperations = new List<HotFixOperation>();
                // extract operations of certain type
				if (null != m_CheckOperationsTypes)
                {
                    for (int i = 0; i < m_arrProducts.Length; i++)
                    {
                        foreach (var Op in m_CheckOperationsTypes)
                        {
                            List<HotFixOperation> _extracted = m_arrProducts[i].ExtractOperations(Op);
                            if (_extracted.Count > 0)
                            {
                                m_checkOperations.AddRange(_extracted);
                            }
                        }
                    }
                }
                m_checkOperations = ExcludeOpRepeats(m_checkOperations);
			}
		}

		private bool ProcessCheckOperations()
		{
			WriteLine("Processing check operations...");
			bool bResult = true;
			try
			{
				FillCheckOperations();
				// perform backup
				foreach (var Op in m_checkOperations)
				{
					Op.Backup();
				}
			}
			catch (Exception ex)
			{
				bResult = false;
				WriteLine("Exception occurred. Info: " + ex.ToString());
				if (null != ex.InnerException)
				{
					// A cancel wrapped as an inner OperationCanceledException is logged without an
					// error box, because the user chose it.
					if (ex.InnerException is OperationCanceledException)
					{
						// just log information and do nothing
						WriteLine("OperationCanceledException. " + ex.InnerException.Message);
					}
					else
					{
						WriteLine("Exception occurred. " + ex.InnerException.Message);
						ErrorMessage(ex.InnerException.Message);
					}
				}
				else // no inner exception
				{
					ErrorMessage(ex.Message);
					WriteLine("Exception occurred. " + ex.Message);
				}
			}
			return bResult;
		}

		private bool ProcessMutexes()
		{
			WriteLine("Processing mutexes...");
			bool bResult = true;
			MutexToCheck[] _mutexes = MutexToCheck.GetAllMutexes();
			foreach (MutexToCheck _mutex in _mutexes)
			{
				WriteLine(string.Format("Processing mutex '{0}...", _mutex.Name));
				// try to open it, if so then notify (msg bx) about this
				// if cancel was pressed then stop
				bool bRetry = false;
				do
				{
					bRetry = false;
					// The user can retry indefinitely while the mutex exists; Cancel or closing
					// the box ends the whole check with false.
					if (_mutex.IsMutexExist())
					{
						DialogResult _result = 
							ShowMessageBox(_mutex.Message,
							Resources.IDS_ERR_MB_CAPTION,
							MessageBoxButtons.RetryCancel,
							MessageBoxIcon.Stop);
						if (DialogResult.Retry == _result)
						{
							bRetry = true;
						}
						else // cancel or close
						{
							WriteLine("User cancel the installation process.");
							bResult = false;
							// This break only leaves the retry loop; the remaining mutexes are
							// still prompted, and the result stays false.
							break;
						}
					}
				}
				while (bRetry);
			}
			return bResult;
		}

		string GetLockerProcess(string strFile)
		{
			string strResult = string.Empty;
			try 
			{
				Process[] prs = Process.GetProcesses();
				foreach(Process oneProc in prs)
				{
					try
					{
						// Process ids 8 and below are skipped; reading their modules is not
						// attempted.
						if (oneProc.Id > 8)
						{
							WriteLine("Checking '" + oneProc.ProcessName + "' process...");
							// Reading Modules or MainModule can throw for processes that exit or
							// deny access; the inner catch logs it and moves on to the next
							// process.
							if (!oneProc.HasExited)
							{
								ProcessModuleCollection _modules = oneProc.Modules;
								foreach(ProcessModule _mod in _modules)
								{
									FileInfo moduleFile = new FileInfo(_mod.FileName);
									FileInfo targetFile = new FileInfo(strFile);
									if (String.Equals(moduleFile.FullName, 
										targetFile.FullName,
										StringComparison.CurrentCultureIgnoreCase))
									{
										string str = string.Format(
											"The '{0}' file is loaded by '{1}'.",
											targetFile.FullName,
											oneProc.MainModule.FileName).ToString();
										WriteLine(str);
										strResult = oneProc.MainModule.FileName;
										break;
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						WriteLine("An exception occurred while parsing modules.");
						WriteLine(ex.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				WriteLine("An exception occurred while checking destination file.");
				WriteLine(ex.ToString());
			}
			return strResult;
		}

		Dictionary<string, List<string>> GetLockedFiles()
		{
			Dictionary<string, List<string>> _dicResult = new Dictionary<string, List<string>>();
			try 
			{
				Process[] prs = Process.GetProcesses();
				foreach(Process oneProc in prs)
				{
					try
					{
						if (oneProc.Id > 8)
						{
							WriteLine("Get '" + oneProc.ProcessName + "' process modules...");
							if (!oneProc.HasExited)
							{
								ProcessModuleCollection _modules = oneProc.Modules;
								foreach(ProcessModule _mod in _modules)
								{
									FileInfo moduleFile = new FileInfo(_mod.FileName);
									if (!_dicResult.ContainsKey(_mod.FileName))
									{
										_dicResult.Add(_mod.FileName, new List<string>());
									}
									// finaly assign full path of module locked file
									if (!_dicResult[_mod.FileName].Contains(oneProc.MainModule.FileName))
									{
										_dicResult[_mod.FileName].Add(oneProc.MainModule.FileName);
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						WriteLine("An exception occurred while parsing modules.");
						WriteLine(ex.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				WriteLine("An exception occurred while checking destination file.");
				WriteLine(ex.ToString());
			}
			return _dicResult;
		}

		bool CheckProductsFiles()
		{
			// синхронное обновление всех дллок компонентов
			bool bResult = false;
			var filesToCheck = new List<string>();
			foreach (Product _product in m_arrProducts)
			{
				string[] _filesToCheck = _product.GetFilesToCheck();
				foreach(string _file in _filesToCheck)
				{
					filesToCheck.Add(_file);
				}
			}
			// With no files to check, the lock scan is skipped and the hotfix may proceed.
			if (filesToCheck.Count > 0)
			{
				// if any file was checked, then continue all of this
				// if files norepeats, then check each present file in list
				// everetime is locked, ask Retry/Abort
				List<string> ignoredList = new List<string>();
				bool bRetry = false;
				do
				{
					bRetry = false;
					// before each retry should rebuild locked files map
					// to skip which was unlocked and is in ignoredList
					// до каждого повтора операции, нужноперестать пропускать файлы
					// которые не существуют в списке пропущенных но заблоипорвоаны
					// перезапускаемыми процессами
					Dictionary<string, List<string>> locked_files = GetLockedFiles();
					foreach (string checkFile in ignoredList)
					{
						string _lockedFile = checkFile;
						if (locked_files.ContainsKey(_lockedFile))
						{
							locked_files.Remove(_lockedFile);
						}
					}
					// check each file in the buffer if is locked then fill the map
					// 'locked file name' <-> list<'locked by' processes>
					
					Dictionary<string, List<string>> dicLocksMap = new Dictionary<string,List<string>>();
					// The map is inverted into locking process -> locked files so the user gets
					// one prompt per process that lists all of its files.
					foreach(string tocheckFile in filesToCheck)
					{
						string fileToCheck = tocheckFile;
						if (locked_files.ContainsKey(fileToCheck))
						{
							foreach(string lockingProcess in locked_files[fileToCheck])
							{
								string processLocker = lockingProcess;
								// Entries with an empty process path are skipped, so they never
								// produce a prompt.
								if (processLocker.Length > 0)
								{
									if (!dicLocksMap.ContainsKey(processLocker))
									{
										dicLocksMap.Add(processLocker, new List<string>());
									}
									if (!dicLocksMap[processLocker].Contains(fileToCheck))
									{
										dicLocksMap[processLocker].Add(fileToCheck);
									}
								}
							}
						}
					}

					if (dicLocksMap.Count > 0)
					{
						// build exception message
						// Response: (retry, ignore)
						foreach (string lockerKey in dicLocksMap.Keys)
						{
							string lockerProcess = lockerKey;
							string strLockedFiles = string.Empty;
							FileInfo lockerFile = new FileInfo(lockerProcess);
							strLockedFiles = string.Format(Settings.Default.LockedTplBegin, lockerFile.Name);
							bool bFirst = true;
							foreach (string inLockedFile in dicLocksMap[lockerKey])
							{
								string sLockedFile = inLockedFile;
								FileInfo lockedFile = new FileInfo(sLockedFile);
								if (!bFirst)
								{
									strLockedFiles += ",\n";
								}
								else
								{
									strLockedFiles += "\n";
									bFirst = false;
								}
								strLockedFiles += string.Format(Settings.Default.LockedTplItem, lockedFile.Name);
							}
							strLockedFiles += ".\n";
							strLockedFiles += string.Format(Settings.Default.LockedTplEnd);
							bool stop = false;
							switch(ShowMessageBox(
								strLockedFiles,
								Settings.Default.LockedCaption,
								MessageBoxButtons.AbortRetryIgnore,
								MessageBoxIcon.Exclamation)
								)
							{
								// Abort leaves bResult false and stops prompting for the other
								// processes; the outer loop ends unless an earlier prompt in this
								// pass chose Retry or Ignore.
								case(DialogResult.Abort):
									stop = true;
									break;
								case(DialogResult.Retry):
									bRetry = true;
									break;
								// Ignore adds this process's files to ignoredList so later passes
								// skip them, then retries to recheck the remaining locks.
								case(DialogResult.Ignore):
									foreach(string inLockedFile in dicLocksMap[lockerKey])
									{
										string sLockedFile = inLockedFile;
										if (locked_files.ContainsKey(sLockedFile))
										{
											locked_files.Remove(sLockedFile);
											if (!ignoredList.Contains(sLockedFile))
											{
												ignoredList.Add(sLockedFile);
											}
										}
									}
									bRetry = true;
									break;
							}
							if (stop)
							{
								break;
							}
						}
					}
					else
					{	// no on file is locked
						// hotfix can apply
						bResult = true;
					}
				}
				while (bRetry);
			}
			else
			{	// after check all of files list, that be checked is empty
				// hotfix can apply
				bResult = true;
			}
			return bResult;
		}

		public bool Install()
		{
			bool bOk = false;
			if (CheckRequirements())
			{
				// get service operations & products operations
				// сначала получаем все сервисные операции
				List<HotFixOperation> _svcops = new List<HotFixOperation>();
				// service operations backup
				try
				{
					WriteLine("Get service operations...");
					if (null != m_ServiceOperationsTypes)
					{
						for (int i = 0; i < m_arrProducts.Length; i++)
						{
							foreach (var Op in m_ServiceOperationsTypes)
							{
								List<HotFixOperation> _extracted = m_arrProducts[i].ExtractOperations(Op);
								if (_extracted.Count > 0)
								{
									_svcops.AddRange(_extracted);
								}
							}
						}
					}
					_svcops = ExcludeOpRepeats(_svcops);
					WriteLine("List of service operations:");
					for (int i = 0; i < _svcops.Count; i++)
					{
						string sName = _svcops[i].GetObjectName();
						if (!string.IsNullOrEmpty(sName))
						{
							WriteLine(string.Format("    - {0}", sName));
						}
					}
					WriteLine("Perform service operations backup...");
					// перед анализом файлов необходимо сделать бакап сервисных операций
					foreach(var Op in _svcops)
					{
						Op.Backup();
					}
					/*
					здесь должна быть проверка файлов во всех продуктах по списку
					сначала подготавливаем список всех файлов!
					затем начинается проверка на зоблокированность
					обязательно следует исключать из списков проверки файлы, которые были забайпасены
					 
					Пример: hotfix модифицирует три файла, из них два заблокированы. Пользователь отменяет операцию,
					и HF появляется снова. При этом hotfix не должен пытаться обращаться к тем двум заблокированным файлам
					*/
					if (CheckProductsFiles())
					{
						// после этого делаем бакап продуктов, здесь все проверки на заблокированность файлов проходят на раз
						// после бакапа есть смысл сразу перейти к Install и далее в Commit
						WriteLine("Perform products operations backup...");
						// Order: product backup, product install, service install, product commit;
						// service commit follows after this block.
						for (int i = 0; i < m_arrProducts.Length; i++)
						{
							m_arrProducts[i].Backup();
						}
						WriteLine("Perform products operations install...");
						// install
						for (int i = 0; i < m_arrProducts.Length; i++)
						{
							m_arrProducts[i].Install();
						}
						
						WriteLine("Perform service operations install...");
						// service operations install
						foreach(var Op in _svcops)
						{
							Op.Install();
						}

						WriteLine("Perform products operations install and commit...");
						// install & commit
						for (int i = 0; i < m_arrProducts.Length; i++)
						{
							m_arrProducts[i].Commit();
						}
						bOk = true;
					}
					
					// This loop runs whether or not the file check passed: it commits when bOk is
					// true and rolls back when the user aborted on locked files. A failure on one
					// operation is reported and the loop continues with the rest.
					WriteLine("Perform service operations commit...");
					// operations commit (comibe commit with install...)
					foreach(var Op in _svcops)
					{
						try
						{
							if (bOk)
							{
								Op.Commit();
							}
							else
							{
								Op.Rollback();
							}
						}
						catch (Exception ex1)
						{
							if (null != ex1.InnerException)
							{
								ErrorMessage(ex1.InnerException.Message);
								WriteLine("Exception occurred. " + ex1.InnerException.Message.ToString());
							}
							else // no inner exception
							{
								ErrorMessage(ex1.Message);
								WriteLine("Exception occurred. " + ex1.Message.ToString());
							}
						}
					}
				}
				catch (Exception ex)
				{
					WriteLine("Exception occurred. Info: " + ex.ToString());
					WriteLine("Performing rollback.");
					// Products are rolled back in reverse order before the service operations,
					// undoing the steps in the opposite order to how they ran.
					RollbackOperations();
					RollbackSvcOperations(_svcops);
					if (null != ex.InnerException)
					{
						// A cancellation is logged but shown to nobody; any other inner exception
						// is shown to the user.
						if( ex.InnerException.GetType() != typeof(OperationCanceledException))
						{
							ErrorMessage(ex.InnerException.Message);
						}
						WriteLine("Exception occurred. " + ex.InnerException.Message.ToString());
					}
					else // no inner exception
					{
						ErrorMessage(ex.Message);
						WriteLine("Exception occurred. " + ex.Message.ToString());
					}
				}
			}
			return bOk;
		}

		private void RollbackOperations()
		{
			if (null != m_arrProducts) 
			{
				int i = m_arrProducts.Length;
				while(i > 0)
				{
					try
					{
						// Each product is rolled back and disposed in its own try, so one failure
						// does not stop the earlier products from rolling back.
						m_arrProducts[i-1].Rollback();
						m_arrProducts[i-1].Dispose();
					}
					catch(Exception ex)
					{
						if (null != ex.InnerException)
						{
							ErrorMessage(ex.InnerException.Message);
							WriteLine("Exception occurred. " + ex.InnerException.Message.ToString());
						}
						else // no inner exception
						{
							ErrorMessage(ex.Message);
							WriteLine("Exception occurred. " + ex.Message.ToString());
						}
					}
					i--;
				}
			}
		}

        private void RollbackSvcOperations(List<HotFixOperation> svcops)
        {
            if (null != svcops)
            {
                foreach (var op in svcops)
                {
                    try
                    {   // rollback
                        op.Rollback();
                        // dispose
                        op.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (null != ex.InnerException)
                        {
                            ErrorMessage(ex.InnerException.Message);
                            WriteLine("Exception occurred. " + ex.InnerException.Message.ToString());
                        }
                        else // no inner exception
                        {
                            ErrorMessage(ex.Message);
                            WriteLine("Exception occurred. " + ex.Message.ToString());
                        }
                    }
                }
            }
        }

		private List<HotFixOperation> ExcludeOpRepeats(List<HotFixOperation> _svcops)
		{
			List<HotFixOperation> _reslist = new List<HotFixOperation>();
			List<string> objNames = new List<string>();
			foreach (HotFixOperation op in _svcops)
			{
				// Operations are deduplicated by object name, case-insensitively; the first
				// occurrence wins. Operations with an empty name are always kept, so several
				// unnamed operations all survive.
				if ((!objNames.Contains(op.GetObjectName().ToLower())) || 
					(string.IsNullOrEmpty(op.GetObjectName())))
				{
					objNames.Add(op.GetObjectName().ToLower());
					_reslist.Add(op);
				}
			}
			return _reslist;
		}

		public int GetStep()
		{
			int nResult = 100;
			int nOperations = 0;
			int nInstalledProducts = 0;
			if (null != m_arrProducts)
			{
				for(int k = 0; k < m_arrProducts.Length; k++)
				{
					if (m_arrProducts[k].IsInstalled())
					{
						nOperations += m_arrProducts[k].GetOperationsCount();
						nInstalledProducts++;
					}
				}
				if (nOperations > 0)
				{
					// Example: 5 operations across 2 installed products gives 1000/(5*2) = 100 per
					// operation; a result that truncates to 0 is forced to 1 so progress still
					// advances. With no operations the step stays 100.
					nResult = 1000/(nOperations*nInstalledProducts);
					if (0 == nResult) nResult = 1;
				}
			}
			return nResult;
		}
	}
}
