using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cysaren.Shell;

namespace ShellBrowserExample
{
    /// <summary>
    /// Example host of the shell controls: a folder tree, a file list and the list of checked
    /// paths, joined by one ShellControlConnector.
    /// Usage: ShellBrowserExample.exe [folder] [--jobs screenshot.png]
    /// </summary>
    public class MainForm : Form
    {
        public readonly ShellControlConnector Connector = new ShellControlConnector();
        public readonly ShellTreeView Tree = new ShellTreeView();
        public readonly ShellListView List = new ShellListView();
        public readonly ListBox Selection = new ListBox();

        public MainForm(string pFolder)
        {
            Text = "Shell browser - " + pFolder;
            Size = new Size(900, 560);

            Tree.Dock = DockStyle.Fill;
            Tree.CheckBoxes = true;
            Tree.ShellControlConnector = Connector;
            Tree.RootedAtFileSystemFolder = pFolder;

            List.Dock = DockStyle.Fill;
            List.CheckBoxes = true;
            List.ShellControlConnector = Connector;
            List.Path = pFolder;

            Selection.Dock = DockStyle.Bottom;
            Selection.Height = 110;
            Connector.SelectionList.SelectionChanged += delegate { ShowSelection(); };

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Tree);
            split.Panel2.Controls.Add(List);
            Controls.Add(split);
            Controls.Add(Selection);
            split.SplitterDistance = 250;
        }

        private void ShowSelection()
        {
            Selection.Items.Clear();
            foreach (string path in Connector.SelectionList)
                Selection.Items.Add(path);
        }
    }

    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            string folder = args.Length > 0 && !args[0].StartsWith("--") ? Path.GetFullPath(args[0]) : Environment.CurrentDirectory;
            int jobs = Array.IndexOf(args, "--jobs");
            Application.EnableVisualStyles();
            MainForm form = new MainForm(folder);
            if (jobs < 0)
            {
                Application.Run(form);
                return 0;
            }
            string screenshot = jobs + 1 < args.Length ? args[jobs + 1] : "shell-browser.png";
            int result = 1;
            form.Shown += delegate
            {
                Timer timer = new Timer { Interval = 500 };
                int step = 0;
                timer.Tick += delegate
                {
                    timer.Stop();
                    try
                    {
                        if (Jobs.Run(form, folder, step++, screenshot))
                        {
                            result = 0;
                            form.Close();
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("FAILED: " + e);
                        form.Close();
                        return;
                    }
                    timer.Start();
                };
                timer.Start();
            };
            Application.Run(form);
            return result;
        }
    }

    /// <summary>
    /// Runs the jobs of the controls one after the other and prints what they show.
    /// </summary>
    internal static class Jobs
    {
        private static string ListText(ShellListView pList)
        {
            return string.Join(", ", pList.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        private static string Boxes(ShellListView pList)
        {
            return string.Join(", ", pList.Items.Cast<ListViewItem>().Select(i => i.Text + (i.Checked ? " [x]" : " [ ]")));
        }

        public static bool Run(MainForm pForm, string pFolder, int pStep, string pScreenshot)
        {
            ShellTreeView tree = pForm.Tree;
            ShellListView list = pForm.List;
            switch (pStep)
            {
                case 0:
                    Console.WriteLine("tree: " + string.Join(", ", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + " [" + string.Join(", ", n.Nodes.Cast<TreeNode>().Select(c => c.Text)) + "]")));
                    Console.WriteLine("list of " + list.Path + ": " + ListText(list));
                    return false;
                case 1:
                    TreeNode sub = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "docs");
                    tree.SelectedNode = (ShellTreeNode)sub;
                    return false;
                case 2:
                    Console.WriteLine("browse: tree selected " + tree.SelectedPath + ", list shows " + list.Path + ": " + ListText(list));
                    Console.WriteLine("columns: " + string.Join(" | ", list.Columns.Cast<ColumnHeader>().Select(c => c.Text)));
                    foreach (ListViewItem item in list.Items)
                        Console.WriteLine("  " + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                    return false;
                case 3:
                    MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    click.Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                    Console.WriteLine("sort by size (" + list.Sorting + "): " + ListText(list));
                    click.Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                    Console.WriteLine("sort by size (" + list.Sorting + "): " + ListText(list));
                    click.Invoke(list, new object[] { new ColumnClickEventArgs(0) });
                    Console.WriteLine("sort by name (" + list.Sorting + "): " + ListText(list));
                    return false;
                case 4:
                    ((ShellTreeNode)tree.SelectedNode).CheckState = Cysaren.Shell.CheckState.Checked;
                    Console.WriteLine("check docs in the tree: selection = " + string.Join(", ", pForm.Connector.SelectionList));
                    return false;
                case 5:
                    Console.WriteLine("  list boxes: " + Boxes(list));
                    ShellListItem renamed = list.Items.Cast<ShellListItem>().First(i => i.Text == "notes.txt");
                    Console.WriteLine("rename notes.txt -> memo.txt: " + renamed.Rename("memo.txt") + ", on disk: " + File.Exists(Path.Combine(list.Path, "memo.txt")) + ", item text: " + renamed.Text + ", selection = " + string.Join(", ", pForm.Connector.SelectionList));
                    return false;
                case 6:
                    Console.WriteLine("  list boxes: " + Boxes(list));
                    File.WriteAllText(Path.Combine(list.Path, "created.txt"), "new file");
                    return false;
                case 7:
                    Console.WriteLine("change notification: list shows " + ListText(list));
                    Console.WriteLine("  list boxes: " + Boxes(list));
                    pForm.Connector.SelectionList.AddPathToSelection(Path.Combine(pFolder, "pics"));
                    Console.WriteLine("check pics: selection = " + string.Join(", ", pForm.Connector.SelectionList));
                    ShellListItem uncheck = list.Items.Cast<ShellListItem>().First(i => i.Text == "memo.txt");
                    uncheck.CheckState = Cysaren.Shell.CheckState.UnChecked;
                    Console.WriteLine("uncheck memo.txt in the list: selection = " + string.Join(", ", pForm.Connector.SelectionList));
                    return false;
                case 8:
                    Console.WriteLine("  list boxes: " + Boxes(list));
                    Console.WriteLine("  tree node docs: " + ((ShellTreeNode)tree.SelectedNode).CheckState + ", pics: " + ((ShellTreeNode)tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "pics")).CheckState);
                    return false;
                case 9:
                    return false;
                case 10:
                    using (Bitmap bitmap = new Bitmap(pForm.Width, pForm.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                            g.CopyFromScreen(pForm.Location, Point.Empty, pForm.Size);
                        bitmap.Save(pScreenshot, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    Console.WriteLine("screenshot: " + pScreenshot);
                    return true;
            }
            return true;
        }
    }
}
