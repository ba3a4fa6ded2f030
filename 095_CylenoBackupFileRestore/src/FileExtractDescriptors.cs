/*
 * Supplies an image index and a display name for objects shown in a WinForms ListView or TreeView.
 * ListViewDescriptor and TreeViewDescriptor are each bound to one control. Their public Get
 * methods validate arguments, reject items from any other control, wrap the item in a Context and
 * delegate to the subclass's Retrieve method. The file and folder descriptors return image index 0
 * and a null name. ViewDescriptorFactory maps each Type to at most one list descriptor and one
 * tree descriptor, and refuses registrations after disposal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cyleno.Backup.Model.Linux;

namespace Cyleno.Backup.FileRestore
{
	internal class FileListViewDescriptor : ListViewDescriptor
	{
		public FileListViewDescriptor(ListView lv)
			: base(lv)
		{
		}

		protected override int RetrieveImageIndex(Context context, object obj)
		{
			// The cast throws InvalidCastException when obj is not a FileInfo, so this descriptor
			// accepts only that type. FolderListViewDescriptor does the same with FolderInfo.
			FileInfo file = (FileInfo)obj;
			return 0;
		}

		protected override string RetrieveDisplayName(Context context, object obj)
		{
			FileInfo file = (FileInfo)obj;
			return null; // default one
		}
	}

	internal class FolderListViewDescriptor : ListViewDescriptor
	{
		public FolderListViewDescriptor(ListView lv)
			: base(lv)
		{
		}

		protected override int RetrieveImageIndex(Context context, object obj)
		{
			FolderInfo folder = (FolderInfo)obj;
			return 0;
		}

		protected override string RetrieveDisplayName(Context context, object obj)
		{
			FolderInfo folder = (FolderInfo)obj;
			return null; // default one
		}
	}

	internal class FolderTreeViewDescriptor : TreeViewDescriptor
	{
		public FolderTreeViewDescriptor(TreeView tv)
			: base(tv)
		{
		}

		protected override int RetrieveImageIndex(Context context, object obj)
		{
			return 0;
		}

		protected override string RetrieveDisplayName(Context context, object obj)
		{
			return null; // default one
		}
	}

	internal abstract class ListViewDescriptor
	{
		/// <summary>
		/// View is read from CurrentItem.ListView on each access, so it becomes null once the item
		/// is removed from its list.
		/// </summary>
		protected class Context
		{
			private ListViewItem m_item;

			public Context(ListViewItem item)
			{
				m_item = item;
			}

			public ListViewItem CurrentItem { get { return m_item; } }
			public ListView View { get { return CurrentItem.ListView; } }
		}

		private ListView m_listView;

		protected abstract int RetrieveImageIndex(Context context, object obj);
		protected abstract string RetrieveDisplayName(Context context, object obj);

		public ListViewDescriptor(ListView listView)
		{
			m_listView = listView;
		}

		public int GetImageIndex(ListViewItem item, object obj)
		{
			if (item == null) throw new ArgumentNullException("item");
			if (obj == null) throw new ArgumentNullException("obj");
			// This is a reference comparison. An item not yet added to any list has a null
			// ListView and is rejected unless the descriptor was built with a null control.
			if (item.ListView != m_listView) throw new InvalidOperationException("Different listview usage");
			Context context = new Context(item);
			return RetrieveImageIndex(context, obj);
		}

		public string GetDisplayName(ListViewItem item, object obj)
		{
			if (item == null) throw new ArgumentNullException("item");
			if (obj == null) throw new ArgumentNullException("obj");
			if (item.ListView != m_listView) throw new InvalidOperationException("Different listview usage");
			Context context = new Context(item);
			return RetrieveDisplayName(context, obj);
		}
	}

	internal abstract class TreeViewDescriptor
	{
		protected class Context
		{
			private TreeNode m_item;

			public Context(TreeNode item)
			{
				m_item = item;
			}

			public TreeNode CurrentItem { get { return m_item; } }
			public TreeView View { get { return CurrentItem.TreeView; } }
		}

		private TreeView m_treeView;

		protected abstract int RetrieveImageIndex(Context context, object obj);
		protected abstract string RetrieveDisplayName(Context context, object obj);

		public TreeViewDescriptor(TreeView treeView)
		{
			m_treeView = treeView;
		}

		public int GetImageIndex(TreeNode item, object obj)
		{
			if (item == null) throw new ArgumentNullException("item");
			if (obj == null) throw new ArgumentNullException("obj");
			// This applies the same rule as the list descriptor: the node's TreeView must be the
			// control given to the constructor, and a detached node has none.
			if (item.TreeView != m_treeView) throw new InvalidOperationException("Different treeview usage");
			Context context = new Context(item);
			return RetrieveImageIndex(context, obj);
		}

		public string GetDisplayName(TreeNode item, object obj)
		{
			if (item == null) throw new ArgumentNullException("item");
			if (obj == null) throw new ArgumentNullException("obj");
			if (item.TreeView != m_treeView) throw new InvalidOperationException("Different treeview usage");
			Context context = new Context(item);
			return RetrieveDisplayName(context, obj);
		}
	}

	internal class ViewDescriptorFactory : IDisposable
	{
		public ViewDescriptorFactory()
		{
			m_lvDescriptors = new Dictionary<Type, ListViewDescriptor>();
			m_tvDescriptors = new Dictionary<Type, TreeViewDescriptor>();
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When disposing is true the dictionaries are cleared and released. The finalizer path
		/// passes false and only sets the flag. Either way, later Register and Unregister calls
		/// throw ObjectDisposedException.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Dispose managed resources.
					UnregisterAllViewDescriptors();
					m_lvDescriptors = null;
					m_tvDescriptors = null;
				}
			}
			disposed = true;
		}

		~ViewDescriptorFactory()
		{
			// Do not re-create Dispose clean-up code here.
			Dispose(false);
		}

		#endregion

		public ListViewDescriptor GetLvDescriptor(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			// A type with no registered list descriptor makes the dictionary indexer throw
			// KeyNotFoundException. GetTvDescriptor behaves the same way.
			return m_lvDescriptors[type];
		}

		public TreeViewDescriptor GetTvDescriptor(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			return m_tvDescriptors[type];
		}

		public void RegisterViewDescriptor(Type type, ListViewDescriptor lvDescriptor)
		{
			if (disposed) throw new ObjectDisposedException(GetType().Name);
			if (type == null) throw new ArgumentNullException("type");
			if (lvDescriptor == null) throw new ArgumentNullException("viewDescriptor");
			// Only registering a second list descriptor for a type throws. A type may have one
			// list descriptor and one tree descriptor at once, because they live in separate
			// dictionaries.
			if (m_lvDescriptors.ContainsKey(type))
				throw new ArgumentException(String.Format("ListView descriptor for type '{0}' is already registered", type));
			m_lvDescriptors.Add(type, lvDescriptor);
		}

		public void RegisterViewDescriptor(Type type, TreeViewDescriptor tvDescriptor)
		{
			if (disposed) throw new ObjectDisposedException(GetType().Name);
			if (type == null) throw new ArgumentNullException("type");
			if (tvDescriptor == null) throw new ArgumentNullException("viewDescriptor");
			if (m_tvDescriptors.ContainsKey(type))
				throw new ArgumentException(String.Format("TreeView descriptor for type '{0}' is already registered", type));
			m_tvDescriptors.Add(type, tvDescriptor);
		}

		public void UnregisterViewDescriptors(Type type)
		{
			if (disposed) throw new ObjectDisposedException(GetType().Name);
			if (type == null) throw new ArgumentNullException("type");
			// Dictionary.Remove ignores missing keys, so unregistering an unknown type is a no-op
			// and clears both kinds of descriptor in one call.
			m_lvDescriptors.Remove(type);
			m_tvDescriptors.Remove(type);
		}

		private void UnregisterAllViewDescriptors()
		{
			m_lvDescriptors.Clear();
			m_tvDescriptors.Clear();
		}

		private Dictionary<Type, ListViewDescriptor> m_lvDescriptors;
		private Dictionary<Type, TreeViewDescriptor> m_tvDescriptors;
		private bool disposed = false;
	}
}
