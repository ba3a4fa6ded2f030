/*
 * Applies file updates described by SOAP-serialized Hashtable files placed in a shared folder, one
 * description at a time. update finds the folder from the registry, or next to the executable, and
 * deserializes each .xml file through a binder that admits only a Hashtable of strings and arrays.
 * It wraps the result in UpdateInfo. For each valid description it stops the listed services,
 * waits, copies every listed file with UpdateModuleDlls, then starts the services again. Failures
 * are logged rather than passed to the caller, and each file examined is deleted after its
 * attempt.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;
using log4net;


namespace dradaria.agent.UpdateClient
{
    /// <summary>
    /// Worker.cs
    ///
    /// Description:
    /// The excution process goes the following flow
    /// 1) Look up the shared folder
    /// 2) Read every xml update description found in it
    /// 3) Stop the services listed in the description
    /// 4) Copy the listed files from the source to the destination directory
    /// 5) Start the services again and delete the description
    /// </summary>
	public class Worker
	{
        private static ILog Logger = LogManager.GetLogger(typeof(Worker));
        private bool  m_inProgress = false;
        private Hashtable agentSettings = null;


		/// <summary>
        /// constructor
		/// </summary>
        public Worker(Hashtable pAgentSettings)
        {
            this.agentSettings = pAgentSettings;

        }

        /// <summary>
        /// inProgress getter & setter
        /// </summary>
        private bool InProgress
        {
            get { return m_inProgress; }
            set { m_inProgress = value; }
        }


        /// <summary>
        /// This function is the starting point of the thread.
        /// </summary>
        public void update()
        {

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.update() : Begin");
            }

            //
            //  find out the shared filder
            //
            String sharedDirName = null;
            RegistryKey rk;
            String fn1 = "SOFTWARE\\Branovik Technologies\\Windows Software Probe";

            // OpenSubKey returns null when the key is missing, and GetValue returns null when the
            // value is missing. In both cases the code falls back to a Shared subfolder of the
            // application base directory.
            rk = Registry.LocalMachine.OpenSubKey(fn1);
            if (rk != null)
            {
                sharedDirName = (String)rk.GetValue("Shared");
            }

            if (sharedDirName == null)
            {
                sharedDirName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shared");
            }

            //
            //  process the files in the directory. The file name is 
            //  something like component.xml or probe.xml, etc.
            //
            DirectoryInfo dinfo = new DirectoryInfo(sharedDirName);
            // Creating the folder when it is absent lets GetFiles return an empty array instead of
            // throwing, so a first run just finds nothing to do.
            if (!dinfo.Exists)
            {
                dinfo.Create();
            }

            // Only the top level of the folder is listed, and GetFiles does not promise any order,
            // so several descriptions may be applied in any sequence.
            FileInfo[] finfoArray = dinfo.GetFiles();
            if (finfoArray != null && finfoArray.Length > 0)
            {
                foreach (FileInfo finfo in finfoArray)
                {
                    try
                    {
                        // The comparison is case-sensitive, so ".XML" is skipped. continue still
                        // runs the finally block, so files with any other extension are deleted as
                        // well.
                        if (String.Compare(finfo.Extension, ".xml") != 0)
                            continue;

                        //
                        //  create serialized object from file stream
                        //
                        using (FileStream fstream = new FileStream(finfo.FullName, FileMode.Open))
                        {
                            SoapFormatter sFormatter = new SoapFormatter();
                            // The binder must be set before Deserialize so every type named in the
                            // stream is checked. A rejected type throws SerializationException,
                            // which is logged below, and the file is still deleted.
                            sFormatter.Binder = new UpdateInfoBinder();
                            // The root object must be a Hashtable. Any other root that the binder
                            // admits, such as a string or an array, makes this cast throw
                            // InvalidCastException.
                            Hashtable info = (Hashtable)sFormatter.Deserialize(fstream);

                            UpdateInfo uInfo = new UpdateInfo(info, finfo.FullName);
                            // An invalid description touches no service. continue passes through
                            // finally, so the file is deleted and not tried again on a later run.
                            if (!uInfo.Validate())
                            {
                                continue;
                            }


                            // Services are stopped before copying so that files they have open can
                            // be replaced. A null RestartServiceArray makes both StopService and
                            // StartService return at once.
                            StopService(uInfo.RestartServiceArray);
                            // A fixed pause of 50,000 ms (50 seconds) follows the stop requests
                            // before any file is touched. It is taken even when no service was
                            // listed.
                            System.Threading.Thread.Sleep(50000);
                            //
                            //  update the files
                            //
                            UpdateModuleDlls(uInfo);
                            //
                            //  Start the service
                            //                    
                            StartService(uInfo.RestartServiceArray);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one description, such as an unreadable file, a rejected
                        // type or a bad cast, is logged, and the loop moves on to the next file.
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.Error(ex);
                        }
                    }
                    finally
                    {
                        // This runs for every file examined, whether it succeeded or failed. If
                        // Delete itself throws, nothing here catches it, so update ends and the
                        // remaining files wait for the next call.
                        finfo.Delete();
                    }
                }
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.update() : End");
            }

        }   // end of update

        /// <summary>
        /// Binds only the types an update description holds: a Hashtable of strings and string arrays.
        /// </summary>
        private class UpdateInfoBinder : SerializationBinder
        {
            /// <summary>
            /// typeName is looked up only in the assembly that defines Hashtable, and assemblyName
            /// is ignored. A name not found there gives null, which matches none of the four
            /// allowed types and is rejected.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = typeof(Hashtable).Assembly.GetType(typeName);
                if (type != typeof(Hashtable) && type != typeof(String) && type != typeof(String[]) && type != typeof(Object[]))
                    throw new SerializationException("Unexpected type in update description: " + typeName);
                return type;
            }
        }


        /// <summary>
        /// Copies the files defined in file infomation XML file to a directory
        /// </summary>
        public static void UpdateModuleDlls(UpdateInfo info)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.UpdateModuleDlls() : Begin");
            }

            // One retry budget is shared by every file and by both the copy and delete loops. Each
            // IOException adds 30 s until 240 s is reached, so a call waits at most 8 times in
            // total. Example: if the first file needs 8 retries, secondsPassed becomes 240, and
            // the first IOException on any later file is rethrown at once.
            int secondsPassed = 0;
            int maxDurationSeconds = 4 * 60;    //  4 minutes
            int waitStepSeconds = 30;

            foreach (string fileName in info.FileArray)
            {
                try
                {                    
                    if (Logger.IsInfoEnabled)
                    {
                        Logger.Info("Preparing to update file: " + fileName);
                    }

                    // If a list entry is an absolute path, Path.Combine returns it unchanged, so
                    // the source and target names become the same path.
                    String sfname = System.IO.Path.Combine(info.SourceDirectory, fileName);
                    String tfname = System.IO.Path.Combine(info.DestDirectory, fileName);

                    FileInfo fi = new FileInfo(sfname);
                    
                    while (true)
                    {
                        try
                        {
                            // overwrite is true, so an existing target is replaced. A missing
                            // source throws FileNotFoundException, which is an IOException, so it
                            // is retried like a locked file.
                            fi.CopyTo(tfname, true);
                            break;
                        }
	                    catch (IOException e)
	                    {
                            if(secondsPassed < maxDurationSeconds)
	                        {
                                Logger.Error(string.Format("File {0} was not copied - {1} .", fileName, e.Message));
                                //  wait for a while and then try again
                                secondsPassed += waitStepSeconds;
                                System.Threading.Thread.Sleep(waitStepSeconds * 1000);
                            }
                            else
	                        {
                                Logger.Error(string.Format("File {0} was not copied after {1} seconds.", fileName, maxDurationSeconds));
                                // The bare throw keeps the original exception for the per-file
                                // catch below. That catch logs it and continues with the next
                                // file, and the source file is not deleted.
                                throw;
                            }
                            
	                    }
                    }

                    while (true)
                    {
                        try
                        {
                            // The source file is removed only after a successful copy, so a file
                            // whose copy failed stays in the source directory.
                            fi.Delete();
                            break;
                        }
                        catch (IOException e)
                        {
                            if (secondsPassed < maxDurationSeconds)
                            {
                                Logger.Error(string.Format("File {0} was not deleted - {1} .", fileName, e.Message));
                                //  wait for a while and then try again
                                secondsPassed += waitStepSeconds;
                                System.Threading.Thread.Sleep(waitStepSeconds * 1000);
                            }
                            else
                            {
                                Logger.Error(string.Format("File {0} was not deleted after {1} seconds.", fileName, maxDurationSeconds));
                                throw;
                            }
                        }
                    }
                    Logger.Info(string.Format("File {0} has been updated.", fileName));
                }
                catch (Exception ex)
                {
                    // Exceptions other than IOException, such as access denied, are not retried
                    // and land here at once. Each file is attempted on its own, so one failure
                    // does not stop the rest.
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Failed to update file: " + fileName, ex);
                    }
                }
            }

            Logger.Debug("Worker.UpdateModuleDlls() : End");

        }   // end of UpdateModuleDlls


        public static void StopService(String[] serviceList)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.StopService() : Begin");
            }

            // A description without a RestartServiceList passes null here, and nothing is stopped.
            if (serviceList == null)
                return;

            foreach (String service in serviceList)
            {
                try
                {
                    using (ServiceController svc = new ServiceController(service))
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("The service {0} status is {1}.", service, svc.Status);
                        }

                        // Services already stopped or stopping get no Stop call. Every other
                        // status, including paused or starting, is asked to stop.
                        if (svc.Status != ServiceControllerStatus.Stopped && svc.Status != ServiceControllerStatus.StopPending)
                        {
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info("Preparing to stop service: " + service);
                            }

                            svc.Stop();

                            // After a 1 s pause, a StopPending status leads to at most 120
                            // one-second sleeps, about two minutes. The loop ends early once
                            // Status shows another value, and no error is raised if the service is
                            // still pending afterwards.
                            System.Threading.Thread.Sleep(1000);

                            if (svc.Status == ServiceControllerStatus.StopPending)
                            {
                                for (int i = 0; i < 2 * 60; ++i)
                                {
                                    if (svc.Status != ServiceControllerStatus.StopPending)
                                        break;
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }

                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info(string.Format("Service {0} has been stopped", service));
                            }
                        }
                    }
                }
                catch (Exception ex)  // May be the service was not installed.
                {
                    // The constructor does not check that the service exists. An unknown name
                    // fails when Status is read, is logged here, and the loop goes on with the
                    // next service.
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Failed to stop service: " + service, ex);
                    }
                }
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.StopService() : End");
            }
        }

        public static void StartService(String[] serviceList)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.StartService() : Begin");
            }

            // A description without a RestartServiceList passes null here, and nothing is started.
            if (serviceList == null)
                return;

            foreach (String service in serviceList)
            {
                try
                {
                    using (ServiceController svc = new ServiceController(service))
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("The service {0} status is {1}.", service, svc.Status);
                        }

                        //  wait if service is in stop pending status
                        if (svc.Status == ServiceControllerStatus.StopPending)
                        {
                            // Waits at most 60 one-second sleeps for a pending stop to finish,
                            // half the bound used in StopService.
                            for (int i = 0; i < 60; ++i)
                            {
                                if (svc.Status != ServiceControllerStatus.StopPending)
                                    break;
                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                        // Any status other than Running, including Stopped or Paused, leads to a
                        // Start call. Start returns without waiting for Running, so the following
                        // log line only records that the request was made.
                        if (svc.Status != ServiceControllerStatus.Running)
                        {
                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info("Preparing to start service: " + service);
                            }
                            svc.Start();

                            if (Logger.IsInfoEnabled)
                            {
                                Logger.Info(string.Format("Service {0} has been started", service));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in StopService, a failure for one service is logged and does not keep the
                    // rest of the list from being started.
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.Error("Failed to start service: " + service, ex);
                    }
                }
            }
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Worker.StartService() : End");
            }
        }

    }   // end of Worker class
}       // end of namespace
