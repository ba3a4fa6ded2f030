using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DiscUtils;
using DiscUtils.Fat;
using DiscUtils.Ntfs;

namespace ValdaNor
{
    /// <summary>
    /// The explorer: opens a virtual disk or a backup's change file, shows its volumes with their
    /// folders and files, and copies the checked ones to a folder with the progress window.
    /// </summary>
    public class ExplorerWindow : Form
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private readonly Button openButton = new Button { Text = "Open...", Width = 100 };
        private readonly Button extractButton = new Button { Text = "Extract...", Width = 100 };
        private readonly Label diskLabel = new Label { AutoSize = true, Padding = new Padding(6) };
        private readonly Dictionary<VolumeInfo, DiscFileSystem> fileSystems = new Dictionary<VolumeInfo, DiscFileSystem>();
        private VhdxClass.VhdxFile disk;

        public ExplorerWindow()
        {
            Text = "Virtual disk explorer";
            Width = 640;
            Height = 480;
            if (varglobal.customIconPath != "")
                Icon = new System.Drawing.Icon(varglobal.customIconPath);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            buttons.Controls.AddRange(new Control[] { openButton, extractButton, diskLabel });
            Controls.Add(tree);
            Controls.Add(buttons);
            openButton.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Virtual disks and backup files|*.vhd;*.vhdx;*.avhdx;*.ibct|All files|*.*" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        OpenDisk(dialog.FileName);
            };
            extractButton.Click += (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        Extract(dialog.SelectedPath);
            };
            tree.BeforeExpand += (s, e) => Fill(e.Node);
            FormClosed += (s, e) => Close(true);
        }

        /// <summary>Opens the disk and lists its volumes with the file system found on each.</summary>
        public void OpenDisk(string path)
        {
            Close(false);
            Utilities.log("Opening " + path);
            disk = new VhdxClass.VhdxFile(path);
            diskLabel.Text = Path.GetFileName(path) + " - " + VhdxClass.VhdxFile.Type + ", " + disk.BackupFileType + ", " + Utilities.GetBytesReadable(disk.VhdxDisk.Capacity);
            tree.Nodes.Clear();
            foreach (VolumeInfo volume in disk.Volumes)
            {
                volume.FileSystem = disk.DetectVolumeFs(volume);
                TreeNode node = tree.Nodes.Add(volume.Identity, volume.Identity + " (" + volume.FileSystem + ", " + Utilities.GetBytesReadable(volume.Length) + ")");
                node.Tag = volume;
                if (volume.FileSystem == "NTFS" || volume.FileSystem == "FAT")
                    node.Nodes.Add("");
            }
        }

        private DiscFileSystem FileSystem(VolumeInfo volume)
        {
            DiscFileSystem fs;
            if (!fileSystems.TryGetValue(volume, out fs))
            {
                Stream stream = volume.Open();
                fs = volume.FileSystem == "NTFS" ? (DiscFileSystem)new NtfsFileSystem(stream) : new FatFileSystem(stream);
                fileSystems[volume] = fs;
            }
            return fs;
        }

        private static VolumeInfo VolumeOf(TreeNode node)
        {
            while (node.Parent != null)
                node = node.Parent;
            return (VolumeInfo)node.Tag;
        }

        // A folder's entries are read when it is first opened.
        private void Fill(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Text != "")
                return;
            node.Nodes.Clear();
            DiscFileSystem fs = FileSystem(VolumeOf(node));
            string folder = node.Tag is string ? (string)node.Tag : "";
            // Paths are kept with backslashes, as the copy code splits them.
            foreach (string dir in fs.GetDirectories(folder).Select(d => d.Replace('/', '\\')))
            {
                TreeNode child = node.Nodes.Add(dir, dir.TrimEnd('\\').Split('\\').Last());
                child.Tag = dir;
                child.Nodes.Add("");
            }
            foreach (string file in fs.GetFiles(folder).Select(f => f.Replace('/', '\\')))
                node.Nodes.Add(file, file.Split('\\').Last() + "  " + Utilities.GetBytesReadable(fs.GetFileLength(file))).Tag = file;
        }

        /// <summary>Finds a file or folder by its path in a volume, opening the folders on the way; null when absent.</summary>
        public TreeNode Find(string path)
        {
            foreach (TreeNode volumeNode in tree.Nodes)
            {
                TreeNode node = volumeNode;
                string walked = "";
                foreach (string part in path.Split('\\'))
                {
                    Fill(node);
                    node.Expand();
                    walked = walked == "" ? part : walked + "\\" + part;
                    node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => string.Equals(((string)n.Tag ?? "").TrimEnd('\\'), walked, StringComparison.OrdinalIgnoreCase));
                    if (node == null)
                        break;
                }
                if (node != null)
                    return node;
            }
            return null;
        }

        /// <summary>Copies the checked files and folders of each volume into outputFolder.</summary>
        public void Extract(string outputFolder)
        {
            foreach (TreeNode volumeNode in tree.Nodes)
            {
                var items = new List<KeyValuePair<string, string>>();
                Checked(volumeNode.Nodes, items);
                if (items.Count == 0)
                    continue;
                var progress = new CopyProgressWindow();
                progress.MultipleCopyJob((VolumeInfo)volumeNode.Tag, items, outputFolder);
                progress.ShowDialog(this);
            }
        }

        private static void Checked(TreeNodeCollection nodes, List<KeyValuePair<string, string>> items)
        {
            foreach (TreeNode node in nodes)
            {
                bool folder = node.Nodes.Count > 0;
                if (node.Checked && node.Tag is string)
                    items.Add(new KeyValuePair<string, string>((string)node.Tag, folder ? "Folder" : "File"));
                else
                    Checked(node.Nodes, items);
            }
        }

        private void Close(bool disk)
        {
            foreach (DiscFileSystem fs in fileSystems.Values)
                fs.Dispose();
            fileSystems.Clear();
            if (this.disk != null)
                this.disk.FreeResources();
            this.disk = null;
        }
    }
}
