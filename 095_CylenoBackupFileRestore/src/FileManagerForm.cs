/*
 * Lets a user browse the file systems inside a mounted backup over an SSH file commander and copy
 * or restore the files and folders they pick. On Load, FillTree adds root nodes for hard disks
 * with their drives, then LVM, NSS and ZFS groups and a log folder. Expanding a node fetches its
 * subfolders on demand, and selecting a node loads that folder into a virtual list that builds
 * rows only when they are requested. The focus handlers record in _curItemsStorage whether the
 * tree or the list was used last, and Copy To and Restore act on the tree node or on the list
 * selection accordingly. A nested two-stack history drives Back and Forward by reselecting tree
 * nodes, and a thread-pool timer polls the session and closes the form once the session has been
 * stopped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Sources.Sessions;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Core.HyperV;
using Cyleno.Backup.Core.HyperV.Infrastructure;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.FileRestore.Properties;
using Cyleno.Backup.HVLib;
using Cyleno.Backup.Interaction.EvteTo;
using Cyleno.Backup.Logging;
using Cyleno.Backup.Model;
using Cyleno.Backup.Model.CFileLevelRestore;
using Cyleno.Backup.Model.Linux;
using Cyleno.Backup.SSH;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.HierarchyObjectsSelectors;
using Cyleno.Backup.UI.Sources.FileSysExplorer;
using Cyleno.Backup.ViSoap;

namespace Cyleno.Backup.FileRestore
{
   [SuppressMessage("ReSharper", "InconsistentlySynchronizedField")]
   public partial class FileManagerForm : C1RibbonForm, IDisposable
   {
      /// <summary>
      /// Used by InitIdleTimer as both the first delay and the repeat period of the stop check, in
      /// seconds.
      /// </summary>
      private const int StoptimeUpdIntervalSec = 10;
      private readonly ISshFileCommander _fileCommander;
      private readonly CHost _host;
      /// <summary>
      /// Runs the list reload for a tree selection; it is bound to the tree control and built with
      /// a 300 ms delay in the constructor.
      /// </summary>
      private readonly SuspendedInvoker _invoker;
      private readonly Content _content;

      private readonly CRestoreSession _restoreSession;
      private readonly Cache _cache;
      /// <summary>
      /// Subscribed to GoDirectory in the constructor; the Dispose override in the designer partial
      /// removes that subscription.
      /// </summary>
      private readonly HistoryDirectoryMovement _histDirMovement;
      /// <summary>
      /// Set only by the two FocusEnter handlers. It decides whether the copy and restore commands
      /// read the tree node or the list selection, and it keeps the enum's default value until one
      /// of the controls first gets focus.
      /// </summary>
      private EItemsStorage _curItemsStorage;
      /// <summary>
      /// Created only when SOptions.Instance.LinFlrUsePerlSoap is false. Otherwise it stays null
      /// and is passed as null to the FileManager calls.
      /// </summary>
      private readonly CDirContentManager _dirContentManager;
      /// <summary>
      /// ThreadCount is checked in OnClosing to warn about unfinished work, and WaitForComplete
      /// waits on it before disposing it.
      /// </summary>
      private CThreadManager _threadManager = new CThreadManager(256);

      private readonly Core.Restore.Linux.CFLRReadyEventArgs.CFlrRestoreToOriginalDelegate _restoreToOriginalHandler;
      private readonly Action _updateActivityAction;
      /// <summary>
      /// The timer object also serves as the lock in CheckStop, so ticks that overlap skip instead
      /// of running CheckStop twice at once.
      /// </summary>
      private System.Threading.Timer _stopCheckTimer;
      private readonly FlrNavigationController _controller;
      /// <summary>
      /// Filled through the out parameter of IsStoped in CheckStop and read only after the session
      /// reports it has stopped.
      /// </summary>
      private CSessionTerminationReason _terminationReason;
      private readonly COib _oib;
      /// <summary>
      /// Null when the constructor gets no mount-point mapping; it is passed as is to every copy
      /// operation.
      /// </summary>
      private readonly IPathsMapper _pathsMapper;
      /// <summary>
      /// Template of the six list columns. Each tree node gets its own clone, so a sort chosen in
      /// one folder is kept for that folder only.
      /// </summary>
      private CVirtualColumnCollection _defaultColumnCollection;
      /// <summary>
      /// WaitForComplete calls Cancel on every operation in this set before it waits for the thread
      /// manager.
      /// </summary>
      private ConcurrentSet<IOperation> _operations = new ConcurrentSet<IOperation>();
      /// <summary>
      /// Hosts that were added inside TargetForm. GetAvailableTargetHosts offers them again in
      /// later dialogs, and FileManagerForm_FormClosed deletes them.
      /// </summary>
      private readonly List<CHost> _linuxTemporaryHosts;
      /// <summary>
      /// Computed once in the constructor from the backup's platform and guest OS.
      /// UpdateControlStates ANDs it into the Restore commands.
      /// </summary>
      private readonly bool _restoreAllowed;
      /// <summary>
      /// Cached restore target. GetVmTargetInfo fills it on first use, and a failed restore resets
      /// it to null so the next restore resolves the target again.
      /// </summary>
      private CTargetVmInfo _vmInfo;

      /// <summary>
      /// Takes the SSH commander, host, mapping, content and handlers from the restorer and passes
      /// them to the full constructor.
      /// </summary>
      public FileManagerForm(CLinInteractiveRestorer restorer, CRestoreSession restoreSession)
         : this(restorer.FileCommander, restorer.Host, restorer.Mapping, restorer.Content, restoreSession, restorer.RestoreToOriginal, restorer.UpdateActivity)
      {
      }

      /// <summary>
      /// Order matters in this constructor. The designer controls must exist before the Initialize*
      /// helpers touch them, _oib must be loaded before IsRestoreAllowed and SetHelpSafe read it,
      /// and the idle timer starts last, once every field it reaches is set.
      /// </summary>
      public FileManagerForm(ISshFileCommander fileCommander, CHost host, CMountPointsMapping mapping, Content content, CRestoreSession restoreSession, Core.Restore.Linux.CFLRReadyEventArgs.CFlrRestoreToOriginalDelegate originalRestoreHandler, Action updateActivityAction)
      {
         // Creates the designer controls that InitializeTreeView, InitializeListView and the theme
         // code below configure.
         InitializeComponent();

         InitializeTreeView();
         InitializeListView();
         InitializeBars();
         InitializeTheme();

         // turn off form's resizing effects of styles and so on
         ResizeRedraw = false;

         //For shown message boxes to define a current ActivateWindow and using it as minor form for bugfixing
         EvteTo.MainForm = this;

         // Called at the start of every load, copy and restore, and whenever a copy operation
         // finishes.
         _updateActivityAction = updateActivityAction;

         // data initializers
         _fileCommander = fileCommander;
         _host = host;
         _content = content;
         _restoreSession = restoreSession;
         //Create restore session audit for restore session (this is necessary at right pane layout initialization)
         RestoreSessionAudit.Create(restoreSession);

         // Only the tree's selection handler uses this invoker, so list reloads are driven by tree
         // selection alone.
         _invoker = new SuspendedInvoker(m_tvDirectory, TimeSpan.FromMilliseconds(300));
         _restoreToOriginalHandler = originalRestoreHandler;

         _cache = new Cache();
         // The backup object is looked up by the session's OibId. Restore permission, help topics
         // and the choice of restore target all read this one value.
         _oib = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(_restoreSession.Info.OibId);
         _restoreAllowed = IsRestoreAllowed(_oib);
         // When a mapping is present, the mapper is built over the same SSH connection with the
         // MapBcName mapping type.
         _pathsMapper = mapping == null ? null : new CLinDirPathsMapper(mapping, _fileCommander.SSHConnection, CLinDirPathsMapper.MappingTypes.MapBcName);

         // Both views share one global image list, so the ImageIndex values set in this class
         // index into that shared list.
         m_tvDirectory.SmallImageList = GlobalImageList.Instance;
         m_lstDirectory.SmallImageList = GlobalImageList.Instance;

         // Sorts the nodes of the tree. Folder children are also sorted by name when
         // AddFoldersToTree builds them.
         m_tvDirectory.ListViewItemSorter = new NodeSorter();
         _histDirMovement = new HistoryDirectoryMovement();
         // When Back or Forward changes the position, GoDirectory selects the tree node for that
         // position.
         _histDirMovement.PositionChanged += GoDirectory;

         // The Keep and Overwrite buttons of the ribbon Restore menu are wired here. The matching
         // context-menu items are wired in the designer.
         _rbmRestorePreserve.Click += RestorePreserve_Click;
         _rmbRestoreOverwrite.Click += RestoreOverwrite_Click;

         // The controller gives CheckStop the session and its stop control.
         _controller = new FlrNavigationController(m_tvDirectory, _restoreSession);

         _linuxTemporaryHosts = new List<CHost>();
         SetHelpSafe();

         // With the Perl SOAP option on, no directory content manager is created, and FileManager
         // and IsDirEmpty get a null manager.
         if (!SOptions.Instance.LinFlrUsePerlSoap)
         {
            _dirContentManager = new CDirContentManager(new CHostAccessor(_host) { IsAppliance = true });
         }

         // From here on CheckStop runs on a thread-pool thread while the form is still loading.
         InitIdleTimer();
      }

      private void InitializeTreeView()
      {
         // The tree has a single column, stretched over the full width by ExtendLastCol.
         m_tvDirectory.Columns.Add(new CVirtualColumn("Empty", 100));
         m_tvDirectory.ExtendLastCol = true;

         // turn off the control's borders
         m_tvDirectory.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
         m_tvDirectory.BackColor = Color.FromArgb(255, 241, 241, 241);

         // Children are loaded on first expansion. Drive, LVM, NSS, ZFS and log nodes start empty
         // and get their folders here.
         m_tvDirectory.BeforeExpand += m_tvDirectory_Expanding;
         m_tvDirectory.SelectedIndexChanged += m_tvDirectory_Selected;
         m_tvDirectory.Enter += m_tvDirectory_FocusEnter;
         // Refreshes the enabled state of the menu items just before the context menu opens, so
         // they match the selection at that moment.
         _cmLstDirectory.Opening += ContextMenuLstDirectory_Opening;
      }

      private void ContextMenuLstDirectory_Opening(object sender, CancelEventArgs e)
      {
         // Recomputes which commands fit the current focus and selection.
         UpdateControlStates();
      }

      /// <summary>
      /// Builds the six list columns: name, size, date, permissions, owner and group. Each has a
      /// comparer that sorts the raw ESXFileSystemInfo array, and Name is the starting sort column
      /// in ascending order.
      /// </summary>
      private void InitializeListView()
      {
         m_clmnName = new CVirtualColumn();
         m_clmnSize = new CVirtualColumn();
         m_clmnDateModified = new CVirtualColumn();
         m_clmnPermissions = new CVirtualColumn();
         m_clmnOwner = new CVirtualColumn();
         m_clmnGroup = new CVirtualColumn();

         m_clmnName.Text = "Name";
         m_clmnName.Width = 175;
         m_clmnName.Comparer = new ViewSorterByName();
         m_clmnName.IsSortColumn = true;
         m_clmnName.Comparer.Order = SortOrder.Ascending;

         m_clmnSize.Text = "Size";
         m_clmnSize.TextAlign = HorizontalAlignment.Right;
         m_clmnSize.Width = 84;
         m_clmnSize.Comparer = new ViewDirectorySorterBySize();

         m_clmnDateModified.Text = "Date Modified";
         m_clmnDateModified.Width = 132;
         m_clmnDateModified.TextAlign = HorizontalAlignment.Right;
         m_clmnDateModified.Comparer = new ViewDirectorySorterByDate();

         m_clmnPermissions.Text = "Permissions";
         m_clmnPermissions.Width = 110;
         m_clmnPermissions.TextAlign = HorizontalAlignment.Right;
         m_clmnPermissions.Comparer = new ViewSorterByPermission();

         m_clmnOwner.Text = "Owner";
         m_clmnOwner.Width = 80;
         m_clmnOwner.TextAlign = HorizontalAlignment.Right;
         m_clmnOwner.Comparer = new ViewSorterByOwner();

         m_clmnGroup.Text = "Group";
         m_clmnGroup.Width = 80;
         m_clmnGroup.TextAlign = HorizontalAlignment.Right;
         m_clmnGroup.Comparer = new ViewSorterByGroup();

         _defaultColumnCollection = new CVirtualColumnCollection();

         _defaultColumnCollection.AddRange(new[] { m_clmnName, m_clmnSize, m_clmnDateModified, m_clmnPermissions, m_clmnOwner, m_clmnGroup });

         // The list gets a clone, so changes to its columns never alter the template that new tree
         // nodes are cloned from.
         m_lstDirectory.Columns = _defaultColumnCollection.Clone();

         m_lstDirectory.DoubleClick += m_lstDirectory_ItemActivate;
         m_lstDirectory.SelectedIndexChanged += m_lstDirectory_ItemSelectionChanged;
         m_lstDirectory.Enter += m_lstDirectory_FocusEnter;
         m_lstDirectory.KeyUp += m_lstDirectory_KeyUp;
         // The list is virtual. It asks MLstDirectoryOnItemsRequest for rows only when it needs
         // them.
         m_lstDirectory.ItemsRequest += MLstDirectoryOnItemsRequest;
         m_lstDirectory.SortChanged += MLstDirectoryOnSortChanged;

         // Type-ahead search matches the start of the name and ignores case. For example, typing
         // "li" selects "Lib".
         m_lstDirectory.TypeSearchPredicate = (item, str) => item.Name.StartsWith(str, StringComparison.InvariantCultureIgnoreCase);
      }

      /// <summary>
      /// Raised when the user clicks a column header. The column passed in carries the comparer and
      /// order to use.
      /// </summary>
      private void MLstDirectoryOnSortChanged(object sender, SortEventArgs e)
      {
         UpdateSort(e.SortColumn);
      }

      /// <summary>
      /// Sorts SourceItems in place with the column's comparer, then calls RefreshItems with the
      /// same count so the virtual list asks for its rows again in the new order. Buttons and
      /// status bar are refreshed afterwards, because the selection may have moved.
      /// </summary>
      private void UpdateSort(CVirtualColumn column)
      {
         CBackgroundFunctionRunner.RunLazy(() => Array.Sort(m_lstDirectory.SourceItems, column.Comparer), "Sorting");
         m_lstDirectory.RefreshItems(m_lstDirectory.SourceItems.Length);

         UpdateControlStates();
         UpdateStatusBarContent();
      }

      /// <summary>
      /// Fills the rows the list asks for. Top is included and Bottom is not, and args.Items is
      /// indexed from 0. For example, Top 40 and Bottom 60 turn SourceItems[40..59] into
      /// args.Items[0..19].
      /// </summary>
      private void MLstDirectoryOnItemsRequest(object sender, VirtualRequestEventArgs args)
      {
         for (int i = args.Top; i < args.Bottom; i++)
         {
            ESXFileSystemInfo fsItem = m_lstDirectory.SourceItems[i];

            // A new CVirtualItem is built on every request, so changes to SourceItems show on the
            // next refresh.
            CVirtualItem item = CreateFolderItem(fsItem);
            int localIndex = i - args.Top;
            args.Items[localIndex] = item;
         }
      }

      /// <summary>
      /// The quick-help button in the configuration toolbar runs the online help command.
      /// </summary>
      private void InitializeBars()
      {
         //Initialize handlers for menus and configuration toolbar items
         RibbonCommandManager.AddExecutedHandler(_rbtnQuickHelp, new OnlineHelpCommand());
      }

      /// <summary>
      /// The timer is created without a schedule, and Change then gives it a 10 s first delay and a
      /// 10 s period. CheckStop first runs about 10 s after construction and then every 10 s.
      /// </summary>
      private void InitIdleTimer()
      {
         _stopCheckTimer = new System.Threading.Timer(state => CheckStop());
         _stopCheckTimer.Change(new TimeSpan(0, 0, Convert.ToInt32(StoptimeUpdIntervalSec)),
                                new TimeSpan(0, 0, Convert.ToInt32(StoptimeUpdIntervalSec)));
      }

      /// <summary>
      /// base.OnClosing raises the Closing event before the check. If threads are still running,
      /// any answer except Yes cancels the close and leaves the timer running. The timer is
      /// disposed only when the close goes ahead.
      /// </summary>
      protected override void OnClosing(CancelEventArgs e)
      {
         try
         {
            base.OnClosing(e);
            int threadCount = _threadManager.ThreadCount;
            if (threadCount > 0)
            {
               var msg = string.Format("{0} remaining objects will not be restored. Cancel restore?", threadCount);
               // For example, with 3 running threads the question reads "3 remaining objects will
               // not be restored. Cancel restore?".
               if (Informer.AskYesNo(msg, MessageBoxIcon.Exclamation, this) != Answer.Yes)
               {
                  e.Cancel = true;
                  return;
               }
            }
            _stopCheckTimer.SafeDispose();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Explicit re-implementation, so only calls made through IDisposable, such as a using
      /// statement, come here. The Dispose(bool) override in the designer partial handles the other
      /// dispose path.
      /// </summary>
      void IDisposable.Dispose()
      {
         // Cancelling operations, waiting for threads and disposing helpers is handed to
         // CBackgroundFunctionRunner under a visible caption before the form itself is disposed.
         CBackgroundFunctionRunner.Run(WaitForComplete, "Disposing FLR helper appliance");
         base.Dispose();
      }

      /// <summary>
      /// Cancels every operation first, so the wait below does not block on transfers that are
      /// still running. Any exception ends the whole sequence and is only logged, so the steps
      /// after the failing one do not run.
      /// </summary>
      private void WaitForComplete()
      {
         try
         {
            foreach (IOperation op in _operations.Values)
            {
               op.Cancel();
            }
            _threadManager.WaitForComplete();
            _threadManager.SafeDispose();
            _dirContentManager.SafeDispose();
         }
         catch (Exception e)
         {
            Log.Exception(e);
         }
      }

      /// <summary>
      /// Runs on the timer thread. TryEnter on the timer object skips a tick while the previous one
      /// is still running instead of queuing it.
      /// </summary>
      private void CheckStop()
      {
         if (!Monitor.TryEnter(_stopCheckTimer))
         {
            return;
         }

         try
         {
            // SafeInvoke calls IsStoped through the session's stop control, and IsStoped writes
            // the reason into _terminationReason.
            var stopped = _controller.SessionControl.SafeInvoke((CStopSessionControl sc) => sc.IsStoped(out _terminationReason));

            if (!stopped)
            {
               return;
            }

            // The stop details go to the session log and to the application log before the form
            // closes.
            _controller.Session.Logger.AddErr(_terminationReason.StopDetails);
            Log.Error(_terminationReason.StopDetails);

            // Disposing the timer stops further ticks. Monitor.Exit in the finally block still
            // works, because the lock is held on the object reference.
            _stopCheckTimer.SafeDispose();
            // Close must run on the UI thread, so it is posted with BeginInvoke instead of being
            // called from this timer thread.
            BeginInvoke(new MethodInvoker(Close));
         }
         finally
         {
            Monitor.Exit(_stopCheckTimer);
         }
      }

      /// <summary>
      /// Chooses the help topic by platform, and for EEvteto also by whether the backup is a SAN
      /// snapshot. Other platforms keep the default help. A failure is only written to the log, so
      /// the constructor carries on.
      /// </summary>
      private void SetHelpSafe()
      {
         try
         {
            switch (_oib.GetPlatform())
            {
               case EPlatform.EEvteto:
                  CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), _oib.IsSanSnapshot() ? "322" : "442");
                  break;
               case EPlatform.EHyperV:
                  CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "835");
                  break;
            }
         }
         catch (Exception ex)
         {
            CCatcher.Write(ex);
         }
      }

      #region Tree and List view initialization

      /// <summary>
      /// Root nodes are added in a fixed order: disks, LVM, NSS, ZFS, then Log. The tree is
      /// refreshed once after all of them are in place.
      /// </summary>
      private void FillTree()
      {
         // Here we can get only full copy of VM's hard disk
         // which mustn't contain LOG and VMDK files and so on
         AddSingleDrives();
         AddLvms();
         AddNss();
         AddZfs();
         AddLogs();

         m_tvDirectory.RefreshItems();
      }

      /// <summary>
      /// Adds one root per hard disk that has at least one drive, named after the file name of its
      /// path; for example "a/b/disk1.vmdk" becomes "disk1.vmdk". The disk node is marked loaded,
      /// so expanding it shows its drives without a query. The drive nodes are not marked loaded,
      /// so their folders are fetched on first expansion.
      /// </summary>
      private void AddSingleDrives()
      {
         // only drives
         foreach (HardDisk hardDisk in _content.HardDisks)
         {
            // A disk with no drives gets no node at all.
            if (hardDisk.Drives.Count == 0)
            {
               // VM doesn't have any partitions
               continue;
            }

            string name = Path.GetFileName(hardDisk.Path);

            var hardDiskItem = new CVirtualItem(name) { Tag = hardDisk, ImageIndex = 333 };
            hardDiskItem.MarkLoaded();
            m_tvDirectory.Items.Add(hardDiskItem);
            
            foreach (Drive drive in hardDisk.Drives)
            {
               var driveItem = new CVirtualItem(drive.Name) { Tag = drive, ImageIndex = 26 };
               Log.Message("Add drive node: '{0}'", driveItem.Name);
               hardDiskItem.Items.Add(driveItem);
            }
         }

         Log.Message("Harddisks and drives were added to the tree.");
      }

      /// <summary>
      /// The group node's Tag is the string "LVM", which ViewDirectoryLoadItems checks before it
      /// treats string tags as paths. A failure is shown, and FillTree still goes on to NSS, ZFS
      /// and Log.
      /// </summary>
      private void AddLvms()
      {
         try
         {
            // Firstly, we should check if we have LVMs 
            if (_content.Lvms.Count == 0)
            {
               // we haven't any LVM-s
               return;
            }

            var lvmItem = new CVirtualItem("LVM")
            {
               Tag = "LVM"
               , ImageIndex = 334
            };
            // Marked loaded so that expanding the group shows the volumes already added instead of
            // fetching folders for the "LVM" tag.
            lvmItem.MarkLoaded();
            m_tvDirectory.Items.Add(lvmItem);

            // Lvms
            foreach (Lvm lvm in _content.Lvms)
            {
               var lvmDrive = new CVirtualItem(lvm.Name) { Tag = lvm, ImageIndex = 26 };
               lvmItem.Items.Add(lvmDrive);
            }
            Log.Message("Lvms were added to the tree.");
         }
         catch (Exception e)
         {
            Log.Exception(e);
            CCatcher.Show(e, null);
         }
      }
      
      /// <summary>
      /// Same pattern as AddLvms, with "NSS" as the group tag and Nss objects as child tags.
      /// </summary>
      private void AddNss()
      {
         try
         {
            if (_content.Nss.Count == 0)
            {
               return;
            }

            var nssItem = new CVirtualItem("NSS")
            {
               Tag = "NSS",
               ImageIndex = 334
            };
            nssItem.MarkLoaded();
            m_tvDirectory.Items.Add(nssItem);

            foreach (Nss nss in _content.Nss)
            { 
               var nssDrive = new CVirtualItem(nss.Name)
               { 
                  Tag = nss,
                  ImageIndex = 26 
               };
               nssItem.Items.Add(nssDrive);
            }

            Log.Message("Nss file systems were added to the tree.");
         }
         catch (Exception e)
         {
            Log.Exception(e);
            CCatcher.Show(e, null);
         }
      }

      /// <summary>
      /// Same pattern, with "ZFS" as the group tag and one child per pool whose Tag is the pool
      /// object.
      /// </summary>
      private void AddZfs()
      {
         try
         {
            if (_content.ZfsPools.Count == 0)
            {
               return;
            }

            Log.Message("Adding ZFS pools to the tree.");
            
            var zfsItem = new CVirtualItem("ZFS")
            {
               Tag = "ZFS",
               ImageIndex = 334
            };
            zfsItem.MarkLoaded();
            m_tvDirectory.Items.Add(zfsItem);

            // Each pool becomes a node named after the pool, with the same image index as drive
            // nodes.
            foreach (var zfsDrive in _content.ZfsPools.Select(tmp => new CVirtualItem(tmp.Name) {Tag = tmp, ImageIndex = 26}))
            {
               zfsItem.Items.Add(zfsDrive);
            }

            Log.Message("ZFS pools were added to the tree.");
         }
         catch (Exception e)
         {
            Log.Exception(e);
            CCatcher.Show(e, null);
         }
      }

      /// <summary>
      /// Unlike the other roots, the Log node's Tag is a real path, so GetPath returns "/var/log/"
      /// and expanding it lists subfolders. IsLogsNode finds it by its string tag and the text
      /// "Log" in order to disable Restore beneath it.
      /// </summary>
      private void AddLogs()
      {
         var logItem = new CVirtualItem("Log")
         {
            Tag = "/var/log/",
            ImageIndex = 335
         };
         m_tvDirectory.Items.Add(logItem);
         Log.Message("{0} were added to the tree.", "Log");
      }

      #endregion

      #region ShowInListView...

      /// <summary>
      /// Writes one line per drive into the read-only text box and shows it instead of the list. A
      /// mounted drive shows as "sda1(ext4)" and an unmounted one as: Cannot mount sda1: "error".
      /// </summary>
      private void ShowHardDiskInfo(HardDisk hardDisk)
      {
         var sb = new StringBuilder();

         sb.AppendFormat("Hard Disk: {0}{1}", Path.GetFileName(hardDisk.Path), Environment.NewLine);

         foreach (Drive drive in hardDisk.Drives)
         {
            if (drive.IsMounted)
            {
               sb.AppendFormat("{0}({1}){2}", drive.Name, drive.FSName, Environment.NewLine);
            }
            else
            {
               sb.AppendFormat("Cannot mount {0}: \"{1}\"{2}", drive.Name, drive.Error, Environment.NewLine);
            }
         }

         m_txtInformation.Text = sb.ToString();
         ReplaceControls(m_txtInformation, m_lstDirectory);
      }

      /// <summary>
      /// Describes every LVM volume in the same line format as the hard disk view.
      /// </summary>
      private void ShowLvmInfo()
      {
         var sb = new StringBuilder();

         sb.AppendFormat("Logical Volume Manager {0}", Environment.NewLine);

         foreach (Lvm lvm in _content.Lvms)
         {
            if (lvm.IsMounted)
            {
               sb.AppendFormat("{0}({1}){2}", lvm.Name, lvm.FSName, Environment.NewLine);
            }
            else
            {
               sb.AppendFormat("Cannot mount {0}: \"{1}\"{2}", lvm.Name, lvm.Error, Environment.NewLine);
            }
         }

         m_txtInformation.Text = sb.ToString();
         ReplaceControls(m_txtInformation, m_lstDirectory);
      }

      /// <summary>
      /// For mounted NSS volumes the line uses the volume name both outside and inside the
      /// brackets.
      /// </summary>
      private void ShowNssInfo()
      {
         var sb = new StringBuilder();

         sb.AppendFormat("Novell® Storage Services™ File System  {0}", Environment.NewLine);

         foreach (Nss nss in _content.Nss)
         {
            if (nss.IsMounted)
            {
               sb.AppendFormat("{0}({1}){2}", nss.Name, nss.Name, Environment.NewLine);
            }
            else
            {
               sb.AppendFormat("Cannot mount {0}: \"{1}\"{2}", nss.Name, nss.Error, Environment.NewLine);
            }
         }

         m_txtInformation.Text = sb.ToString();
         ReplaceControls(m_txtInformation, m_lstDirectory);
      }
      
      /// <summary>
      /// Shows a fixed caption in the text box and hides the list.
      /// </summary>
      private void ShowZfsInfo()
      {
         m_txtInformation.Text = "Zettabyte File System";
         ReplaceControls(m_txtInformation, m_lstDirectory);
      }

      /// <summary>
      /// Each "@" in the error becomes a line break, so "a@b" shows as two lines.
      /// </summary>
      private void ShowNotMountedDriveInfo(string error)
      {
         m_txtInformation.Text = error.Replace("@", Environment.NewLine);
         ReplaceControls(m_txtInformation, m_lstDirectory);
      }

      /// <summary>
      /// The text box and the list both fill the right panel, so only their visibility is swapped.
      /// </summary>
      private void ReplaceControls(Control newCtrl, Control oldCtrl)
      {
         newCtrl.Visible = true;
         oldCtrl.Visible = false;
      }
      #endregion

      /// <summary>
      /// Decides what the right panel shows for the selected tree node. Group nodes, hard disks and
      /// unmounted drives or LVMs show text. Path nodes, mounted drives, LVMs, NSS volumes and ZFS
      /// pools load a folder listing into the list. An unmounted NSS node matches none of the
      /// branches and leaves the panel as it was.
      /// </summary>
      protected void ViewDirectoryLoadItems()
      {
         // Reported before anything else, so even a node that only shows text counts as activity.
         _updateActivityAction();

         CVirtualItem curNode = m_tvDirectory.SelectedNode;

         if (curNode != null)
         {
            // root node selected
            if (curNode.Tag.ToString() == "LVM")
            {
               ShowLvmInfo();
               Log.Message("Lvm root node selected.");
               return;
            }

            if (curNode.Tag.ToString() == "NSS")
            {
               ShowNssInfo();
               Log.Message("NSS root node selected.");
               return;
            }

            if (curNode.Tag.ToString() == "ZFS")
            {
               ShowZfsInfo();
               Log.Message("ZFS root node selected");
               return;
            }

            var hardDisk = curNode.Tag as HardDisk;

            if (hardDisk != null)
            {
               ShowHardDiskInfo(hardDisk);
               Log.Message("Harddisk {0} is selected.", curNode.Text);
               return;
            }

            var drive = curNode.Tag as Drive;
            var lvm = curNode.Tag as Lvm;

            // Only drives and LVMs have an error view. The error text comes from whichever of the
            // two the tag is.
            if ((drive != null && !drive.IsMounted) || (lvm != null && !lvm.IsMounted))
            {
               string error = drive != null ? drive.Error : lvm.Error;

               ShowNotMountedDriveInfo(error);
               Log.Message("Not mounted {0} is selected.", drive != null ? drive.Name : lvm.Name);
               return;
            }

            Nss nss = curNode.Tag as Nss;

            // String tags here are folder paths: the Log root and every node built by
            // AddFoldersToTree.
            if (curNode.Tag is string || (drive != null && drive.IsMounted) ||
                (lvm != null && lvm.IsMounted) || curNode.Tag is ZfsPool || (nss != null && nss.IsMounted))
            {
               // file system node selected

               Log.Message("Loading directory content.");
               string path = GetPath(curNode);
               // The listing is fetched over SSH on the UI thread. ShowContentAtList wraps this
               // method in a wait cursor.
               List<ESXFileSystemInfo> fileSystemItems = FileManager.GetFileSystemItems(_fileCommander.SSHConnection, _dirContentManager, path, false);
               Log.Message("Directory content loaded.");

               var dirItems = fileSystemItems.ToArray();

               m_lstDirectory.SourceItems = dirItems;
               // Each node keeps its own column collection, created from the template the first
               // time the node is shown. Returning to a folder brings back its last sort.
               if (curNode.ColumnCollection == null)
               {
                  curNode.ColumnCollection = _defaultColumnCollection.Clone();
               }
               m_lstDirectory.Columns = curNode.ColumnCollection;
               CBackgroundFunctionRunner.RunLazy(() =>
               {
                  // The new items are sorted with the node's sort column, if it has one, before
                  // the list is refreshed.
                  CVirtualColumn column = curNode.ColumnCollection.FirstOrDefault(e => e.IsSortColumn);
                  if (column != null)
                     Array.Sort(m_lstDirectory.SourceItems, column.Comparer);
               }, "Sorting");

               // RefreshItems gets the item count, and rows are then built on demand by
               // MLstDirectoryOnItemsRequest.
               m_lstDirectory.RefreshItems(dirItems.Length);

               Log.Message("Selected path = {0}", path);

               ReplaceControls(m_lstDirectory, m_txtInformation);
            }
         }
      }

      /// <summary>
      /// Resolves a node to a file-system path. A string tag is returned as is; folder tags end in
      /// "/". A hard disk or a null tag gives null, and a mounted drive, LVM, NSS or pool gives its
      /// mount path. Group nodes return their label, such as "LVM".
      /// </summary>
      private static string GetPath(CVirtualItem node)
      {
         if (node.Tag == null)
         {
            return null;
         }

         var path = node.Tag as string;
         if (path != null)
         {
            return path;
         }

         if (node.Tag is HardDisk)
         {
            // example: TAG = HardDisk item
            // this node item doesn't have the full path
            // at the disk
            return null;
         }

         // Any tag that is not an IMountedDrive, and a mount path that cannot be found, both give
         // null, which callers treat as "no path".
         var mountedDrive = node.Tag as IMountedDrive;
         return mountedDrive != null ? mountedDrive.FindMountPath() : null;
      }

      /// <summary>
      /// Fills the status bar from the list. With a selection it shows a count and, only when no
      /// folder is selected, the total size. With no selection it shows the total item count. While
      /// the text box is showing, both labels are cleared.
      /// </summary>
      private void UpdateStatusBarContent()
      {
         if (m_lstDirectory.Visible)
         {
            List<ESXFileSystemInfo> selectedItems = m_lstDirectory.SelectedValues;
            if (selectedItems.Count > 0)
            {
               long size = 0;
               bool hasDir = false;
               foreach (ESXFileSystemInfo item in selectedItems)
               {
                  // Summing stops at the first folder, because a folder's size is not counted. The
                  // size label is then left empty.
                  if (item.Type == FileSystemType.Folder)
                  {
                     hasDir = true;
                     break;
                  }
                  size += item.Size;
               }

               // The suffix follows the count: 1 gives "1 object selected" and 3 gives "3 objects
               // selected". Both are then shown in upper case.
               SetStatusState(string.Format("{0} object{1} selected", 
                  selectedItems.Count,(selectedItems.Count > 1?"s":"")));

               // For two files of 1 KB and 3 KB the size shown is CHumanReadable's format of 4096
               // bytes.
               SetStatusSize(hasDir ? string.Empty : CHumanReadable.FormatSize(size));
            }
            else
            {
               SetStatusState(string.Format("{0} objects", m_lstDirectory.SourceItems.Length));
               SetStatusSize(string.Empty);
            }
         }
         else
         {
            SetStatusState(string.Empty);
            SetStatusSize(string.Empty);
         }
      }
      
      private void SetStatusState(string text)
      {
         _rlblStatusInfo.Text = text.ToUpper();
      }

      private void SetStatusSize(string text)
      {
         _rlblStatusSize.Text = text.ToUpper();
      }

      /// <summary>
      /// Sets every navigation and action button from the current state. Back and Forward follow
      /// the history stacks, Folder Up needs a node below a root, and Copy To and Restore need a
      /// selection in the control that last had focus. Restore also needs _restoreAllowed and must
      /// not be under the Log root.
      /// </summary>
      private void UpdateControlStates()
      {
         CVirtualItem curNode = m_tvDirectory.SelectedNode;

         _rbtnBack.Enabled = !_histDirMovement.IsHistoryEmpty;
         _rbtnForward.Enabled = !_histDirMovement.IsFutureEmpty;
         _rbtnFolderUp.Enabled = curNode != null && !curNode.IsRoot;

         if (IsFolderOrFileSelected())
         {
            var isEnabled = _restoreAllowed && !IsLogsNode(curNode);
            // The context-menu Restore item and the ribbon Restore menu are always enabled
            // together.
            this._rmRestore.Enabled = isEnabled;
            _rbmRestore.Enabled = isEnabled;
            _rbtnCopyTo.Enabled = true;
            _miLstDirectoryCopyTo.Enabled = true;
         }
         else
         {
            _miLstDirectoryCopyTo.Enabled = false;
            _rmRestore.Enabled = false; 
            _rbtnCopyTo.Enabled = false;
            _rbmRestore.Enabled = false;
         }
      }

      /// <summary>
      /// Restore is allowed only when the platform, guest-OS compatibility and supported-OS checks
      /// all pass. If a check throws, the result is false. The second try only logs details, so a
      /// failure there cannot change the result.
      /// </summary>
      private bool IsRestoreAllowed(COib oib)
      {
         bool allowed = false;
         try
         {
            // check if guest is determined
            bool isPlatformCompatible = IsCompatiblePlatform(_oib);
            bool isGuestOsCompatible = IsCompatibleGuestOs(_oib);
            bool isGuestSupported = IsSupportedGuestOs(_oib);
            allowed = isGuestOsCompatible && isPlatformCompatible && isGuestSupported;
            Log.Message("Restore is allowed: {0}, Platform is compatible: {1}, Guest OS is compatible: {2}, Guest OS is supported: {3}", allowed, isPlatformCompatible, isGuestOsCompatible, isGuestSupported);
         }
         catch (Exception e)
         {
            Log.Exception(e, "Failed to check if restore is allowed");
         }

         try
         {
            Log.Message("Platform: {0} {1}, Guest: {2} {3}", _oib.GetPlatform(), _oib.GetFullPlatform().PlatformId, _oib.GuestInfo.GetOsType(),_oib.GuestInfo.GetGuestOsName());
         }
         // ReSharper disable once EmptyGeneralCatchClause, circuit breaker hook for error during log 
         catch (Exception)
         {
         }

         return allowed;
      }

      /// <summary>
      /// A null object is rejected. AWS is accepted only when its full platform is Nutanix, and
      /// every other platform is accepted.
      /// </summary>
      private bool IsCompatiblePlatform(COib oib)
      {
         return oib != null && (oib.GetPlatform() != EPlatform.EAWS || oib.GetFullPlatform() == CPlatform.Nutanix);
      }

      /// <summary>
      /// Accepts when nothing is known: no object, no AuxData, or a guest kind that is not well
      /// known. Once the guest kind is known, only Unix-based guests pass.
      /// </summary>
      private bool IsCompatibleGuestOs(COib oib)
      {
         return oib == null || oib.AuxData == null ||
                !oib.GuestInfo.HasWellKnownGuestKind() || oib.GuestInfo.IsUnixBased;
      }

      /// <summary>
      /// The CentOS and SUSE types listed here refuse restore. Every other type, including an
      /// unknown one or a missing GuestInfo, allows it.
      /// </summary>
      private bool IsSupportedGuestOs(COib oib)
      {
         if (oib == null || oib.GuestInfo == null)
         {
            return true;
         }

         switch (oib.GuestInfo.GetOsType())
         {
            case EGuestOsType.CentOS:
            case EGuestOsType.CentOS_64:

            case EGuestOsType.SUSE:
            case EGuestOsType.SUSE10_32:
            case EGuestOsType.SUSE10_64:
            case EGuestOsType.SUSE10Plus_32:
            case EGuestOsType.SUSE10Plus_64:
            case EGuestOsType.SUSE11_32:
            case EGuestOsType.SUSE11_64:
            case EGuestOsType.SUSE11Plus_32:
            case EGuestOsType.SUSE11Plus_64:
            case EGuestOsType.SUSE12Plus_64:

               return false;       
         }
         return true;
      }

      /// <summary>
      /// Walks up to the root and tests it. A folder such as "/var/log/nginx/" under the Log root
      /// gives true, while anything under the LVM root gives false, because that root's text is
      /// "LVM" even though its tag is also a string.
      /// </summary>
      private static bool IsLogsNode(CVirtualItem curNode)
      {
         while (!curNode.IsRoot)
         {
            curNode = curNode.Parent;
         }
         return curNode.Tag is string && curNode.Text == "Log";
      }

      /// <summary>
      /// Reads only the control that last had focus. A tree selection does not count while the list
      /// has focus, and the reverse also holds.
      /// </summary>
      private bool IsFolderOrFileSelected()
      {
         if (_curItemsStorage == EItemsStorage.tvDirectory && IsFolderInTreeSelected())
         {
            return true;
         }

         if (_curItemsStorage == EItemsStorage.lstDirectory && IsFoldersOrFilesInListSelected())
         {
            return true;
         }
         return false;
      }

      private bool IsFoldersOrFilesInListSelected()
      {
         return m_lstDirectory.SelectedValue != null;
      }
      
      /// <summary>
      /// Roots are excluded, and so are the nodes for disks, drives, LVMs, ZFS pools and NSS
      /// volumes. That leaves only folder nodes whose tag is a path built by AddFoldersToTree.
      /// </summary>
      private bool IsFolderInTreeSelected()
      {
         // return true if only a folder is selected
         CVirtualItem curNode = m_tvDirectory.SelectedNode;

         return curNode != null && !curNode.IsRoot &&
                !(curNode.Tag is HardDisk) && !(curNode.Tag is Drive) &&
                !(curNode.Tag is Lvm) && !(curNode.Tag is ZfsPool) &&
                !(curNode.Tag is Nss);
      }

      /// <summary>
      /// Shows a wait cursor while the listing is loaded over SSH.
      /// </summary>
      private void ShowContentAtList()
      {
         using (new CWaitCursor(this))
         {
            ViewDirectoryLoadItems();
         }
      }

      /// <summary>
      /// On a double-click of a folder in the list, the tree moves into that folder. The current
      /// node is expanded, the child whose path matches is looked up, and selecting it triggers
      /// m_tvDirectory_Selected, which reloads the list. Double-clicking a file only expands the
      /// current node.
      /// </summary>
      private void ActivateListViewItem()
      {
         using (new CWaitCursor(this))
         {
            CVirtualItem node = m_tvDirectory.SelectedNode;
            if(node == null)
               return;

            if (!node.IsExpanded)
            {
               m_tvDirectory.ExpandOrCollapse(node);
            }

            ESXFileSystemInfo listItem = m_lstDirectory.SelectedValue;

            if (listItem != null && listItem.Type == FileSystemType.Folder)
            {
               var nodeForItem = node.Items.Cast<CVirtualItem>()
                        .FirstOrDefault(item => NodeContainsItem(item, listItem));

               // If no child matches, for example because the folder was created after the node
               // was loaded, the children are cleared and fetched again between two expansions,
               // and the search is repeated once.
               if (nodeForItem == null)
               {
                  m_tvDirectory.ExpandNode(node);
                  node.ClearChildren();
                  m_tvDirectory.ExpandNode(node);

                  nodeForItem = node.Items.Cast<CVirtualItem>()
                     // if folder doesn't have sub-directories it still can have a text in name
                     // so, compare only equalence of paths of two items
                        .FirstOrDefault(item => NodeContainsItem(item, listItem));
               }

               if(nodeForItem != null)
                  m_tvDirectory.SelectedNode = nodeForItem;
            }
         }
      }

      /// <summary>
      /// Tree folder tags end with "/" and list items do not, so "/home/user/" matches an item
      /// whose FullName is "/home/user". Nodes with no path never match.
      /// </summary>
      private static bool NodeContainsItem(CVirtualItem node, ESXFileSystemInfo item)
      {
         string nodeFullName = GetPath(node);
         return !string.IsNullOrEmpty(nodeFullName) && nodeFullName == item.FullName + "/";
      }

      /// <summary>
      /// Selecting the parent raises the tree's selection event, which records history and reloads
      /// the list.
      /// </summary>
      private void MoveToUpperLevel()
      {
         CVirtualItem curNode = m_tvDirectory.SelectedNode;
         
         if (curNode == null || curNode.Parent == null)
         {
            // cannot move up
            return;
         }

         m_tvDirectory.SelectedNode = curNode.Parent;
      }

      /// <summary> Restores selected items overwriting / preserving target items </summary>
      private void RestoreListViewItem(bool overwrite)
      {
         // Each selected list entry becomes a RestoreItem with type, name and full path. The items
         // are then handed to the interactive restore dialog along with the target VM and the
         // overwrite flag.
         try
         {
            _updateActivityAction();

            List<ESXFileSystemInfo> listItems = m_lstDirectory.SelectedValues;

            // creating restore items
            var restoreItems = new CFileLevelRestore.RestoreItem[listItems.Count];

            // Whether the source host is treated as an appliance comes from the host info.
            CHostAccessor hostAccessor = new CHostAccessor(_host) {IsAppliance = _host.Info.IsLinuxAppliance()};
            for (int i = 0; i < listItems.Count; i++)
            {
               ESXFileSystemInfo listItem = listItems[i];
               CFileLevelRestore.RestoreItem item = new CFileLevelRestore.RestoreItem();

               if (listItem.Type == FileSystemType.Folder)
               {
                  // Folders and files are wrapped in SSH items only to read their Name and
                  // FullPath for the restore item.
                  var ds = new CSshFolderItem((ESXDirectoryInfo)listItem, hostAccessor);
                  item.ItemType = CFileLevelRestore.EItemType.Folder;
                  item.ItemName = ds.Name;
                  item.ItemPath = ds.FullPath;
                  Log.Message("Preparing folder {0} for restore.", ds.Name);
               }
               else
               {
                  var fs = new CSshFileItem((ESXFileInfo)listItem, hostAccessor);

                  item.ItemName = fs.Name;
                  item.ItemPath = fs.FullPath;
                  item.ItemType = CFileLevelRestore.EItemType.File;

                  Log.Message("Preparing file {0} for restore.", fs.Name);
               }

               restoreItems[i] = item;
            }

            // The target is resolved only after the items are built. If the user cancels the VM
            // picker, nothing is restored and no message is shown.
            CTargetVmInfo vmInfo = GetVmTargetInfo();

            if(vmInfo == null)
               return;

            using (var interactiveRestoreForm = new LinuxInteractiveRestoreForm(_fileCommander.SSHConnection, _restoreSession, restoreItems, _restoreToOriginalHandler, _updateActivityAction, overwrite, vmInfo))
            {
               interactiveRestoreForm.ShowDialog();
            }
            Log.Message("All file system items was restored.");
         }
         catch (Exception e)
         {
            // Clearing the cached target means the next restore checks accessibility again and may
            // ask for a new VM.
            _vmInfo = null;
            CCatcher.Show(e, null);
         }
      }

      /// <summary>
      /// Asks the backup service whether the original VM of this backup can still be reached within
      /// this restore session.
      /// </summary>
      public bool IsOriginalVmAccessible(CRestoreSessionUid restoreSessionUid, Guid oibId)
      {
         var service = SCylenoBackupService.Instance.Session.GetFileRestoreService();
         return service.IsOrigVmAccessible(restoreSessionUid, oibId);
      }

      /// <summary>
      /// Resolves the restore target once and caches it in _vmInfo. If the original VM is
      /// reachable, it is built from the backed-up object's id, host, VM name and display name.
      /// Otherwise the user is warned and chooses a VM in a picker. A cancelled picker returns null
      /// and leaves the cache empty, so the next call asks again.
      /// </summary>
      private CTargetVmInfo GetVmTargetInfo()
      {
         if (_vmInfo == null)
         {
            bool vmAccessible = IsOriginalVmAccessible(_restoreSession.Uid, _oib.Id);

            if (!vmAccessible)
            {
               string objectId = _oib.GetObject().ObjectId;
               Informer.Warning(string.Format("Cannot find original VM by id {0}, most likely it has been deleted and restored as a new VM.", objectId));
               // When the original VM cannot be reached, the user picks a replacement target.
               // EvteTo objects without a parent use the vSphere VM picker. vCloud objects, and
               // EvteTo objects that have a parent, use the vCloud picker. Every other platform
               // uses the Hyper-V picker. Only the first selected VM is used.
               if (_oib.GetPlatform() == EPlatform.EEvteto && !_oib.HasParent())
               {
                  var initializer = new CLinFlrCacheInitializer();
                  var hierarchyCache = new CHierarchyCache(initializer);
                  CViCache cache = new CViCache(hierarchyCache, new CViTagsCache(hierarchyCache), new CProfilesCache(hierarchyCache, initializer));
                  CViVmItem vmItem;
                  // Returns false when the user closes the vSphere picker without choosing a VM.
                  if (!CViItemsSelector.GetChildVmItem(cache, null, out vmItem))
                  {
                     return null;
                  }
                  _vmInfo = CTargetVmInfo.Create(vmItem.Reference, vmItem.ConnHostId, vmItem.Name, vmItem.Name);
               }
               else if (_oib.GetPlatform() == EPlatform.EVcd || (_oib.GetPlatform() == EPlatform.EEvteto && _oib.HasParent()))
               {
                  // The vCloud picker returns an array, and only element 0 is used.
                  CVcdVmItem[] buffer = CVcdObjectSelector.GetVmItems(new CVcdCache(new CLinFlrCacheInitializer()), false);
                  if (buffer.Length == 0)
                  {
                     return null;
                  }

                  CVcdVmItem vmItem = buffer[0];
                  _vmInfo = CTargetVmInfo.Create(vmItem.ViVmReference, vmItem.ConnHostId, vmItem.Name, vmItem.Name);
               }
               else
               {
                  // The Hyper-V picker result is cast to CHvVmItem to read the VM reference.
                  IVmItem[] buffer = CHvItemsSelector.GetVmItems(CHvCache2.Create(new RemoteCacheDataLoader(false)), false);
                  if (buffer.Length == 0)
                  {
                     return null;
                  }

                  var vmItem = (CHvVmItem)buffer[0];
                  _vmInfo = CTargetVmInfo.Create(vmItem.Reference.Reference, vmItem.ConnHostId, vmItem.Name, vmItem.Name);
               }

               // The host is looked up only for the log line; if it cannot be found, the host name
               // is left empty.
               var restoreHost = CHost.Find(_vmInfo.HostId);
               var hostName = restoreHost != null ? restoreHost.Name : string.Empty;
               _restoreSession.Logger.AddSuccess("Target VM: {0} on host {1}", _vmInfo.DisplayName, hostName);
               Log.Message("Target VM: \"{0}\" on host {1}", _vmInfo.DisplayName, hostName);
            }
            else
            {
               _vmInfo = CTargetVmInfo.Create(_oib.GetObject().ObjectId, _oib.GetObject().GetHost().Id, _oib.VmName, _oib.DisplayName);
            }
         }

         return _vmInfo;
      }

      /// <summary>
      /// A tree node is always restored as one folder. Its tag path loses the trailing separator,
      /// which is "/" for LinFlr jobs and "\" otherwise, so "/home/user/" becomes "/home/user".
      /// </summary>
      private void RestoreTreeViewItem(CVirtualItem selectedNode, bool overwrite)
      {
         try
         {
            _updateActivityAction();

            var restoreItem = new CFileLevelRestore.RestoreItem
            {
               ItemType = CFileLevelRestore.EItemType.Folder, ItemName = selectedNode.Text
               , ItemPath = selectedNode.Tag.ToString().TrimEnd(new[] {_restoreSession.JobType == EDbJobType.LinFlr ? '/' : '\\'})
            };

            CTargetVmInfo vmInfo = GetVmTargetInfo();
            if(vmInfo == null)
               return;

	         // The dialog is modal, and it gets the same handlers and SSH connection as a list
	         // restore.
	         using (var interactiveRestoreForm = new LinuxInteractiveRestoreForm(_fileCommander.SSHConnection, _restoreSession, 
               new[] { restoreItem }, _restoreToOriginalHandler, _updateActivityAction, overwrite, vmInfo))
            {
               interactiveRestoreForm.ShowDialog();
            }
            Log.Message("Item was restored.");
         }
         catch (Exception e)
         {
            _vmInfo = null;
            CCatcher.Show(e, null);
         }
      }

      /// <summary>
      /// Copies the selected list items to a place the user picks. The target dialog is shown again
      /// after each failure, such as an invalid path or refused share credentials, and the loop
      /// ends once an operation has started or the user cancels.
      /// </summary>
      private void CopyListViewItems()
      {
         _updateActivityAction();

         List<ESXFileSystemInfo> listItems = m_lstDirectory.SelectedValues;

         if (listItems.Count == 0)
         {
            return;
         }
         
         // The dialog starts with the saved target directory and the default host. The host list
         // also includes Linux hosts added earlier in this form.
         using (var targetForm = new TargetForm(GetAvailableTargetHosts(), GetDefaulTargetHostId(),  Settings.Default.RestoreTargetDir))
         {
            while (targetForm.ShowDialog() == DialogResult.OK)
            {
               try
               {
                  CDBHost host = targetForm.TargetHost;

                  // if target dir is incorrect, exception will be thrown
                  string destPath = targetForm.TargetDir;
                  // An invalid path throws here. The catch below shows the error, and the loop
                  // opens the dialog again.
                  CheckTargetPath(host, destPath);

                  bool preservePermissions = targetForm.PreservePermissions;

                  CCredentials credentials = null;
                  // Only UNC targets ask for credentials. Cancelling throws, which also sends the
                  // user back to the dialog.
                  AskShareCredsIfNeeded(destPath, ref credentials);

                  // Only targets that are not shares are saved as defaults for the next dialog.
                  if(!targetForm.IsShareSelected)
                      SaveRestoreTargetSettings(host.Id, destPath);
                  
                  // A share target gets a local container, and any other target gets a remote
                  // container on the chosen host.
                  IFolderItem targetFolderItem = targetForm.IsShareSelected
                     ? SOperationManager.CreateContainer(host, destPath)
                     : SOperationManager.CreateRemoteContainer(host, destPath);

                  var items = new List<IFileSystemItem>(listItems.Count);
                  var hostAccessor = new CHostAccessor(_host) {IsAppliance = _host.Info.IsLinuxAppliance()};

                  foreach (ESXFileSystemInfo listItem in listItems)
                  {
                     if (listItem.Type == FileSystemType.Folder)
                     {
                        var folder = new CSshFolderItem((ESXDirectoryInfo)listItem, hostAccessor);
                        Log.Message("Preparing folder {0} for copying.", folder.Name);
                        items.Add(folder);
                     }
                     else
                     {
                        var file = new CSshFileItem((ESXFileInfo)listItem, hostAccessor);
                        Log.Message("Preparing file {0} for copying.", file.Name);
                        items.Add(file);
                     }
                  }

                  // The transfer notifier carries the session id, the backup, the target host and
                  // path, and the session initiator's SID and name.
                  var snmpSender = CRemoteLinuxFlrTransferSnmpSender.CreateForCopyTo(_restoreSession.Id, _oib, host.Name, 
                     destPath, 
                     _restoreSession.Info.Initiator.Sid, _restoreSession.Info.Initiator.Name);

                  var operation = SOperationManager.GetFlrCopyOperation(
                       items
                     , targetFolderItem
                     , preservePermissions
                     , _restoreSession
                     , Guid.Empty
                     , snmpSender
                     , credentials
                     , _pathsMapper);

                  // The copy runs asynchronously, so this method returns while files are still
                  // moving.
                  new CTransferAsync(operation).Do();
                  // Each finished item is written to the session's file log as success or failure,
                  // together with its source, target and size. The target host name is resolved by
                  // OverrideTargetHostName.
                  operation.OperationFinished += (e, success) =>
                  {
                     _updateActivityAction();

                     if (_restoreSession != null)
                     {
                        _restoreSession.FileLogger.AddLog
                        (
                           success ? EFileLogRecordStatus.Success : EFileLogRecordStatus.Failure,
                           e.Opertaion
                           , e.SourceItemName
                           , e.SourceItemPath
                           , e.TargetItemName
                           , e.TargetItemPath
                           , e.Size
                           , OverrideTargetHostName(e)
                        );
                     }
                  };
                  Log.Message("{0} items were prepared for copying.", listItems.Count);

                  break;
               }
               catch (Exception e)
               {
                  CCatcher.Show(e, null);
               }
            }

            // Hosts added in the dialog are kept even when the copy was cancelled, so they are
            // offered again and deleted when the form closes.
            _linuxTemporaryHosts.AddRange(targetForm.GetAddedLinuxHosts()); 
         }
      }

      /// <summary>
      /// Joins the hosts the helper lists as copy destinations with the temporary Linux hosts added
      /// during this session.
      /// </summary>
      private CDBHost[] GetAvailableTargetHosts()
      {
         var hostList = new List<CDBHost>(CHostHelper.GetAvailableHostInfos4FilesCopyDestination(true));
         foreach (var host in _linuxTemporaryHosts)
         {
            hostList.Add(host.Info);
         }

         return hostList.ToArray();
      }

      /// <summary>
      /// False when there is no node or when GetPath gives null or an empty string, for example on
      /// a hard disk node.
      /// </summary>
      private bool TryGetPath(CVirtualItem selectedNode, out string path)
      {
         path = null;
         if (selectedNode == null)
         {
            return false;
         }

         path = GetPath(selectedNode);
         if (string.IsNullOrEmpty(path))
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Copies the folder behind the selected tree node. The node's path is looked up again over
      /// SSH to get its file-system info, and the copy then follows the same dialog loop as
      /// CopyListViewItems with a single item.
      /// </summary>
      private void CopyTreeViewItem(CVirtualItem selectedNode)
      {
         _updateActivityAction();

         string path;
         if (!TryGetPath(selectedNode, out path))
         {
            return;
         }

         ESXFileSystemInfo treeItem = FileManager.GetFileSystemItem(_fileCommander.SSHConnection, _dirContentManager, path);
         // Nothing happens when the path no longer resolves to an item.
         if (treeItem == null)
         {
            return;
         }

         using (var targetForm = new TargetForm(GetAvailableTargetHosts(), GetDefaulTargetHostId(), Settings.Default.RestoreTargetDir))
         {
            while (targetForm.ShowDialog() == DialogResult.OK)
            {
               try
               {
                  CDBHost host = targetForm.TargetHost;

                  // if target dir is incorrect, exception will be thrown
                  string destPath = targetForm.TargetDir;
                  CheckTargetPath(host, destPath);

                  bool preservePermissions = targetForm.PreservePermissions;

                  CCredentials credentials = null;
                  AskShareCredsIfNeeded(destPath, ref credentials);

                  IFolderItem targetFolderItem = targetForm.IsShareSelected
                     ? SOperationManager.CreateContainer(host, destPath)
                     : SOperationManager.CreateRemoteContainer(host, destPath);

                  // Here the settings are saved after the container is created, so a failure while
                  // creating it leaves the previous defaults in place.
                  if (!targetForm.IsShareSelected)
                      SaveRestoreTargetSettings(host.Id, destPath);

                  var items = new List<IFileSystemItem>(1);
                  var hostAccessor = new CHostAccessor(_host) {IsAppliance = _host.Info.IsLinuxAppliance()};

                  // The cast assumes a directory. Copy To is enabled for the tree only while a
                  // folder node is selected.
                  var folder = new CSshFolderItem((ESXDirectoryInfo)treeItem, hostAccessor);
                  Log.Message("Preparing folder {0} for copying.", folder.Name);
                  items.Add(folder);

                  var snmpSender = CRemoteLinuxFlrTransferSnmpSender.CreateForCopyTo(_restoreSession.Id, _oib, host.Name,
                     destPath,
                     _restoreSession.Info.Initiator.Sid, _restoreSession.Info.Initiator.Name);

                  var operation = SOperationManager.GetFlrCopyOperation(
                       items
                     , targetFolderItem
                     , preservePermissions
                     , _restoreSession
                     , Guid.Empty
                     , snmpSender
                     , credentials
                     , _pathsMapper);

                  new CTransferAsync(operation).Do();
                  operation.OperationFinished += (e, success) =>
                  {
                     _updateActivityAction();

                     if (_restoreSession != null)
                     {
                        _restoreSession.FileLogger.AddLog
                        (
                           success ? EFileLogRecordStatus.Success : EFileLogRecordStatus.Failure,
                           e.Opertaion
                           , e.SourceItemName
                           , e.SourceItemPath
                           , e.TargetItemName
                           , e.TargetItemPath
                           , e.Size
                           , OverrideTargetHostName(e)
                        );
                     }
                  };                  

                  Log.Message("1 item were prepared for copying.");

                  break;
               }
               catch (Exception e)
               {
                  CCatcher.Show(e, null);
               }
            }

            _linuxTemporaryHosts.AddRange(targetForm.GetAddedLinuxHosts()); 
         }
      }

      /// <summary>
      /// On a backup server the last saved target host is the default. Elsewhere the client host
      /// is.
      /// </summary>
      private static Guid GetDefaulTargetHostId()
      {
         return CRemoteEnvironmentHelper.IsBackupServer
            ? Settings.Default.RestoreTargetHostId
            : CDBHost.CLIENTHOSTID;
      }

      /// <summary>
      /// Runs only for UNC paths. The user picks stored credentials; these are looked up by id and
      /// used to connect to the share before the copy. Cancelling throws
      /// UnauthorizedAccessException with the path in its message.
      /// </summary>
      private void AskShareCredsIfNeeded(string targetDir, ref CCredentials credentials)
      {
         if (PathEx.IsUnc(targetDir))
         {
            using (var guestVssCredentialsForm = new GuestVssCredentialsForm(null, string.Empty, ECredsProcessingMode.EDoNotAdd))
            {
               if (guestVssCredentialsForm.ShowDialog(this) == DialogResult.OK)
               {
                  // With no credentials chosen, the ref value stays null and no share connection
                  // is made.
                  credentials = guestVssCredentialsForm.Credentials != null ? guestVssCredentialsForm.Credentials.Credentials : null;
                  if (credentials != null)
                  {
                     var transferCreds = SCylenoBackupService.Instance.Session.GetCredentilasScopeService()
                        .FindCredentials(guestVssCredentialsForm.Credentials.Id, true);
                     if (transferCreds != null)
                     {
                        credentials = transferCreds.GetDbCredentials().Credentials;

                        if (targetDir != null)
                        {
                           // A trailing backslash is removed from the share name, so
                           // "\\srv\share\" becomes "\\srv\share".
                           targetDir = targetDir.TrimEnd('\\');
                        }
                        var resource = new NetResource.Info
                        {
                           display = NetResource.Display.Share,
                           scope = NetResource.Scope.WellKnown,
                           type = NetResource.Type.Share,
                           usageMask = 1,
                           remoteName = targetDir,
                           localName = null
                        };
                        NetworkCredential credential = credentials.ToNetworkCredential();
                        NetResource.Connect(ref resource, credential.UserName, credential.Password);
                     }
                  }
               }
               else
               {
                  throw new UnauthorizedAccessException(string.Format("{0} Access is denied", targetDir));
               }
            }
         }
      }

      /// <summary>
      /// The saved host and directory become the defaults for the next TargetForm.
      /// </summary>
      private void SaveRestoreTargetSettings(Guid targetHostId, string targetDir)
      {
         Settings.Default.RestoreTargetHostId = targetHostId;
         Settings.Default.RestoreTargetDir = targetDir;
         Settings.Default.Save();
      }

      /// <summary>
      /// Loads the subfolders of a node on first expansion. Each child's Tag is its full name plus
      /// "/", which GetPath and NodeContainsItem depend on. The node is marked loaded only after
      /// its children are added, so an early return for an empty or skipped path lets a later
      /// expansion try again.
      /// </summary>
      private void AddFoldersToTree(CVirtualItem parentNode)
      {
         Cursor oldCursor = Cursor.Current;

         try
         {
            _updateActivityAction();

            Cursor.Current = Cursors.WaitCursor;

            string path = GetPath(parentNode);
            if (string.IsNullOrEmpty(path))
            {
               return;
            }

            // Folders with the listed special names get no children, and the node stays unloaded.
            if (IsDirectoryToSkip(path))
            {
               Log.Warning("Skipping special directory: {0}", path);
               return;
            }

            List<ESXDirectoryInfo> childDirItems = FileManager.GetDirectories(_fileCommander.SSHConnection, _dirContentManager, path, "");

            var nodeItems = new List<CVirtualItem>();
            foreach (ESXDirectoryInfo childDirItem in childDirItems)
            {
               var node = new CVirtualItem(childDirItem.Name)
               {
                  Tag = childDirItem.FullName + "/",
                  ImageIndex = 1
               };
               nodeItems.Add(node);

               // The sort runs on every pass of the loop, so the finished list is ordered by name,
               // ignoring case.
               nodeItems.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.InvariantCultureIgnoreCase));
            }

            parentNode.Items.AddRange(nodeItems);
            parentNode.MarkLoaded();

            Log.Message("{0} directories were added to the tree.", childDirItems.Count);
         }
         finally
         {
            // remove the waiting mouse-cursor
            Cursor.Current = oldCursor;
         }
      }

      /// <summary>
      /// Throws, and does not return false, so the copy loops can report the error and show the
      /// dialog again.
      /// </summary>
      private static void CheckTargetPath(CDBHost host, string dirPath)
      {
         Log.Message("[FLR] Check if path '{0}' on {1} host is valid", dirPath, host.Type);
         if (!IsValidTargetPath(host, dirPath))
         {
            throw ExceptionFactory.Create("Invalid target path.");
         }
      }

      /// <summary>
      /// Any well-known path form is accepted first. After that the host type decides: Windows,
      /// Hyper-V, Linux and RAC node hosts are checked with Windows rules, CIB hosts with the
      /// CasWinLin rules, connected ESX hosts need a SOAP link, and every other type is rejected.
      /// </summary>
      private static bool IsValidTargetPath(CDBHost host, string dirPath)
      {
         var validator = new CPathValidator();
         if (validator.Validate(dirPath, CPathValidator.PathTypes.AllWellKnown))
         {
            return true;
         }

         switch (host.Type)
         {
            // the same types as in the restore wizard via "copy to" button
            case CDBHost.EType.EWindows:
            case CDBHost.EType.EHypervHost:
            case CDBHost.EType.ELinux:
            case CDBHost.EType.ELinuxHost:
            case CDBHost.EType.EOracleRacNode:
               return validator.Validate(dirPath, CPathValidator.PathTypes.Windows);
            case CDBHost.EType.EWindowsCib:
               return validator.Validate(dirPath, CPathValidator.PathTypes.CasWinLin);
            case CDBHost.EType.EEsxConnected:
               return CSoapPath.IsLink(dirPath);
            default:
               return false;
         }
      }

      /// <summary>
      /// Compares only the last name in the path, trimmed of spaces, with the two fixed folder
      /// names.
      /// </summary>
      private static bool IsDirectoryToSkip(string dirPath)
      {
         string name = PathEx.GetFSItemName(dirPath).Trim();
         return name == ".HFS+ Private Directory Data" ||
            name == "HFS Private Data";
      }

      /// <summary>
      /// Passes the current node so the history can skip it and move it onto the forward stack.
      /// </summary>
      private void MoveBackward()
      {
         _histDirMovement.MoveBackward(m_tvDirectory.SelectedNode);
         UpdateControlStates();
      }

      private void MoveForward()
      {
         _histDirMovement.MoveForward(m_tvDirectory.SelectedNode);
         UpdateControlStates();
      }

      /// <summary> directory selected </summary>
      private void m_tvDirectory_Selected(object sender, EventArgs e)
      {
         // History is recorded at once, but the list reload goes through _invoker. A later tree
         // selection resets that call before it runs.
         try
         {
            if (m_tvDirectory.SelectedNode != null)
            {
               _histDirMovement.AddHistory(m_tvDirectory.SelectedNode);
               UpdateControlStates();
            }

            _invoker.Reset(() =>
                              {
                                 ShowContentAtList();
                                 UpdateControlStates();
                                 UpdateStatusBarContent();
                              });
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Double-clicking in the list goes to ActivateListViewItem.
      /// </summary>
      private void m_lstDirectory_ItemActivate(object sender, EventArgs e)
      {
         try
         {
            ActivateListViewItem();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_lstDirectory_ItemSelectionChanged(object sender, EventArgs e)
      {
         try
         {
            UpdateControlStates();
            UpdateStatusBarContent();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void formFileManager_Shown(object sender, EventArgs e)
      {
         try
         {
            BringToFront();
         }
         catch (Exception ex) 
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// The tree is filled here rather than in the constructor. A failure is shown, and the form
      /// stays open with whatever nodes were added.
      /// </summary>
      private void FileManagerForm_Load(object sender, EventArgs e)
      {
         try
         {
            FillTree();

            UpdateControlStates();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_tvDirectory_Expanding(object sender, VirtualExpandEventArgs e)
      {
         try
         {
            // A node is loaded only once, unless ActivateListViewItem clears its children.
            if (!e.Item.ChildrenLoaded)
            {
               AddFoldersToTree(e.Item);
            }
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_btnFolderUp_Click(object sender, EventArgs e)
      {
         try
         {
            MoveToUpperLevel();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_btnBack_Click(object sender, EventArgs e)
      {
         try
         {
            MoveBackward();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_btnForward_Click(object sender, EventArgs e)
      {
         try
         {
            MoveForward();
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Raised from inside MoveBackward or MoveForward while the history's _dirty flag is set.
      /// That makes AddHistory ignore the selection change this line causes, so moving through
      /// history does not create new history.
      /// </summary>
      private void GoDirectory(object sender, HistoryDirectoryMovement.PositionChangedEventArgs e)
      {
         try
         {
            m_tvDirectory.SelectedNode = e.Position;
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Runs UpdateControlStates only when focus moves from the list to the tree, not on every
      /// re-entry.
      /// </summary>
      private void m_tvDirectory_FocusEnter(object sender, EventArgs e)
      {
         try
         {
            if (_curItemsStorage != EItemsStorage.tvDirectory)
            {
               _curItemsStorage = EItemsStorage.tvDirectory;
               UpdateControlStates();
            }
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      private void m_lstDirectory_FocusEnter(object sender, EventArgs e)
      {
         try
         {
            if (_curItemsStorage != EItemsStorage.lstDirectory)
            {
               _curItemsStorage = EItemsStorage.lstDirectory;
               UpdateControlStates();
            }
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Decides what Copy To acts on. With tree focus, it copies the selected node. With list
      /// focus and a folder selected in the tree but nothing selected in the list, it copies the
      /// whole current folder. With a list selection, it copies those items.
      /// </summary>
      private void _rbtnCopyTo_Click(object sender, EventArgs e)
      {
         try
         {
            // if tree or the list view has the focus
            if (_curItemsStorage == EItemsStorage.tvDirectory ||
                (_curItemsStorage == EItemsStorage.lstDirectory && IsFolderInTreeSelected() && !IsFoldersOrFilesInListSelected()))
            {
               CopyTreeViewItem(m_tvDirectory.SelectedNode);
            }
            else if (_curItemsStorage == EItemsStorage.lstDirectory && IsFoldersOrFilesInListSelected())
            {
               CopyListViewItems();
            }
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Uses the same routing as _rbtnCopyTo_Click. The flag chooses between overwriting and
      /// keeping both files.
      /// </summary>
      private void Restore(bool overwrite)
      {
         if (_curItemsStorage == EItemsStorage.tvDirectory ||
             (_curItemsStorage == EItemsStorage.lstDirectory && IsFolderInTreeSelected() && !IsFoldersOrFilesInListSelected()))
         {
            RestoreTreeViewItem(m_tvDirectory.SelectedNode, overwrite);
         }
         else if (_curItemsStorage == EItemsStorage.lstDirectory && IsFoldersOrFilesInListSelected())
         {
            RestoreListViewItem(overwrite);
         }
      }

      private void RestoreOverwrite_Click(object sender, EventArgs e)
      {
         Restore(true);
      }

      private void RestorePreserve_Click(object sender, EventArgs e)
      {
         Restore(false);
      }

      /// <summary>
      /// Only the key value 8 is handled; it moves the tree to the parent node.
      /// </summary>
      private void m_lstDirectory_KeyUp(object sender, KeyEventArgs e)
      {
         try
         {
            if (e.KeyValue == 8) 
            {
               MoveToUpperLevel();
            }
         }
         catch (Exception ex)
         {
            CCatcher.Show(ex, null);
         }
      }

      /// <summary>
      /// Builds list items on a background task with Parallel.ForEach and skips "." and "..". Items
      /// are added in completion order, not input order. A second task starts a progress runner if
      /// the work is not done after one second, while the calling thread waits on the event.
      /// </summary>
      private BlockingCollection<CVirtualItem> GetFolderItems(IEnumerable<ESXFileSystemInfo> fsItems)
      {
         var items = new BlockingCollection<CVirtualItem>();
         var evt = new ManualResetEvent(false);
         var isComplete = false;

         Task.Factory.StartNew(() =>
         {
            try
            {
               Parallel.ForEach(fsItems, item =>
               {
                  if(item.Name != ".." && item.Name != ".")
                     items.Add(CreateFolderItem(item));
               });
            }
            catch (Exception ex)
            {
               CCatcher.Show(ex, null);
            }
            finally
            {
               // The event is set in the finally block, so the caller is released even when item
               // creation throws.
               evt.Set();
               isComplete = true;
            }
         });

         Task.Factory.StartNew(() =>
         {
            Thread.Sleep(1000);
            if (!isComplete)
            {
               CBackgroundFunctionRunner.Run(() => { evt.WaitOne(); }, "Getting file system information...");
            }
         });

         evt.WaitOne();
         return items;
      }

      /// <summary>
      /// Builds the cells in column order: name, size, date, permissions, owner and group. Folders
      /// get an empty size, and files get the short size format. A UID or GID of 0 shows as "root",
      /// and any other value is printed as an invariant-culture number, for example 1000 as "1000".
      /// </summary>
      private static CVirtualItem CreateFolderItem(ESXFileSystemInfo fsItem)
      {
         var item = new CVirtualItem {Text = fsItem.Name, Tag = fsItem};
         if (fsItem.Type == FileSystemType.Folder)
         {
            item.ImageIndex = 2;
            item.SubItems.Add("");
         }
         else
         {
            item.ImageIndex = 32;
            item.SubItems.Add(CHumanReadable.ShortFormatSize((ulong) fsItem.Size));
         }
         item.SubItems.Add(fsItem.ToChangedDateString());
         item.SubItems.Add(fsItem.Rights);

         long rawValue = fsItem.UID;
         string value = rawValue == 0 ? "root" : rawValue.ToString(CultureInfo.InvariantCulture);
         item.SubItems.Add(value);

         rawValue = fsItem.GID;
         value = rawValue == 0 ? "root" : rawValue.ToString(CultureInfo.InvariantCulture);
         item.SubItems.Add(value);
         return item;
      }

      /// <summary>
      /// With a directory content manager, that manager decides. Without one, the folder is looked
      /// up over SSH and counts as empty when it has no subfolders, whatever files it holds.
      /// </summary>
      [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse", Justification = "m_dirContentManager will appear for appliance older than 9.5 U1")]
      private bool IsDirEmpty(string path)
      {
         if (_dirContentManager != null)
         {
            return _dirContentManager.IsDirEmpty(path);
         }

         ESXFileSystemInfo info = FileManager.GetFileSystemItem(_fileCommander.SSHConnection, path);
         ESXDirectoryInfo folderInfo = (ESXDirectoryInfo) info;

         return !folderInfo.HasSubDirs;
      }

      /// <summary>
      /// An empty host or "This server" is replaced by the host part of a UNC target, so
      /// "\\fs01\share\a.txt" gives "fs01", or by the local machine name for a local path. If the
      /// UNC path cannot be parsed, the original value is kept.
      /// </summary>
      private string OverrideTargetHostName(FileOperationEventArgs ea)
      {
         var targetHost = ea.TargetHost;

         string hostName;
         if (string.IsNullOrWhiteSpace(targetHost) || targetHost == "This server")
         {
            if (PathEx.IsUnc(ea.TargetItemPath))
            {
               try
               {
                  var uri = new Uri(ea.TargetItemPath);
                  hostName = uri.Host;
               }
               catch (Exception e)
               {
                  Log.Warning("Failed to obtain host name from UNC path \"{0}\": {1}", ea.TargetItemPath, e);
                  hostName = targetHost;
               }
            }
            else
            {
               hostName = Environment.MachineName;
            }
         }
         else
         {
            hostName = targetHost;
         }
         return hostName;
      }

      /// <summary>
      /// Returns the first open FileManagerForm or TargetForm, or else the first open form. Returns
      /// null when no form is open.
      /// </summary>
      [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
      [SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
      public static Form FindForm4SyncInvoke()
      {
         if (Application.OpenForms.Count == 0)
         {
            return null;
         }

         foreach (Form tmp in Application.OpenForms)
         {
            if (tmp is FileManagerForm || tmp is TargetForm)
            {
               return tmp;
            }
         }

         return Application.OpenForms[0];
      }

      #region Theme

      /// <summary>
      /// Replaces the placeholder title from the designer with the backup's display name and
      /// creation time.
      /// </summary>
      public void SetHeaderText(string displayName, string formatCreationTime)
      {
         Text = string.Format("{0} as of {1} - FILE LEVEL RESTORE", displayName, formatCreationTime);
      } 

      private void InitializeTheme()
      {
         SThemesManager.SetMainScheme(this, _ribbonToolBar, _statusBar);

         m_tvDirectory.ApplyCylenoTheme();
         m_lstDirectory.ApplyCylenoTheme();
      }

      #endregion

      /// <summary>
      /// Deletes every temporary Linux host added for copying. An exception ends the loop and is
      /// only logged.
      /// </summary>
      private void FileManagerForm_FormClosed(object sender, FormClosedEventArgs e)
      {
         try
         {
            // cleanup linux hosts that were added for file copying
            foreach (var linuxHost in _linuxTemporaryHosts)
            {
               CHostDeleter.DeleteSafe(linuxHost);
            }
         }
         catch (Exception ex)
         {
            Log.Exception(ex);
         }
      }

      #region sorters

      /// <summary>
      /// SSortHelper.TryCompare gets the first chance to decide the order. Only when it does not
      /// decide are groups compared, ignoring case. Descending order multiplies the result by -1,
      /// so -1 becomes 1.
      /// </summary>
      private class ViewSorterByGroup : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         public int Compare(object item1, object item2)
         {
            var info1 = (ESXFileSystemInfo)item1;
            var info2 = (ESXFileSystemInfo)item2;

            int hres = 0;
            if (!SSortHelper.TryCompare(info1, info2, ref hres))
            {
               hres = string.Compare(info1.Group, info2.Group, StringComparison.InvariantCultureIgnoreCase);
            }

            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * hres;
         }
      }

      /// <summary>
      /// Same scheme as the group sorter, applied to the Owner string.
      /// </summary>
      private class ViewSorterByOwner : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         public int Compare(object item1, object item2)
         {
            var info1 = (ESXFileSystemInfo)item1;
            var info2 = (ESXFileSystemInfo)item2;

            int hres = 0;
            if (!SSortHelper.TryCompare(info1, info2, ref hres))
            {
               hres = string.Compare(info1.Owner, info2.Owner, StringComparison.InvariantCultureIgnoreCase);
            }

            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * hres;
         }
      }

      /// <summary>
      /// Same scheme, applied to the Rights string, compared as text and ignoring case.
      /// </summary>
      private class ViewSorterByPermission : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         public int Compare(object item1, object item2)
         {
            var info1 = (ESXFileSystemInfo)item1;
            var info2 = (ESXFileSystemInfo)item2;

            int hres = 0;
            if (!SSortHelper.TryCompare(info1, info2, ref hres))
            {
               hres = string.Compare(info1.Rights, info2.Rights, StringComparison.InvariantCultureIgnoreCase);
            }
            
            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * hres;
         }
      }

      #endregion

      #region Nested classes

      /// <summary>
      /// Back and forward history of tree nodes kept in two stacks. While a move is running, the
      /// _dirty flag makes AddHistory ignore the selection it causes.
      /// </summary>
      private class HistoryDirectoryMovement
      {
         public class PositionChangedEventArgs : EventArgs
         {
            public PositionChangedEventArgs(CVirtualItem position)
            {
               Position = position;
            }

            public CVirtualItem Position { get; private set; }
         }

         private bool _dirty;
         private readonly Stack<CVirtualItem> _stepsBackward;
         private readonly Stack<CVirtualItem> _stepsForward;

         public event EventHandler<PositionChangedEventArgs> PositionChanged;

         public HistoryDirectoryMovement()
         {
            _stepsBackward = new Stack<CVirtualItem>();
            _stepsForward = new Stack<CVirtualItem>();
         }

         public bool IsHistoryEmpty 
         { 
            get { return _stepsBackward.Count == 0; } 
         }

         public bool IsFutureEmpty 
         { 
            get { return _stepsForward.Count == 0; } 
         }

         /// <summary>
         /// Pushes the node unless it is already on top of the backward stack. A new visit clears
         /// the forward stack. Visiting A, B, then C leaves the backward stack as A, B, C with C on
         /// top.
         /// </summary>
         public void AddHistory(CVirtualItem curPos)
         {
            if (!_dirty)
            {
               if (IsHistoryEmpty || curPos != _stepsBackward.Peek())
               {
                  _stepsBackward.Push(curPos);

                  if (_stepsForward.Count > 0)
                  {
                     _stepsForward.Clear();
                  }
               }
            }
         }
         
         /// <summary>
         /// The top entry is usually the current node, so it is skipped. With A, B, C on the stack
         /// and C current, C and then B are popped, C goes onto the forward stack, and B becomes
         /// the position, leaving only A behind. If the only entry is the current node, it is
         /// pushed back and nothing moves.
         /// </summary>
         public void MoveBackward(CVirtualItem curPos)
         {
            _dirty = true;
            try
            {
               if (_stepsBackward.Count > 0)
               {
                  CVirtualItem newPos = _stepsBackward.Pop();

                  if (newPos == curPos)
                  {
                     if (_stepsBackward.Count == 0)
                     {
                        _stepsBackward.Push(newPos);
                        return;
                     }
                     newPos = _stepsBackward.Pop();
                  }
                  
                  _stepsForward.Push(curPos);
                  
                  OnPositionChanged(newPos);
               }
            }
            finally
            {
               _dirty = false;
            }
         }

         /// <summary>
         /// Pops the next node, pushes the current node onto the backward stack, and raises the
         /// change. With C forward and B current, the result is B added to the backward stack and C
         /// as the position.
         /// </summary>
         public void MoveForward(CVirtualItem curPos)
         {
            _dirty = true;
            try
            {
               if (_stepsForward.Count > 0)
               {
                  CVirtualItem newPos = _stepsForward.Pop();
                  _stepsBackward.Push(curPos);
                  
                  OnPositionChanged(newPos);
               }
            }
            finally
            {
               _dirty = false;
            }
         }

         /// <summary>
         /// The handler is copied first, so an unsubscribe during the call cannot null it between
         /// the check and the call.
         /// </summary>
         protected virtual void OnPositionChanged(CVirtualItem position)
         {
            var handler = PositionChanged;
            if (handler != null)
            {
               handler(this, new PositionChangedEventArgs(position));
            }
         }
      }
      /// <summary>
      /// When the helper does not decide, items are compared by their Changed time, so ascending
      /// order lists the oldest first.
      /// </summary>
      private class ViewDirectorySorterByDate : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         public int Compare(object x, object y)
         {
            var fileDirItemX = (ESXFileSystemInfo)x;
            var fileDirItemY = (ESXFileSystemInfo)y;

            int res = 0;

            if (!SSortHelper.TryCompare(fileDirItemX, fileDirItemY, ref res))
            {
               DateTime lastWriteTimeX = fileDirItemX.Changed;
               DateTime lastWriteTimeY = fileDirItemY.Changed;

               res = lastWriteTimeX.CompareTo(lastWriteTimeY);
            }

            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * res;
         }
      }
      
      /// <summary>
      /// When the helper does not decide, names are compared, ignoring case. This is the list's
      /// starting sort.
      /// </summary>
      private class ViewSorterByName : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         public int Compare(object item1, object item2)
         {
            var info1 = (ESXFileSystemInfo)item1;
            var info2 = (ESXFileSystemInfo)item2;

            int res = 0;
            if (!SSortHelper.TryCompare(info1, info2, ref res))
            {
               res = string.Compare(info1.Name, info2.Name, StringComparison.InvariantCultureIgnoreCase);
            }

            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * res;
         }
      }

      /// <summary>
      /// Uses TryCompareWithName instead of TryCompare. Equal sizes fall back to the name, so two
      /// 10-byte files "b" and "A" sort as "A" then "b" in ascending order.
      /// </summary>
      private class ViewDirectorySorterBySize : ISavedSettingsSorter
      {
         public int SortColumn { get; set; }

         public SortOrder Order { get; set; }

         [SuppressMessage("ReSharper", "InconsistentNaming")]
         public int Compare(object x, object y)
         {
            var ocX = (ESXFileSystemInfo)x;
            var ocY = (ESXFileSystemInfo)y;

            int res = 0;

            if (!SSortHelper.TryCompareWithName(ocX, ocY, ref res))
            {
               long size1 = ocX.Size;
               long size2 = ocY.Size;

               res = size1.CompareTo(size2);

               if (res == 0)
               {
                  res = string.Compare(ocX.Name, ocY.Name, StringComparison.InvariantCultureIgnoreCase);
               }
            }
            int sortWeight = Order == SortOrder.Ascending ? 1 : -1;
            return sortWeight * res;
         }
      }

      #endregion

      #region cache clas

      /// <summary>
      /// Holds folder contents by key, up to 100 entries. When 100 are present, the entry returned
      /// by First() is removed before the new one is added.
      /// </summary>
      private class Cache
      {
         private Dictionary<string, List<ESXFileSystemInfo>> m_lstShownNodeContent;

         public Cache()
         {
            m_lstShownNodeContent = new Dictionary<string, List<ESXFileSystemInfo>>();
         }

         public void Clear()
         {
            m_lstShownNodeContent.Clear();
         }

         public bool IsNodeContentShownEarlier(string nodeKey)
         {
            return m_lstShownNodeContent.ContainsKey(nodeKey);
         }

         /// <summary>
         /// Dictionary.Add throws for a key that is already stored, so callers must check
         /// IsNodeContentShownEarlier first.
         /// </summary>
         public void SetNodeContent(string nodeKey, List<ESXFileSystemInfo> nodeContent)
         {
            if (m_lstShownNodeContent.Count >= 100)
            {
               var first = m_lstShownNodeContent.First();
               m_lstShownNodeContent.Remove(first.Key);
            }
            m_lstShownNodeContent.Add(nodeKey, nodeContent);
         }

         /// <summary>
         /// The dictionary indexer throws KeyNotFoundException for a key that was never stored or
         /// has been evicted.
         /// </summary>
         public IEnumerable<ESXFileSystemInfo> GetNodeContent(string nodeKey)
         {
            return m_lstShownNodeContent[nodeKey];
         }
      }

      #endregion
   }
}
