using ValdaNor.VhdxClass;
using DiscUtils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaNor
{
    /// <summary>
    /// Loading progressbar form
    /// </summary>
    public partial class LoadingWindow : Form
    {
        /// <summary>
        /// True if the disk has been loaded
        /// </summary>
        public bool opRes = false;

        /// <summary>
        /// Type of virtual disk
        /// </summary>
        public VhdxClass.DiskType DiskType = VhdxClass.DiskType.Invalid;

        /// <summary>
        /// Type of backup file image
        /// </summary>
        public VhdxClass.VhdxBackupFileType BackupFileType = VhdxClass.VhdxBackupFileType.Invalid;

        /// <summary>
        /// Constructor
        /// </summary>
        public LoadingWindow()
        {
            // Only builds the form. No disk is examined until LoadDiskData is called, so DiskType
            // and BackupFileType stay Invalid.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="VhdxDisk">Virtual Disk</param>
        /// <param name="fullExtension">Disk extension</param>
        public LoadingWindow(ref DiscUtils.VirtualDisk VhdxDisk, String fullExtension)
        {
            // Windows Forms design
            InitializeComponent();

            // Load the disk data
            LoadDiskData(VhdxDisk, fullExtension);
        }

        /// <summary>
        /// Load virtual disk data
        /// </summary>
        /// <param name="VhdxDisk"></param>
        /// <param name="fullExtension"></param>
        public void LoadDiskData(DiscUtils.VirtualDisk VhdxDisk, String fullExtension)
        {
            // Initialize a background worker thread
            BackgroundWorker bgw = new BackgroundWorker();

            // Binds the background worker
            bgw.DoWork += (sender, e) =>
            {
                // Runs on the worker thread. The comparison is exact and case-sensitive, so the
                // caller must pass the extension in upper case; any other value matches neither
                // branch and leaves DiskType as Invalid, while BackupFileType is still set to
                // Ibct. A disk object that is not of the cast type throws; BackgroundWorker
                // captures that in e.Error, and the completed handler closes the form either way.
                if (fullExtension == ".VHDX")
                {
                    // Get VHDX Disk Type (Fixed, Dynamic or Differential)
                    DiskType = VhdxClass.VhdxFile.DetectDiskType((IxlebexVDL.Vhdx.IbctDisk)VhdxDisk);
                }
                else if (fullExtension == ".VHD")
                {
                    // Get VHD Disk Type (Fixed or Dynamic)
                   DiskType = VhdxClass.VhdxFile.DetectDiskType((IxlebexVDL.Vhd.IbctDisk)VhdxDisk);
                }
                
                // Set backup file image type
                BackupFileType = VhdxClass.VhdxBackupFileType.Ibct;
                
            };

            // Event on complete
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);

            // Run the worker
            bgw.RunWorkerAsync();

            // Show a busy cursor
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Event on complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restore the default cursor
            Cursor.Current = Cursors.Default;

            // Close the form
            Close();
        }
    }
}
