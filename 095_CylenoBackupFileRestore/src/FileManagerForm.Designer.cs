namespace Cyleno.Backup.FileRestore
{
   partial class FileManagerForm
   {
      private System.ComponentModel.IContainer components;

      protected override void Dispose(bool disposing)
      {
         _histDirMovement.PositionChanged -= GoDirectory;
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Cyleno.Backup.UI.Common.CVirtualColumnCollection treeColumnCollection = new Cyleno.Backup.UI.Common.CVirtualColumnCollection();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileManagerForm));
         Cyleno.Backup.UI.Common.CVirtualColumnCollection listColumnCollection = new Cyleno.Backup.UI.Common.CVirtualColumnCollection();
         this._cmLstDirectory = new System.Windows.Forms.ContextMenuStrip(this.components);
         this._miLstDirectoryCopyTo = new System.Windows.Forms.ToolStripMenuItem();
         this._rmRestore = new System.Windows.Forms.ToolStripMenuItem();
         this._miOverwrite = new System.Windows.Forms.ToolStripMenuItem();
         this._miKeep = new System.Windows.Forms.ToolStripMenuItem();
         this.m_dlgOpenFolder = new System.Windows.Forms.FolderBrowserDialog();
         this._statusBar = new C1.Win.C1Ribbon.C1StatusBar();
         this._rlblStatusInfo = new C1.Win.C1Ribbon.RibbonLabel();
         this._rlblStatusSize = new C1.Win.C1Ribbon.RibbonLabel();
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.m_tvDirectory = new Cyleno.Backup.UI.Common.CVirtualTreeListView();
         this.m_lstDirectory = new CLinFlrListView();
         this.m_txtInformation = new System.Windows.Forms.TextBox();
         this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
         this._ribbonToolBar = new C1.Win.C1Ribbon.C1Ribbon();
         this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
         this._rbbCfgToolBar = new C1.Win.C1Ribbon.RibbonConfigToolBar();
         this._rbtnQuickHelp = new C1.Win.C1Ribbon.RibbonButton();
         this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
         this._rtHome = new C1.Win.C1Ribbon.RibbonTab();
         this._rgHomeGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
         this._rbtnBack = new C1.Win.C1Ribbon.RibbonButton();
         this._rbtnForward = new C1.Win.C1Ribbon.RibbonButton();
         this._rbtnFolderUp = new C1.Win.C1Ribbon.RibbonButton();
         this._rgHomeGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
         this._rbtnCopyTo = new C1.Win.C1Ribbon.RibbonButton();
         this._rbmRestore = new C1.Win.C1Ribbon.RibbonMenu();
         this._rmbRestoreOverwrite = new C1.Win.C1Ribbon.RibbonButton();
         this._rbmRestorePreserve = new C1.Win.C1Ribbon.RibbonButton();
         this.ribbonTopToolBar1 = new C1.Win.C1Ribbon.RibbonTopToolBar();
         this.ribbonBottomToolBar1 = new C1.Win.C1Ribbon.RibbonBottomToolBar();
         this._cmLstDirectory.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._statusBar)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_tvDirectory)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lstDirectory)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._ribbonToolBar)).BeginInit();
         this.SuspendLayout();
         // 
         // _cmLstDirectory
         // 
         this._cmLstDirectory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._miLstDirectoryCopyTo,
            this._rmRestore});
         this._cmLstDirectory.Name = "contextViewDirectoryItem";
         this._cmLstDirectory.Size = new System.Drawing.Size(129, 48);
         // 
         // _miLstDirectoryCopyTo
         // 
         this._miLstDirectoryCopyTo.Name = "_miLstDirectoryCopyTo";
         this._miLstDirectoryCopyTo.Size = new System.Drawing.Size(128, 22);
         this._miLstDirectoryCopyTo.Text = "&Copy To...";
         this._miLstDirectoryCopyTo.Click += new System.EventHandler(this._rbtnCopyTo_Click);
         // 
         // _rmRestore
         // 
         this._rmRestore.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._miOverwrite,
            this._miKeep});
         this._rmRestore.Name = "_rmRestore";
         this._rmRestore.Size = new System.Drawing.Size(128, 22);
         this._rmRestore.Text = "&Restore";
         // 
         // _miOverwrite
         // 
         this._miOverwrite.Image = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_restore_overwrite_16;
         this._miOverwrite.Name = "_miOverwrite";
         this._miOverwrite.Size = new System.Drawing.Size(125, 22);
         this._miOverwrite.Text = "Overwrite";
         this._miOverwrite.Click += new System.EventHandler(this.RestoreOverwrite_Click);
         // 
         // _miKeep
         // 
         this._miKeep.Image = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_restore_save_both_files_16;
         this._miKeep.Name = "_miKeep";
         this._miKeep.Size = new System.Drawing.Size(125, 22);
         this._miKeep.Text = "Keep";
         this._miKeep.Click += new System.EventHandler(this.RestorePreserve_Click);
         // 
         // _statusBar
         // 
         this._statusBar.LeftPaneItems.Add(this._rlblStatusInfo);
         this._statusBar.Location = new System.Drawing.Point(0, 674);
         this._statusBar.Name = "_statusBar";
         this._statusBar.RightPaneItems.Add(this._rlblStatusSize);
         this._statusBar.Size = new System.Drawing.Size(1086, 22);
         this._statusBar.Text = "statusStrip1";
         // 
         // _rlblStatusInfo
         // 
         this._rlblStatusInfo.Name = "_rlblStatusInfo";
         // 
         // _rlblStatusSize
         // 
         this._rlblStatusSize.Name = "_rlblStatusSize";
         // 
         // splitContainer1
         // 
         this.splitContainer1.BackColor = System.Drawing.Color.LightGray;
         this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.splitContainer1.Location = new System.Drawing.Point(0, 143);
         this.splitContainer1.Name = "splitContainer1";
         // 
         // splitContainer1.Panel1
         // 
         this.splitContainer1.Panel1.Controls.Add(this.m_tvDirectory);
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add(this.m_lstDirectory);
         this.splitContainer1.Panel2.Controls.Add(this.m_txtInformation);
         this.splitContainer1.Size = new System.Drawing.Size(1086, 531);
         this.splitContainer1.SplitterDistance = 320;
         this.splitContainer1.SplitterWidth = 1;
         this.splitContainer1.TabIndex = 3;
         // 
         // m_tvDirectory
         // 
         this.m_tvDirectory.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
         this.m_tvDirectory.ColumnInfo = "0,0,0,0,0,110,Columns:";
         treeColumnCollection.SortColumn = null;
         this.m_tvDirectory.Columns = treeColumnCollection;
         this.m_tvDirectory.ContextMenuStrip = this._cmLstDirectory;
         this.m_tvDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tvDirectory.DrawingSorting = false;
         this.m_tvDirectory.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
         this.m_tvDirectory.ExtendLastCol = false;
         this.m_tvDirectory.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
         this.m_tvDirectory.Font = new System.Drawing.Font("Segoe UI", 9F);
         this.m_tvDirectory.IsEditing = false;
         this.m_tvDirectory.IsTree = true;
         this.m_tvDirectory.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
         this.m_tvDirectory.LabelEdit = true;
         this.m_tvDirectory.ListType = Cyleno.Backup.UI.Common.CVirtualFlexGrid.EListType.List;
         this.m_tvDirectory.ListViewItemSorter = null;
         this.m_tvDirectory.Location = new System.Drawing.Point(0, 0);
         this.m_tvDirectory.MultiSelect = false;
         this.m_tvDirectory.Name = "m_tvDirectory";
         this.m_tvDirectory.RowHeight = 19;
         this.m_tvDirectory.SelectedNode = null;
         this.m_tvDirectory.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
         this.m_tvDirectory.ShowItemToolTips = false;
         this.m_tvDirectory.Size = new System.Drawing.Size(320, 531);
         this.m_tvDirectory.SmallImageList = null;
         this.m_tvDirectory.StyleInfo = resources.GetString("m_tvDirectory.StyleInfo");
         this.m_tvDirectory.TabIndex = 0;
         this.m_tvDirectory.TreeIndent = 16;
         // 
         // m_lstDirectory
         // 
         this.m_lstDirectory.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
         this.m_lstDirectory.ColumnInfo = "0,0,0,0,0,110,Columns:";
         listColumnCollection.SortColumn = null;
         this.m_lstDirectory.Columns = listColumnCollection;
         this.m_lstDirectory.ContextMenuStrip = this._cmLstDirectory;
         this.m_lstDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lstDirectory.DrawingSorting = true;
         this.m_lstDirectory.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
         this.m_lstDirectory.ExtendLastCol = false;
         this.m_lstDirectory.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
         this.m_lstDirectory.Font = new System.Drawing.Font("Segoe UI", 9F);
         this.m_lstDirectory.IsEditing = false;
         this.m_lstDirectory.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
         this.m_lstDirectory.LabelEdit = true;
         this.m_lstDirectory.ListViewItemSorter = null;
         this.m_lstDirectory.Location = new System.Drawing.Point(0, 0);
         this.m_lstDirectory.MultiSelect = false;
         this.m_lstDirectory.Name = "m_lstDirectory";
         this.m_lstDirectory.RowHeight = 19;
         this.m_lstDirectory.SelectedIndex = -3;
         this.m_lstDirectory.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
         this.m_lstDirectory.ShowItemToolTips = false;
         this.m_lstDirectory.Size = new System.Drawing.Size(765, 531);
         this.m_lstDirectory.SmallImageList = null;
         this.m_lstDirectory.SourceItems = null;
         this.m_lstDirectory.StyleInfo = resources.GetString("m_lstDirectory.StyleInfo");
         this.m_lstDirectory.TabIndex = 0;
         this.m_lstDirectory.TreeIndent = 16;
         this.m_lstDirectory.TypeSearchPredicate = null;
         // 
         // m_txtInformation
         // 
         this.m_txtInformation.BackColor = System.Drawing.SystemColors.Window;
         this.m_txtInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtInformation.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_txtInformation.Location = new System.Drawing.Point(0, 0);
         this.m_txtInformation.Multiline = true;
         this.m_txtInformation.Name = "m_txtInformation";
         this.m_txtInformation.ReadOnly = true;
         this.m_txtInformation.Size = new System.Drawing.Size(765, 531);
         this.m_txtInformation.TabIndex = 2;
         // 
         // notifyIcon1
         // 
         this.notifyIcon1.Text = "notifyIcon1";
         this.notifyIcon1.Visible = true;
         // 
         // _ribbonToolBar
         // 
         this._ribbonToolBar.ApplicationMenuHolder = this.ribbonApplicationMenu1;
         this._ribbonToolBar.BottomToolBarHolder = this.ribbonBottomToolBar1;
         this._ribbonToolBar.ConfigToolBarHolder = this._rbbCfgToolBar;
         this._ribbonToolBar.Location = new System.Drawing.Point(0, 0);
         this._ribbonToolBar.Name = "_ribbonToolBar";
         this._ribbonToolBar.QatHolder = this.ribbonQat1;
         this._ribbonToolBar.Size = new System.Drawing.Size(1086, 143);
         this._ribbonToolBar.Tabs.Add(this._rtHome);
         this._ribbonToolBar.TopToolBarHolder = this.ribbonTopToolBar1;
         // 
         // ribbonApplicationMenu1
         // 
         this.ribbonApplicationMenu1.Name = "ribbonApplicationMenu1";
         this.ribbonApplicationMenu1.Visible = false;
         // 
         // _rbbCfgToolBar
         // 
         this._rbbCfgToolBar.Items.Add(this._rbtnQuickHelp);
         this._rbbCfgToolBar.Name = "_rbbCfgToolBar";
         // 
         // _rbtnQuickHelp
         // 
         this._rbtnQuickHelp.Name = "_rbtnQuickHelp";
         this._rbtnQuickHelp.SmallImage = global::Cyleno.Backup.FileRestore.Properties.Resources.QuickHelp16;
         this._rbtnQuickHelp.ToolTip = resources.GetString("_rbtnQuickHelp.ToolTip");
         // 
         // ribbonQat1
         // 
         this.ribbonQat1.MenuVisible = false;
         this.ribbonQat1.Name = "ribbonQat1";
         this.ribbonQat1.Visible = false;
         // 
         // _rtHome
         // 
         this._rtHome.Groups.Add(this._rgHomeGroup1);
         this._rtHome.Groups.Add(this._rgHomeGroup2);
         this._rtHome.Name = "_rtHome";
         this._rtHome.Text = "HOME";
         // 
         // _rgHomeGroup1
         // 
         this._rgHomeGroup1.Items.Add(this._rbtnBack);
         this._rgHomeGroup1.Items.Add(this._rbtnForward);
         this._rgHomeGroup1.Items.Add(this._rbtnFolderUp);
         this._rgHomeGroup1.Name = "_rgHomeGroup1";
         this._rgHomeGroup1.Text = "Navigation";
         // 
         // _rbtnBack
         // 
         this._rbtnBack.CanBeAddedToQat = false;
         this._rbtnBack.LargeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_back;
         this._rbtnBack.Name = "_rbtnBack";
         this._rbtnBack.Text = "Back";
         this._rbtnBack.ToolTip = resources.GetString("_rbtnBack.ToolTip");
         this._rbtnBack.Click += new System.EventHandler(this.m_btnBack_Click);
         // 
         // _rbtnForward
         // 
         this._rbtnForward.CanBeAddedToQat = false;
         this._rbtnForward.LargeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_forward;
         this._rbtnForward.Name = "_rbtnForward";
         this._rbtnForward.Text = "Forward";
         this._rbtnForward.ToolTip = resources.GetString("_rbtnForward.ToolTip");
         this._rbtnForward.Click += new System.EventHandler(this.m_btnForward_Click);
         // 
         // _rbtnFolderUp
         // 
         this._rbtnFolderUp.CanBeAddedToQat = false;
         this._rbtnFolderUp.LargeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_up;
         this._rbtnFolderUp.Name = "_rbtnFolderUp";
         this._rbtnFolderUp.Text = "Folder Up";
         this._rbtnFolderUp.ToolTip = resources.GetString("_rbtnFolderUp.ToolTip");
         this._rbtnFolderUp.Click += new System.EventHandler(this.m_btnFolderUp_Click);
         // 
         // _rgHomeGroup2
         // 
         this._rgHomeGroup2.Items.Add(this._rbtnCopyTo);
         this._rgHomeGroup2.Items.Add(this._rbmRestore);
         this._rgHomeGroup2.Name = "_rgHomeGroup2";
         this._rgHomeGroup2.Text = "Action";
         // 
         // _rbtnCopyTo
         // 
         this._rbtnCopyTo.LargeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_files_copy;
         this._rbtnCopyTo.Name = "_rbtnCopyTo";
         this._rbtnCopyTo.Text = "Copy To";
         this._rbtnCopyTo.ToolTip = resources.GetString("_rbtnCopyTo.ToolTip");
         this._rbtnCopyTo.Click += new System.EventHandler(this._rbtnCopyTo_Click);
         // 
         // _rbmRestore
         // 
         this._rbmRestore.Items.Add(this._rmbRestoreOverwrite);
         this._rbmRestore.Items.Add(this._rbmRestorePreserve);
         this._rbmRestore.LargeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_home_restore;
         this._rbmRestore.Name = "_rbmRestore";
         this._rbmRestore.Text = "Restore";
         this._rbmRestore.ToolTip = resources.GetString("_rbmRestore.ToolTip");
         // 
         // _rmbRestoreOverwrite
         // 
         this._rmbRestoreOverwrite.Name = "_rmbRestoreOverwrite";
         this._rmbRestoreOverwrite.SmallImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_restore_overwrite_16;
         this._rmbRestoreOverwrite.Text = "Overwrite";
         // 
         // _rbmRestorePreserve
         // 
         this._rbmRestorePreserve.Name = "_rbmRestorePreserve";
         this._rbmRestorePreserve.SmallImage = global::Cyleno.Backup.FileRestore.Properties.Resources.rb_explorer_restore_save_both_files_16;
         this._rbmRestorePreserve.Text = "Keep";
         // 
         // ribbonTopToolBar1
         // 
         this.ribbonTopToolBar1.Name = "ribbonTopToolBar1";
         // 
         // ribbonBottomToolBar1
         // 
         this.ribbonBottomToolBar1.Name = "ribbonBottomToolBar1";
         // 
         // FileManagerForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(1086, 696);
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this._ribbonToolBar);
         this.Controls.Add(this._statusBar);
         this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = "FileManagerForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = " {0} at {1} - FILE LEVEL RESTORE";
         this.VisualStyleHolder = C1.Win.C1Ribbon.VisualStyle.Custom;
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FileManagerForm_FormClosed);
         this.Load += new System.EventHandler(this.FileManagerForm_Load);
         this.Shown += new System.EventHandler(this.formFileManager_Shown);
         this._cmLstDirectory.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this._statusBar)).EndInit();
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         this.splitContainer1.Panel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.m_tvDirectory)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lstDirectory)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._ribbonToolBar)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.FolderBrowserDialog m_dlgOpenFolder;
      private C1.Win.C1Ribbon.C1StatusBar _statusBar;
      private System.Windows.Forms.SplitContainer splitContainer1;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnPermissions;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnOwner;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnGroup;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnName;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnSize;
      private Cyleno.Backup.UI.Common.CVirtualColumn m_clmnDateModified;
      private Cyleno.Backup.UI.Common.CVirtualTreeListView m_tvDirectory;
      private CLinFlrListView m_lstDirectory;
      private System.Windows.Forms.NotifyIcon notifyIcon1;
      private System.Windows.Forms.TextBox m_txtInformation;
      private C1.Win.C1Ribbon.C1Ribbon _ribbonToolBar;
      private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
      private C1.Win.C1Ribbon.RibbonConfigToolBar _rbbCfgToolBar;
      private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
      private C1.Win.C1Ribbon.RibbonTab _rtHome;
      private C1.Win.C1Ribbon.RibbonGroup _rgHomeGroup1;
      private C1.Win.C1Ribbon.RibbonButton _rbtnBack;
      private C1.Win.C1Ribbon.RibbonButton _rbtnForward;
      private C1.Win.C1Ribbon.RibbonButton _rbtnFolderUp;
      private C1.Win.C1Ribbon.RibbonGroup _rgHomeGroup2;
      private C1.Win.C1Ribbon.RibbonMenu _rbmRestore;
      private C1.Win.C1Ribbon.RibbonButton _rmbRestoreOverwrite;
      private C1.Win.C1Ribbon.RibbonButton _rbmRestorePreserve;
      private C1.Win.C1Ribbon.RibbonButton _rbtnCopyTo;
      private C1.Win.C1Ribbon.RibbonLabel _rlblStatusInfo;
      private C1.Win.C1Ribbon.RibbonLabel _rlblStatusSize;
      private System.Windows.Forms.ContextMenuStrip _cmLstDirectory;
      private System.Windows.Forms.ToolStripMenuItem _miLstDirectoryCopyTo;
      private System.Windows.Forms.ToolStripMenuItem _rmRestore;
      private System.Windows.Forms.ToolStripMenuItem _miOverwrite;
      private System.Windows.Forms.ToolStripMenuItem _miKeep;
      private C1.Win.C1Ribbon.RibbonButton _rbtnQuickHelp;
      private C1.Win.C1Ribbon.RibbonBottomToolBar ribbonBottomToolBar1;
      private C1.Win.C1Ribbon.RibbonTopToolBar ribbonTopToolBar1;
   }
}
