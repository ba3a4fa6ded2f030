using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cysaren.Shell;
using ShellBrowserExample;
using Xunit;

namespace CysarenShell.Tests
{
    /// <summary>
    /// The jobs of the shell controls, run on the example's form over a folder tree made here.
    /// </summary>
    public class ShellBrowserTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "shelltests-" + Guid.NewGuid().ToString("N"));

        public ShellBrowserTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "docs", "sub"));
            Directory.CreateDirectory(Path.Combine(root, "pics"));
            File.WriteAllText(Path.Combine(root, "readme.md"), "hello");
            File.WriteAllText(Path.Combine(root, "docs", "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "docs", "big.bin"), new string('x', 3000));
            File.WriteAllText(Path.Combine(root, "docs", "notes.txt"), "notes");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Runs the body on a UI thread with the example's form shown.
        /// </summary>
        private void WithForm(Action<MainForm> pBody)
        {
            Exception failure = null;
            Thread thread = new Thread(delegate()
            {
                try
                {
                    using (MainForm form = new MainForm(root))
                    {
                        form.Show();
                        Pump(300);
                        pBody(form);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }

        private static void Pump(int pMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(pMilliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static bool PumpUntil(Func<bool> pCondition)
        {
            for (int i = 0; i < 500 && !pCondition(); i++)
                Pump(20);
            return pCondition();
        }

        private static string[] Names(ShellListView pList)
        {
            return pList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static TreeNode Child(TreeNode pNode, string pText)
        {
            return pNode.Nodes.Cast<TreeNode>().First(n => n.Text == pText);
        }

        private static void Invoke(Control pControl, string pMethod, EventArgs pArgs)
        {
            MethodInfo method = pControl.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { pArgs.GetType() }, null);
            method.Invoke(pControl, new object[] { pArgs });
        }

        [Fact]
        public void TreeShowsTheFoldersAndExpandsThem()
        {
            WithForm(form =>
            {
                TreeNode top = form.Tree.Nodes[0];
                Assert.Equal(Path.GetFileName(root), top.Text);
                Assert.Equal(new[] { "docs", "pics" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                TreeNode docs = Child(top, "docs");
                Assert.Null(((ShellTreeNode)docs).GetChildNode("missing"));
                docs.Expand();
                Assert.Equal(new[] { "sub" }, docs.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            });
        }

        [Fact]
        public void ListShowsTheFolderWithColumns()
        {
            WithForm(form =>
            {
                form.List.Path = Path.Combine(root, "docs");
                Assert.Equal(new[] { "Name", "Size", "Type", "Date modified" }, form.List.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
                Assert.Equal(new[] { "sub", "a.txt", "big.bin", "notes.txt" }, Names(form.List));
                ListViewItem big = form.List.Items.Cast<ListViewItem>().First(i => i.Text == "big.bin");
                Assert.Equal("3 KB", big.SubItems[1].Text);
                Assert.Equal("BIN File", big.SubItems[2].Text);
                Assert.Equal("File folder", form.List.Items[0].SubItems[2].Text);
            });
        }

        [Fact]
        public void ColumnClickSortsAndTogglesTheDirection()
        {
            WithForm(form =>
            {
                form.List.Path = Path.Combine(root, "docs");
                Invoke(form.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "sub", "a.txt", "notes.txt", "big.bin" }, Names(form.List));
                Invoke(form.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(SortOrder.Descending, form.List.Sorting);
                Assert.Equal(new[] { "big.bin", "notes.txt", "a.txt", "sub" }, Names(form.List));
            });
        }

        [Fact]
        public void LabelEditRenamesTheFile()
        {
            WithForm(form =>
            {
                form.List.Path = Path.Combine(root, "docs");
                int index = Array.IndexOf(Names(form.List), "notes.txt");
                LabelEditEventArgs args = new LabelEditEventArgs(index, "memo.txt");
                Invoke(form.List, "OnAfterLabelEdit", args);
                Assert.False(args.CancelEdit);
                Assert.True(File.Exists(Path.Combine(root, "docs", "memo.txt")));
                Assert.False(File.Exists(Path.Combine(root, "docs", "notes.txt")));
                Assert.Equal("memo.txt", form.List.Items[index].Text);

                // A name that cannot be used leaves the file as it is.
                LabelEditEventArgs bad = new LabelEditEventArgs(index, "a/b");
                Invoke(form.List, "OnAfterLabelEdit", bad);
                Assert.True(bad.CancelEdit);
                Assert.True(File.Exists(Path.Combine(root, "docs", "memo.txt")));
            });
        }

        [Fact]
        public void SelectingAFolderInTheTreeShowsItInTheList()
        {
            WithForm(form =>
            {
                form.Tree.SelectedNode = (ShellTreeNode)Child(form.Tree.Nodes[0], "docs");
                Assert.True(PumpUntil(() => form.List.Path == Path.Combine(root, "docs")));
                Assert.Contains("notes.txt", Names(form.List));
            });
        }

        [Fact]
        public void CheckingPathsFillsTheSelectionListAndFollowsRenames()
        {
            WithForm(form =>
            {
                PathSelectionList selection = form.Connector.SelectionList;
                form.Tree.SelectedNode = (ShellTreeNode)Child(form.Tree.Nodes[0], "docs");
                PumpUntil(() => form.List.Path == Path.Combine(root, "docs"));
                ShellListItem notes = form.List.Items.Cast<ShellListItem>().First(i => i.Text == "notes.txt");

                // A click on the item's check box.
                notes.Checked = true;
                Assert.Equal(Cysaren.Shell.CheckState.Checked, notes.CheckState);
                Assert.Equal(new[] { Path.Combine(root, "docs", "notes.txt") }, selection.ToArray());
                Assert.Equal(Cysaren.Shell.CheckState.Grayed, selection.IsPathSelected(Path.Combine(root, "docs")));
                Assert.True(PumpUntil(() => ((ShellTreeNode)form.Tree.SelectedNode).CheckState == Cysaren.Shell.CheckState.Grayed));
                Assert.True(PumpUntil(() => form.Selection.Items.Count == 1));

                Assert.True(notes.Rename("memo.txt"));
                Assert.Equal(new[] { Path.Combine(root, "docs", "memo.txt") }, selection.ToArray());

                notes.Checked = false;
                Assert.Empty(selection);
                Assert.Equal(Cysaren.Shell.CheckState.UnChecked, selection.IsPathSelected(Path.Combine(root, "docs")));
            });
        }

        [Fact]
        public void ListCheckBoxesShowTheSelection()
        {
            WithForm(form =>
            {
                PathSelectionList selection = form.Connector.SelectionList;
                Func<bool> shown = () => form.List.Items.Cast<ShellListItem>().All(i => i.CheckState != Cysaren.Shell.CheckState.Grayed &&
                    ((ListViewItem)i).Checked == (selection.IsPathSelected(i.FullPath) == Cysaren.Shell.CheckState.Checked));
                ShellTreeNode docs = (ShellTreeNode)Child(form.Tree.Nodes[0], "docs");
                form.Tree.SelectedNode = docs;
                PumpUntil(() => form.List.Path == Path.Combine(root, "docs"));

                docs.CheckState = Cysaren.Shell.CheckState.Checked;
                Assert.True(PumpUntil(shown));
                Assert.Equal(4, form.List.CheckedItems.Count);

                // Unchecked while the lookups started by checking pics are still on their way.
                ((ShellTreeNode)Child(form.Tree.Nodes[0], "pics")).CheckState = Cysaren.Shell.CheckState.Checked;
                ShellListItem notes = form.List.Items.Cast<ShellListItem>().First(i => i.Text == "notes.txt");
                notes.CheckState = Cysaren.Shell.CheckState.UnChecked;
                Assert.True(PumpUntil(shown));
                Assert.False(((ListViewItem)notes).Checked);

                ShellListItem big = form.List.Items.Cast<ShellListItem>().First(i => i.Text == "big.bin");
                Assert.True(big.Rename("large.bin"));
                Assert.True(PumpUntil(shown));
                Assert.True(((ListViewItem)big).Checked);

                form.List.Path = Path.Combine(root, "docs", "sub");
                Pump(200);
                File.WriteAllText(Path.Combine(root, "docs", "sub", "new.txt"), "new");
                Assert.True(PumpUntil(() => Names(form.List).Contains("new.txt") && shown()));
                Assert.True(form.List.Items.Cast<ListViewItem>().First(i => i.Text == "new.txt").Checked);
            });
        }

        [Fact]
        public void ANewFileAppearsThroughChangeNotification()
        {
            WithForm(form =>
            {
                form.List.Path = Path.Combine(root, "docs");
                Pump(200);
                File.WriteAllText(Path.Combine(root, "docs", "created.txt"), "new");
                Assert.True(PumpUntil(() => Names(form.List).Contains("created.txt")));
                File.Delete(Path.Combine(root, "docs", "a.txt"));
                Assert.True(PumpUntil(() => !Names(form.List).Contains("a.txt")));
            });
        }

        [Fact]
        public void AFolderIsCheckedWithAllItsContentAndSplitWhenAChildIsUnchecked()
        {
            PathSelectionList selection = new PathSelectionList();
            selection.AddPathToSelection(Path.Combine(root, "docs"));
            Assert.Equal(Cysaren.Shell.CheckState.Checked, selection.IsPathSelected(Path.Combine(root, "docs", "a.txt")));
            Assert.Equal(Cysaren.Shell.CheckState.Grayed, selection.IsPathSelected(root));

            selection.RemovePathFromSelection(Path.Combine(root, "docs", "a.txt"));
            Assert.Equal(Cysaren.Shell.CheckState.UnChecked, selection.IsPathSelected(Path.Combine(root, "docs", "a.txt")));
            Assert.Equal(Cysaren.Shell.CheckState.Checked, selection.IsPathSelected(Path.Combine(root, "docs", "notes.txt")));
            Assert.Equal(Cysaren.Shell.CheckState.Grayed, selection.IsPathSelected(Path.Combine(root, "docs")));

            // Checking every child again makes the folder one entry.
            selection.AddPathToSelection(Path.Combine(root, "docs", "a.txt"));
            Assert.Contains(Path.Combine(root, "docs") + "/*", selection);
        }

        [Fact]
        public void AddingAFileEndsTheCountAndADeletedFolderCanBeRemoved()
        {
            PathSelectionList selection = new PathSelectionList();
            int completed = 0;
            selection.CompletedSizeCalculation += delegate { completed++; };
            selection.AddPathToSelection(Path.Combine(root, "readme.md"));
            Assert.Equal(1, completed);

            selection.AddPathToSelection(Path.Combine(root, "pics"));
            Directory.Delete(Path.Combine(root, "pics"));
            selection.RemovePathFromSelection(Path.Combine(root, "pics"));
            Assert.Equal(new[] { Path.Combine(root, "readme.md") }, selection.ToArray());
        }
    }
}
