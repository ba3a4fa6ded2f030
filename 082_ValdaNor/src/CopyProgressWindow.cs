/*
 * Copies files and folders out of a disk volume, read through DiscUtils as NTFS, FAT, ext or XFS,
 * onto the local file system while the window shows a percentage bar. CopyJob runs one file copy
 * on a BackgroundWorker and pumps the window's messages until the worker ends. MultipleCopyJob
 * starts a second worker that walks a list of files and folders, descending into folders through
 * CopyFolder, and CopyFile copies one file on the calling thread. Every copy streams through a
 * StreamPump whose progress events go to ShowProgress or ShowProgressMultipleCopy, which report a
 * percentage and check the toCancel flag that the cancel button sets. The outcome lands in the
 * shared copyResult field and error details in varglobal, and the completed handlers then swap the
 * cancel button for the close button and set the label.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using DiscUtils;
using DiscUtils.Streams;
using DiscUtils.Ntfs;
using DiscUtils.Ext;
using DiscUtils.Fat;
using DiscUtils.Xfs;

using File = System.IO.File;
using Directory = System.IO.Directory;

namespace ValdaNor
{
    public partial class CopyProgressWindow : Form
    {
        /// <summary>
        /// Worker for the single-file copy, created fresh by each CopyJob call; ShowProgress and
        /// CopyFile report through it, so it must exist before they run.
        /// </summary>
        private BackgroundWorker bgwCopy;
        /// <summary>
        /// Worker for the list copy, created by MultipleCopyJob; ShowProgressMultipleCopy reports
        /// through it.
        /// </summary>
        private BackgroundWorker bgwMultipleCopy;
        /// <summary>
        /// Outcome of the last copy, shared by every copy path: set true after a whole job finishes
        /// and false in any catch. CopyJob returns it, and the completed handlers read it to choose
        /// the label text.
        /// </summary>
        private bool copyResult;
        /// <summary>
        /// Set by the cancel button on the UI thread and read in the progress callbacks; it is
        /// reset to false when the user declines the confirmation, and it stays true once
        /// cancellation is confirmed, so the completed handlers can show the canceled text.
        /// </summary>
        private bool toCancel;
        
        /// <summary>
        /// Builds the designer controls first, then optionally replaces the window icon.
        /// </summary>
        public CopyProgressWindow()
        {
            this.InitializeComponent();
            //set icon
            if (varglobal.customIconPath != "")
            {
                // The icon is loaded from the file at the configured path; when no path is set,
                // the icon from the designer resources stays.
                this.Icon = new System.Drawing.Icon(varglobal.customIconPath);
            }
        }

        /// <summary>
        /// Progress callback for CopyJob and CopyFile: converts bytes read into a percentage and a
        /// remaining-time string, reports both through bgwCopy, and asks for confirmation when
        /// cancel has been pressed. Any exception leaves the method as a new exception, which
        /// propagates out of the pump's Run and ends the copy. The label and sourceObject
        /// parameters are not read here.
        /// </summary>
        public void ShowProgress(string label, long totalBytes, DateTime startTime, object sourceObject, PumpProgressEventArgs e)
        {
            try
            {
                TimeSpan elapsed = DateTime.Now - startTime;
                // Remaining time scales the time per byte so far by the bytes still to read: 100
                // ms elapsed for 512 of 2048 bytes gives 100 / 512 * 1536 = 300 ms.
                TimeSpan remaining = TimeSpan.FromMilliseconds((elapsed.TotalMilliseconds / e.BytesRead) * (totalBytes - e.BytesRead));
                // The hours, minutes, seconds and milliseconds parts are joined with colons and no
                // zero padding, so 300 ms becomes "0:0:0:300".
                string remainingToShow = ((int)remaining.TotalHours).ToString() + ":" + remaining.Minutes.ToString() + ":" + remaining.Seconds.ToString() + ":" + remaining.Milliseconds.ToString();
                // Integer percentage, rounded down: 512 of 2048 bytes gives 51200 / 2048 = 25. A
                // zero total makes this long division throw, and the catch below rewraps that as a
                // restore error.
                long progressPercentage = (e.BytesRead * 100) / totalBytes;
                // Capped at 100 so the bar is never handed a value above its range.
                if (progressPercentage >= 100)
                {
                    progressPercentage = 100;
                }
                // The remaining-time string travels as the user state, but BgwCopy_ProgressChanged
                // only uses the percentage.
                bgwCopy.ReportProgress((int)progressPercentage, remainingToShow);
                // The flag is checked once per progress event, so a cancel request takes effect at
                // the next pump event, not at the moment of the click.
                if (this.toCancel)
                {
                    // OK confirms the cancel; any other answer lets the copy continue.
                    if (MessageBox.Show("Are you sure you want to cancel the restore process?", "Iperius Free VMDK Explorer", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        // The marker message lets the catch below tell a confirmed cancel apart
                        // from any other failure.
                        throw new System.Exception("AB");
                    } 
                    // Clearing the flag after a declined confirmation stops the question from
                    // being asked again on every later progress event.
                    this.toCancel = false; 
                }
            } 
            catch(System.Exception ex)
            {
                // A confirmed cancel becomes a fixed cancel message; every other exception,
                // including the zero-total division, is rethrown with its message prefixed. Either
                // way the copy's own catch stores the message in varglobal.
                if (ex.Message == "AB")
                {
                    throw new System.Exception("Copy canceled by the user.");
                }
                else
                {
                    throw new System.Exception("Error occurred while restoring file: " + ex.Message);
                }
            }            
        }

        /// <summary>
        /// Copies one file from the volume to outputPath on bgwCopy and blocks the caller until the
        /// worker ends, then returns copyResult. The window must already exist and be able to
        /// handle messages, because progress and completion are shown on it while this method
        /// waits.
        /// </summary>
        public bool CopyJob (VolumeInfo vol, string inputPath, string outputPath)
        {
            // A new worker per call, so handlers are never attached twice to the same worker.
            this.bgwCopy = new System.ComponentModel.BackgroundWorker();
            this.bgwCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwCopy_DoWork);
            // Must be true before RunWorkerAsync, because ReportProgress in ShowProgress throws on
            // a worker that does not report progress.
            this.bgwCopy.WorkerReportsProgress = true;
            this.bgwCopy.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BgwCopy_ProgressChanged);
            
            //Copy Input
            CopyInput input = new CopyInput() { volume = vol, inputFilePath = inputPath, outputFilePath = outputPath };            

            // DoWork runs on a thread-pool thread with the CopyInput as e.Argument.
            this.bgwCopy.RunWorkerAsync(input);
            this.bgwCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwCopy_RunWorkerCompleted);

            // The result is known only once the worker has finished; the window's messages are
            // handled meanwhile, so its bar, its cancel button and the completed handler still run.
            while (this.bgwCopy.IsBusy)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            // Holds the value written by BgwCopy_DoWork: true if the copy and timestamp steps all
            // finished, false if any exception was caught.
            return copyResult;
        }

        /// <summary>
        /// Runs on the UI thread when the worker was started from it, so the bar can be set
        /// directly.
        /// </summary>
        private void BgwCopy_ProgressChanged (object sender, ProgressChangedEventArgs e)
        {
            progressBar_copyProgress.Value = e.ProgressPercentage;           
        }

        /// <summary>
        /// Worker body for CopyJob. Opens the volume, picks the DiscUtils file system by the
        /// volume's FileSystem text, streams the file out, and copies its creation, access and
        /// write times to the output. Any exception, including a confirmed cancel, is caught here,
        /// stored in varglobal, and turns copyResult false, so the worker itself never ends with an
        /// error.
        /// </summary>
        private void BgwCopy_DoWork (object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CopyInput input = (CopyInput)e.Argument;

            try
            {
                // The volume stream stays open until every file system built on it is disposed,
                // since the using blocks are nested inside it.
                using (Stream volumeStream = input.volume.Open())
                {
                    // Only the exact texts NTFS, FAT, EXT and XFS are handled; any other text
                    // reaches the final else and fails the copy.
                    if (input.volume.FileSystem == "NTFS")
                    {
                        using (NtfsFileSystem fileSystem = new NtfsFileSystem(volumeStream))
                        {
                            // Turning off both hide options lets the path lookups below reach
                            // system and hidden files too.
                            fileSystem.NtfsOptions.HideSystemFiles = false;
                            fileSystem.NtfsOptions.HideHiddenFiles = false;

                            // The file info is read before copying so its timestamps can be
                            // applied to the output afterwards.
                            DiscFileInfo dfi = fileSystem.GetFileInfo(input.inputFilePath);

                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                // File here is the System.IO alias from the usings. An existing
                                // file at the output path is overwritten.
                                using (FileStream outputFileStreamToRestore = File.Create(input.outputFilePath))
                                {
                                    // The pump reads from the volume file and writes to the local
                                    // file in 512-byte blocks, raising ProgressEvent as it goes.
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    // With sparse copy off, every block is written, so the output
                                    // is complete in size and content, zero runs included.
                                    pump.SparseCopy = false;
                                    // Each progress event is forwarded to ShowProgress with the
                                    // source file's length as the total; an exception thrown there
                                    // ends Run.
                                    pump.ProgressEvent += (o, pe) => this.ShowProgress(input.inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                    pump.Run();
                                }
                            }

                            // Applied after both streams are closed, because writing and closing
                            // the output would otherwise overwrite these times with the current
                            // time.
                            System.IO.File.SetCreationTimeUtc(input.outputFilePath, dfi.CreationTimeUtc);
                            System.IO.File.SetLastAccessTimeUtc(input.outputFilePath, dfi.LastAccessTimeUtc);
                            System.IO.File.SetLastWriteTimeUtc(input.outputFilePath, dfi.LastWriteTimeUtc);
                        }
                    }
                    else if (input.volume.FileSystem == "FAT")
                    {
                        // FAT branch: the same steps as NTFS, with no hide options to change.
                        using (FatFileSystem fileSystem = new FatFileSystem(volumeStream))
                        {
                            DiscFileInfo dfi = fileSystem.GetFileInfo(input.inputFilePath);

                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                // FileMode.Create overwrites an existing output file, as
                                // File.Create does in the NTFS branch.
                                using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, pe) => this.ShowProgress(input.inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                    pump.Run();
                                }
                            }

                            System.IO.File.SetCreationTimeUtc(input.outputFilePath, dfi.CreationTimeUtc);
                            System.IO.File.SetLastAccessTimeUtc(input.outputFilePath, dfi.LastAccessTimeUtc);
                            System.IO.File.SetLastWriteTimeUtc(input.outputFilePath, dfi.LastWriteTimeUtc);
                        }
                    }
                    else if (input.volume.FileSystem == "EXT")
                    {
                        // EXT branch: the same copy and timestamp steps, with null passed as the
                        // second constructor argument.
                        using (ExtFileSystem fileSystem = new ExtFileSystem(volumeStream, null))
                        {
                            DiscFileInfo dfi = fileSystem.GetFileInfo(input.inputFilePath);

                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, pe) => this.ShowProgress(input.inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                    pump.Run();
                                }
                            }

                            System.IO.File.SetCreationTimeUtc(input.outputFilePath, dfi.CreationTimeUtc);
                            System.IO.File.SetLastAccessTimeUtc(input.outputFilePath, dfi.LastAccessTimeUtc);
                            System.IO.File.SetLastWriteTimeUtc(input.outputFilePath, dfi.LastWriteTimeUtc);
                        }
                    }
                    else if (input.volume.FileSystem == "XFS")
                    {
                        // XFS branch: the same copy and timestamp steps as the EXT branch.
                        using (XfsFileSystem fileSystem = new XfsFileSystem(volumeStream, null))
                        {
                            DiscFileInfo dfi = fileSystem.GetFileInfo(input.inputFilePath);

                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, pe) => this.ShowProgress(input.inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                    pump.Run();
                                }
                            }

                            System.IO.File.SetCreationTimeUtc(input.outputFilePath, dfi.CreationTimeUtc);
                            System.IO.File.SetLastAccessTimeUtc(input.outputFilePath, dfi.LastAccessTimeUtc);
                            System.IO.File.SetLastWriteTimeUtc(input.outputFilePath, dfi.LastWriteTimeUtc);
                        }
                    }
                    else
                    {
                        // An unrecognized file system goes to the catch below like any other
                        // failure, so copyResult becomes false.
                        throw new System.Exception("Filesystem not recognized.");
                    }
                }
                // Reached only when no step threw, so true means the file and its timestamps were
                // all written.
                this.copyResult = true;
            }
            catch (System.Exception exc)
            {

                // The message, source and stack trace go into shared global fields, where other
                // code can read them after the copy ends.
                varglobal.error_message = exc.Message;
                varglobal.error_source = exc.Source;
                varglobal.error_stacktrace = exc.StackTrace;
                this.copyResult = false;
            }           
            
        }

        /// <summary>
        /// Argument object that carries the volume and both paths from CopyJob to the worker
        /// thread.
        /// </summary>
        public class CopyInput
        {
            public VolumeInfo volume { get; set; }
            public string inputFilePath { get; set; }
            public string outputFilePath { get; set; }
        }

        /// <summary>
        /// Runs once the worker ends: swaps the cancel button for the close button, then sets the
        /// label. A confirmed cancel wins over the other outcomes; on a failure without a cancel
        /// the label is left as it was.
        /// </summary>
        private void BgwCopy_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.button_copyEnd.Enabled = true;
            this.button_copyEnd.Visible = true;
            this.button_cancel.Enabled = false;
            this.button_cancel.Visible = false;

            // toCancel is still true only if cancel was confirmed, or if cancel was pressed and no
            // later progress event arrived to ask.
            if (this.toCancel)
            {
                label_copyProgress.Text = "Copy canceled by the user.";
            }
            else if (e.Error == null && this.copyResult)
            {
                label_copyProgress.Text = "Copy completed successfully.";
            }
            
            // Moving focus to the label keeps it away from the now hidden and disabled cancel
            // button.
            label_copyProgress.Focus();
        }

        #region Multiple Copy section

        /// <summary>
        /// Progress callback for the list copy and for CopyFolder: like ShowProgress, but it
        /// reports through bgwMultipleCopy and sends the current source path as the user state, so
        /// the label can show which file is being copied.
        /// </summary>
        public void ShowProgressMultipleCopy(string label, long totalBytes, DateTime startTime, object sourceObject, PumpProgressEventArgs e)
        {
            try
            {
                TimeSpan elapsed = DateTime.Now - startTime;
                TimeSpan remaining = TimeSpan.FromMilliseconds((elapsed.TotalMilliseconds / e.BytesRead) * (totalBytes - e.BytesRead));
                string remainingToShow = ((int)remaining.TotalHours).ToString() + ":" + remaining.Minutes.ToString() + ":" + remaining.Seconds.ToString() + ":" + remaining.Milliseconds.ToString();
                // No cap at 100 here, unlike ShowProgress; 512 of 2048 bytes still gives 25.
                long progressPercentage = (e.BytesRead * 100) / totalBytes;
                // The user state is a CurrentFileCopied holding the source path and the
                // remaining-time string.
                this.bgwMultipleCopy.ReportProgress((int)progressPercentage, new CurrentFileCopied { FileName = label, RemainingTime = remainingToShow});
                if (this.toCancel)
                {
                    if (MessageBox.Show("Are you sure you want to cancel the restore process?", "Iperius Free VMDK Explorer", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        throw new System.Exception("AB");
                    }
                    this.toCancel = false;
                }
            }
            catch (System.Exception ex)
            {
                if (ex.Message == "AB")
                {
                    throw new System.Exception("Copy canceled by the user.");
                }
                else
                {
                    throw new System.Exception("Error occurred while restoring file: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Starts bgwMultipleCopy to copy each listed item into the outputPath folder. Each pair's
        /// Key is a path on the volume, and its Value marks a file when it is exactly "File"; any
        /// other Value is treated as a folder. Unlike CopyJob, this method does not wait for the
        /// worker.
        /// </summary>
        public bool MultipleCopyJob(VolumeInfo vol, List<KeyValuePair<string, string>> itemsToCopy, string outputPath)
        {
            this.bgwMultipleCopy = new System.ComponentModel.BackgroundWorker();
            this.bgwMultipleCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwMultipleCopy_DoWork);
            this.bgwMultipleCopy.WorkerReportsProgress = true;
            this.bgwMultipleCopy.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BgwMultipleCopy_ProgressChanged);

            //Copy Input
            MultipleCopyInput input = new MultipleCopyInput() { volume = vol, itemCollection = itemsToCopy, outputFilePath = outputPath };

            // DoWork gets the MultipleCopyInput as e.Argument and runs on a thread-pool thread.
            this.bgwMultipleCopy.RunWorkerAsync(input);
            this.bgwMultipleCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwMultipleCopy_RunWorkerCompleted);

            return copyResult;
        }

        /// <summary>
        /// Worker body for MultipleCopyJob. It opens the volume and one file system for the whole
        /// list, then handles the items in list order. The first exception, from a file or from
        /// inside a folder, ends the whole list; items already copied stay on disk, and later ones
        /// are skipped.
        /// </summary>
        private void BgwMultipleCopy_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            MultipleCopyInput input = (MultipleCopyInput)e.Argument;

            try
            {
                using (Stream volumeStream = input.volume.Open())
                {
                    if (input.volume.FileSystem == "NTFS")
                    {
                        using (NtfsFileSystem fileSystem = new NtfsFileSystem(volumeStream))
                        {
                            fileSystem.NtfsOptions.HideSystemFiles = false;
                            fileSystem.NtfsOptions.HideHiddenFiles = false;

                            // Items are handled strictly in list order; an empty list copies
                            // nothing and still sets copyResult true.
                            for (int i = 0; i < input.itemCollection.Count; i++)
                            {
                                // Only an exact "File" Value is copied as a single file; any other
                                // Value goes to CopyFolder.
                                if (input.itemCollection[i].Value == "File")
                                {                                    
                                    
                                        // The file name is the last backslash-separated part, with
                                        // trailing backslashes dropped first: "\dir\a.txt\" gives
                                        // "a.txt", and the output becomes outputFilePath +
                                        // "\a.txt". Two listed files with the same name in
                                        // different folders write to the same output path, and the
                                        // later one replaces the earlier.
                                        string[] tempFolders = input.itemCollection[i].Key.TrimEnd('\\').Split('\\');
                                        string fileName = tempFolders[tempFolders.Count() - 1];

                                        DiscFileInfo dfi = fileSystem.GetFileInfo(input.itemCollection[i].Key);

                                        using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.itemCollection[i].Key, FileMode.Open, FileAccess.Read))
                                        {
                                            using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath + "\\" + fileName, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                StreamPump pump = new StreamPump();
                                                pump.BufferSize = 512;
                                                pump.InputStream = inputFileStreamToRestore;
                                                pump.OutputStream = outputFileStreamToRestore;
                                                pump.SparseCopy = false;
                                                // The lambda captures the loop variable i, and Run
                                                // finishes before the loop moves on, so every event
                                                // names the item that is currently being copied.
                                                pump.ProgressEvent += (o, pe) => this.ShowProgressMultipleCopy(input.itemCollection[i].Key, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                                pump.Run();
                                            }
                                        }

                                        // As in the single-file path, timestamps are set after the
                                        // output stream is closed so the write does not overwrite
                                        // them.
                                        System.IO.File.SetCreationTimeUtc(input.outputFilePath + "\\" + fileName, dfi.CreationTimeUtc);
                                        System.IO.File.SetLastAccessTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastAccessTimeUtc);
                                        System.IO.File.SetLastWriteTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastWriteTimeUtc);
                                }
                                else
                                {
                                    // The folder is recreated under outputFilePath with its last
                                    // path part as its name, and its contents are copied
                                    // recursively.
                                    CopyFolder(input.itemCollection[i].Key, input.outputFilePath, fileSystem);
                                }
                            }
                        }
                    }
                    else if (input.volume.FileSystem == "FAT")
                    {
                        using (FatFileSystem fileSystem = new FatFileSystem(volumeStream))
                        {
                            for (int i = 0; i < input.itemCollection.Count; i++)
                            {
                                if (input.itemCollection[i].Value == "File")
                                {
                                    string[] tempFolders = input.itemCollection[i].Key.TrimEnd('\\').Split('\\');
                                    string fileName = tempFolders[tempFolders.Count() - 1];

                                    DiscFileInfo dfi = fileSystem.GetFileInfo(input.itemCollection[i].Key);

                                    using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.itemCollection[i].Key, FileMode.Open, FileAccess.Read))
                                    {
                                        using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath + "\\" + fileName, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.BufferSize = 512;
                                            pump.InputStream = inputFileStreamToRestore;
                                            pump.OutputStream = outputFileStreamToRestore;
                                            pump.SparseCopy = false;
                                            pump.ProgressEvent += (o, pe) => this.ShowProgressMultipleCopy(input.itemCollection[i].Key, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                            pump.Run();
                                        }
                                    }

                                    System.IO.File.SetCreationTimeUtc(input.outputFilePath + "\\" + fileName, dfi.CreationTimeUtc);
                                    System.IO.File.SetLastAccessTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastAccessTimeUtc);
                                    System.IO.File.SetLastWriteTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastWriteTimeUtc);
                                }
                                else
                                {
                                    CopyFolder(input.itemCollection[i].Key, input.outputFilePath, fileSystem);
                                }
                            }
                        }
                    }
                    else if (input.volume.FileSystem == "EXT")
                    {
                        using (ExtFileSystem fileSystem = new ExtFileSystem(volumeStream, null))
                        {
                            for (int i = 0; i < input.itemCollection.Count; i++)
                            {
                                if (input.itemCollection[i].Value == "File")
                                {
                                    string[] tempFolders = input.itemCollection[i].Key.TrimEnd('\\').Split('\\');
                                    string fileName = tempFolders[tempFolders.Count() - 1];

                                    DiscFileInfo dfi = fileSystem.GetFileInfo(input.itemCollection[i].Key);

                                    using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.itemCollection[i].Key, FileMode.Open, FileAccess.Read))
                                    {
                                        using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath + "\\" + fileName, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.BufferSize = 512;
                                            pump.InputStream = inputFileStreamToRestore;
                                            pump.OutputStream = outputFileStreamToRestore;
                                            pump.SparseCopy = false;
                                            pump.ProgressEvent += (o, pe) => this.ShowProgressMultipleCopy(input.itemCollection[i].Key, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                            pump.Run();
                                        }
                                    }

                                    System.IO.File.SetCreationTimeUtc(input.outputFilePath + "\\" + fileName, dfi.CreationTimeUtc);
                                    System.IO.File.SetLastAccessTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastAccessTimeUtc);
                                    System.IO.File.SetLastWriteTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastWriteTimeUtc);
                                }
                                else
                                {
                                    CopyFolder(input.itemCollection[i].Key, input.outputFilePath, fileSystem);
                                }
                            }
                        }
                    }
                    else if (input.volume.FileSystem == "XFS")
                    {
                        using (XfsFileSystem fileSystem = new XfsFileSystem(volumeStream, null))
                        {
                            for (int i = 0; i < input.itemCollection.Count; i++)
                            {
                                if (input.itemCollection[i].Value == "File")
                                {
                                    string[] tempFolders = input.itemCollection[i].Key.TrimEnd('\\').Split('\\');
                                    string fileName = tempFolders[tempFolders.Count() - 1];

                                    DiscFileInfo dfi = fileSystem.GetFileInfo(input.itemCollection[i].Key);

                                    using (Stream inputFileStreamToRestore = fileSystem.OpenFile(input.itemCollection[i].Key, FileMode.Open, FileAccess.Read))
                                    {
                                        using (FileStream outputFileStreamToRestore = new FileStream(input.outputFilePath + "\\" + fileName, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            StreamPump pump = new StreamPump();
                                            pump.BufferSize = 512;
                                            pump.InputStream = inputFileStreamToRestore;
                                            pump.OutputStream = outputFileStreamToRestore;
                                            pump.SparseCopy = false;
                                            pump.ProgressEvent += (o, pe) => this.ShowProgressMultipleCopy(input.itemCollection[i].Key, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                                            pump.Run();
                                        }
                                    }

                                    System.IO.File.SetCreationTimeUtc(input.outputFilePath + "\\" + fileName, dfi.CreationTimeUtc);
                                    System.IO.File.SetLastAccessTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastAccessTimeUtc);
                                    System.IO.File.SetLastWriteTimeUtc(input.outputFilePath + "\\" + fileName, dfi.LastWriteTimeUtc);
                                }
                                else
                                {
                                    CopyFolder(input.itemCollection[i].Key, input.outputFilePath, fileSystem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unrecognized file system text fails the whole list before any item is
                        // copied.
                        throw new System.Exception("Filesystem not recognized.");
                    }
                }
                // Set only when every item, including every file inside copied folders, finished
                // without an exception.
                this.copyResult = true;
            }
            catch (System.Exception exc)
            {

                // CopyFolder has already written these fields and rethrown; they are written again
                // here with the same exception.
                varglobal.error_message = exc.Message;
                varglobal.error_source = exc.Source;
                varglobal.error_stacktrace = exc.StackTrace;
                this.copyResult = false;
            }
        }

        /// <summary>
        /// Same end-of-copy handling as BgwCopy_RunWorkerCompleted, so the label shows canceled,
        /// success, or its last file name after a failure.
        /// </summary>
        private void BgwMultipleCopy_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.button_copyEnd.Enabled = true;
            this.button_copyEnd.Visible = true;
            this.button_cancel.Enabled = false;
            this.button_cancel.Visible = false;

            if (this.toCancel)
            {
                label_copyProgress.Text = "Copy canceled by the user.";
            }
            else if (e.Error == null && this.copyResult)
            {
                label_copyProgress.Text = "Copy completed successfully.";
            }

            label_copyProgress.Focus();
        }

        /// <summary>
        /// Updates the bar and shows the source path of the file being copied; the remaining-time
        /// string in the user state is not displayed.
        /// </summary>
        private void BgwMultipleCopy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar_copyProgress.Value = e.ProgressPercentage;
            // The cast holds because ShowProgressMultipleCopy is the only method that reports
            // through this worker, and it always sends a CurrentFileCopied.
            label_copyProgress.Text = ((CurrentFileCopied)e.UserState).FileName;
        }

        /// <summary>
        /// Recreates folderPath under outputPath: it makes the folder, copies the direct files with
        /// their timestamps, then recurses into each subfolder with the new folder as the output
        /// parent. Progress goes through ShowProgressMultipleCopy, so this must run on
        /// bgwMultipleCopy's worker.
        /// </summary>
        private void CopyFolder(string folderPath, string outputPath, DiscFileSystem fileSystem)
        {
            try
            {
                // The folder's own name is taken the same way as file names in the list copy:
                // "\dir\sub" gives "sub".
                string[] tempFolders = folderPath.TrimEnd('\\').Split('\\');
                string folderName = tempFolders[tempFolders.Count() - 1];
                // From here on outputPath is the new folder, so files and subfolders land inside
                // it: with output "C:\out", "\dir\sub" goes to "C:\out\sub".
                outputPath = outputPath + "\\" + folderName;

                // An existing folder is reused, and files in it with the same names are
                // overwritten by File.Create below.
                if (!Directory.Exists(outputPath))
                {
                    Directory.CreateDirectory(outputPath);
                }

                // Only the files directly in this folder; subfolders are handled afterwards by the
                // recursive calls.
                string[] files = fileSystem.GetFiles(folderPath).ToArray();
                foreach (var file in files)
                {
                    // The destination name comes from the file info's Name, the last part of the
                    // path on the volume.
                    string tempFile = fileSystem.GetFileInfo(file).Name;
                    string destFile = Path.Combine(outputPath, tempFile);

                    DiscFileInfo dfi = fileSystem.GetFileInfo(file);

                    using (Stream inputFileStreamToRestore = fileSystem.OpenFile(file, FileMode.Open, FileAccess.Read))
                    {
                        // File.Create overwrites any existing file at the destination.
                        using (FileStream outputFileStreamToRestore = File.Create(destFile))
                        {
                            StreamPump pump = new StreamPump();
                            pump.BufferSize = 512;
                            pump.InputStream = inputFileStreamToRestore;
                            pump.OutputStream = outputFileStreamToRestore;
                            pump.SparseCopy = false;
                            // The progress label shows the file's full path on the volume.
                            pump.ProgressEvent += (o, pe) => this.ShowProgressMultipleCopy(file, inputFileStreamToRestore.Length, DateTime.Now, o, pe);
                            pump.Run();
                        }
                    }

                    // Set after the output is closed, as in the other copy paths.
                    System.IO.File.SetCreationTimeUtc(destFile, dfi.CreationTimeUtc);
                    System.IO.File.SetLastAccessTimeUtc(destFile, dfi.LastAccessTimeUtc);
                    System.IO.File.SetLastWriteTimeUtc(destFile, dfi.LastWriteTimeUtc);
                }

                // Each subfolder is copied after all of this folder's files, depth first.
                string[] folders = fileSystem.GetDirectories(folderPath).ToArray();
                foreach (var folder in folders)
                {
                    // The nested call appends its own folder name to the already extended
                    // outputPath.
                    CopyFolder(folder, outputPath, fileSystem);
                }
            }
            catch (System.Exception exc)
            {

                // Any error ends the rest of this folder, including subfolders not yet reached. It
                // is recorded and rethrown, so the caller's copy ends and reports the failure.
                varglobal.error_message = exc.Message;
                varglobal.error_source = exc.Source;
                varglobal.error_stacktrace = exc.StackTrace;
                this.copyResult = false;
                throw;
            }
        }

        /// <summary>
        /// Copies one file synchronously on the calling thread, without copying timestamps and
        /// without an NTFS hide-option change. Progress goes through ShowProgress and bgwCopy, so
        /// CopyJob must have created that worker first, or the report fails and the copy ends as an
        /// error. Its result goes into copyResult and error details into varglobal, and it returns
        /// nothing.
        /// </summary>
        public void CopyFile(VolumeInfo volume, string inputFilePath, string outputFilePath)
        {
            try
            {
                using (Stream volumeStream = volume.Open())
                {
                    if (volume.FileSystem == "NTFS")
                    {
                        using (NtfsFileSystem fileSystem = new NtfsFileSystem(volumeStream))
                        {
                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                // File.Create overwrites any existing file at outputFilePath; the
                                // other branches do the same with FileMode.Create.
                                using (FileStream outputFileStreamToRestore = File.Create(outputFilePath))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, e) => this.ShowProgress(inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, e);
                                    pump.Run();
                                }
                            }
                        }
                    }
                    else if (volume.FileSystem == "FAT")
                    {
                        using (FatFileSystem fileSystem = new FatFileSystem(volumeStream))
                        {
                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream outputFileStreamToRestore = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, e) => this.ShowProgress(inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, e);
                                    pump.Run();
                                }
                            }
                        }
                    }
                    else if (volume.FileSystem == "EXT")
                    {
                        using (ExtFileSystem fileSystem = new ExtFileSystem(volumeStream, null))
                        {
                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream outputFileStreamToRestore = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, e) => this.ShowProgress(inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, e);
                                    pump.Run();
                                }
                            }
                        }
                    }
                    else if (volume.FileSystem == "XFS")
                    {
                        using (XfsFileSystem fileSystem = new XfsFileSystem(volumeStream, null))
                        {
                            using (Stream inputFileStreamToRestore = fileSystem.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream outputFileStreamToRestore = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump = new StreamPump();
                                    pump.BufferSize = 512;
                                    pump.InputStream = inputFileStreamToRestore;
                                    pump.OutputStream = outputFileStreamToRestore;
                                    pump.SparseCopy = false;
                                    pump.ProgressEvent += (o, e) => this.ShowProgress(inputFilePath, inputFileStreamToRestore.Length, DateTime.Now, o, e);
                                    pump.Run();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unknown file system text ends up in the catch below with copyResult
                        // false.
                        throw new System.Exception("Filesystem not recognized.");
                    }
                }
                // True only when the whole stream copy finished; a confirmed cancel throws earlier
                // and lands in the catch.
                this.copyResult = true;
            }
            catch (System.Exception exc)
            {

                varglobal.error_message = exc.Message;
                varglobal.error_source = exc.Source;
                varglobal.error_stacktrace = exc.StackTrace;
                // The failure is recorded only in fields; callers must read copyResult and
                // varglobal to learn about it.
                this.copyResult = false;
            }
        }

        #endregion //Multiple Copy Section

        /// <summary>
        /// The close button is shown only by the completed handlers, so this closes the window once
        /// a copy has ended.
        /// </summary>
        private void Button_copyEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the confirmation and the actual stop happen in the next progress
            // callback on the worker.
            this.toCancel = true;
        }

        /// <summary>
        /// Argument object that carries the volume, the item list and the target folder from
        /// MultipleCopyJob to its worker.
        /// </summary>
        public class MultipleCopyInput
        {
            public VolumeInfo volume { get; set; }
            /// <summary>
            /// Each pair holds a source path as Key and a type marker as Value, where exactly
            /// "File" means a single file.
            /// </summary>
            public List<KeyValuePair<string, string>> itemCollection { get; set; }
            public string outputFilePath { get; set; }
        }

        /// <summary>
        /// User state sent with each list-copy progress report: the path of the file being copied
        /// and the remaining-time text.
        /// </summary>
        internal class CurrentFileCopied
        {
            public string FileName { get; set; }
            public string RemainingTime { get; set; }
        }
    }
}
