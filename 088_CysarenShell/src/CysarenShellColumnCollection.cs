/*
 * Keeps a ListView's columns as CysarenShellColumnHeader objects and tracks which of them are tied
 * to shell details columns. Every add path goes through the ColumnHeader override, which wraps
 * plain headers and numbers any header whose ShellColumnId reads invalid from a running counter
 * before handing it to the base collection. AddHeader puts the header into the collection before
 * it sets ShellIndex or ShellColumnId, so the header can reach its owner list view. RemoveAt saves
 * the column's width into the owner's per-folder cache, strips the matching subitem from every
 * item, and then has the owner refresh column visibility and menu check states.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Cysaren.Shell
{
	public partial class CysarenShellColumnCollection : ListView.ColumnHeaderCollection, ICysarenShellColumnCollection
	{
		#region Initialisation & Destruction
		
		/// <summary>
		/// The owner is kept so RemoveAt can reach its items, width cache and shell browser, and
		/// the id counter starts at 0 here.
		/// </summary>
		public CysarenShellColumnCollection(CysarenBaseShellListView owner) : base(owner)
		{
			m_NextId = 0;
			m_OwnerListView = owner;
		}
		
		#endregion
		
		#region Methods
		
		[Obsolete("Use Add(CysarenShellColumnHeader) instead")]
		public override int Add(ColumnHeader pValue)
		{
			CysarenShellColumnHeader lideaHeader = pValue as CysarenShellColumnHeader;
			
			// A plain ColumnHeader is wrapped in a CysarenShellColumnHeader first and the call
			// re-enters with the wrapper, so the collection only ever holds CysarenShellColumnHeader
			// items.
			if (lideaHeader == null)
			{
				lideaHeader = new CysarenShellColumnHeader(pValue);
				return this.Add(lideaHeader);
			}
			
			// Only headers whose id reads invalid take a number from the counter, so the first
			// gets 0 and the next 1, while headers that already hold an id keep it.
			if (lideaHeader.ShellColumnId.IsInvalid())
				lideaHeader.ShellColumnId = SHCOLUMNID.FromInt(m_NextId ++);
			
			return base.Add(pValue);
		}
		
		public int Add(CysarenShellColumnHeader pValue)
		{
			// The cast routes typed adds through the override above, so they take the same
			// wrapping and numbering path.
			return this.Add((ColumnHeader)pValue);
		}
		
		public CysarenShellColumnHeader this[int pIndex]
		{
			get {return (CysarenShellColumnHeader)base[pIndex];}
		}
		public CysarenShellColumnHeader this[string pKey]
		{
			get {return (CysarenShellColumnHeader)base[pKey];}
		}
		
		public CysarenShellColumnHeader this[SHCOLUMNID pShellColumnId]
		{
			// This is a linear search by id and gives null when no column matches.
			get {return this.GetColumnBySHColumnID(pShellColumnId);}
		}
		
		public override void Clear()
		{
			base.Clear();
			// Both counters are reset so numbering restarts from 0 after a clear.
			m_NextId = 0;
			m_HighestShellIndex = 0;
		}
		
		public override void RemoveAt(int pIndex)
		{
			CysarenShellColumnHeader lideaHeader;
			System.Collections.IEnumerator lideaEn;
			
			m_OwnerListView.EnsureHandleCreated();
			// An out-of-range index returns without removing anything and without running the
			// owner callbacks.
			if (pIndex < 0 || pIndex > this.Count -1)
				return;

			lideaHeader = this[pIndex];
			try
			{
				// Only shell-backed columns (ShellIndex 0 or more) store their width, in the slot
				// of their shell index in the cache entry for the current folder, so a later
				// ShellIndex or ShellColumnId set can reload it.
				if (lideaHeader.ShellIndex >= 0)
				{
					m_OwnerListView.m_ColumnPropertiesCache[m_OwnerListView.ShellBrowser.FolderIdList].m_Widths[lideaHeader.ShellIndex] = lideaHeader.Width;
					m_HighestShellIndex --;
				}

				base.RemoveAt(pIndex);
	
				// Each item drops the subitem at the same index, which keeps item cells lined up
				// with the remaining columns.
				lideaEn = m_OwnerListView.Items.GetEnumerator();
				while (lideaEn.MoveNext())
				((ShellListBaseItem)lideaEn.Current).RemoveSubItem(pIndex);
			}
			finally
			{
				// This runs even if the cache write or the subitem removal throws, so the owner
				// always refreshes for the removed header's id.
				m_OwnerListView.FinalizeColumnVisibilityChange();
				m_OwnerListView.UpdateHeaderMenuCheckStates(lideaHeader.ShellColumnId);
			}
		}
		
		#endregion
		
		#region Boring Stuff
		
		/// <summary>Shows the requested field from the folder's details view.</summary>
		/// <param name="pShellColumnId">The field to show.</param>
		/// <returns>The added column.</returns>
		/// <remarks>Use the returned object to set column attributes.</remarks>
		public CysarenShellColumnHeader Show(SHCOLUMNID pShellColumnId)
		{
			return Show(pShellColumnId, -1);
		}
		/// <summary>Adds the requested field from the folder's details view.</summary>
		/// <param name="pShellColumnId">The field to add.</param>
		/// <returns>The added column.</returns>
		/// <remarks>Use the returned object to set column attributes.</remarks>
		public CysarenShellColumnHeader Add(SHCOLUMNID pShellColumnId)
		{
			// Passing Count shows the column at the end, whereas Show(id) passes -1.
			return Show(pShellColumnId, this.Count);
		}
		
		public CysarenShellColumnHeader AddHeader(int pShellIndex)
		{
			return AddHeader(-1, pShellIndex);
		}

		public CysarenShellColumnHeader AddHeader(int pPosition, int pShellIndex)
		{
			CysarenShellColumnHeader lideaCol = new CysarenShellColumnHeader();
			
			//--Add or Insert
			if (pPosition < 0 || pPosition > this.Count-1)
				Add(lideaCol);
			else
				this.Insert(pPosition, lideaCol);
			//--ShellIndex
			lideaCol.ShellIndex = pShellIndex;

			// The counter grows on every AddHeader call, whether or not the header ended up
			// shell-backed, and CustomColumnCount reports it.
			m_HighestShellIndex ++;
			lideaCol.Initializing = false;
			
			return lideaCol;
		}

		public CysarenShellColumnHeader AddHeader(SHCOLUMNID pShellColumnId)
		{
			return AddHeader(-1, pShellColumnId);
		}

		public CysarenShellColumnHeader AddHeader(int pPosition, SHCOLUMNID pShellColumnId)
		{
			// An invalid id returns null and adds nothing.
			if (pShellColumnId == SHCOLUMNID.ShellColumnInvalid)
				return null;
			
			CysarenShellColumnHeader lideaCol = new CysarenShellColumnHeader();
			
			//--Add or Insert
			if (pPosition < 0 || pPosition > this.Count-1)
				Add(lideaCol);
			else
				this.Insert(pPosition, lideaCol);
			//--ShellColumnId
			lideaCol.ShellColumnId = pShellColumnId;

			m_HighestShellIndex ++;
			lideaCol.Initializing = false;
			
			return lideaCol;
		}
		
		public CysarenShellColumnHeader GetColumnByShellIndex(int pShellIndex)
		{
			int i = 0;
			
			if (pShellIndex < 0)
				return null;
				
			for (i = 0; i <= this.Count - 1; i ++)
			{
				if (this[i].ShellIndex == pShellIndex)
					break;
			}
			
			// When no column matches, the loop leaves i equal to Count, which gives null here.
			if (i > this.Count - 1)
				return null;
				
			return this[i];
		}
		
		public CysarenShellColumnHeader GetColumnBySHColumnID(SHCOLUMNID pShellColumnId)
		{
			int i;

			for (i = 0; i <= this.Count - 1; i ++)
			{
				if (this[i].ShellColumnId == pShellColumnId)
					return this[i];
			}
			
			return null;
		}
		
		public bool HasCustomColumns()
		{
			int i;

			for (i = 0; i <= this.Count - 1; i ++)
			{
				if (IsCustomColumn(i))
					return true;
			}
			
			return false;
		}
		public bool IsCustomColumn(int pIndex)
		{
			if (pIndex < 0 || pIndex > this.Count - 1)
				return false;
			
			// Any negative ShellIndex counts as custom here, while the header's own IsCustomColumn
			// accepts only exactly -1.
			return this[pIndex].ShellIndex < 0;
		}
		
		public CysarenShellColumnHeader Insert(int pIndex, SHCOLUMNID pShellColumnId)
		{
			return Show(pShellColumnId, pIndex);
		}
		
		public void Remove(CysarenShellColumnHeader pHeader)
		{
			CysarenShellColumnHeader lideaHeader = pHeader;
			
			// The loop body runs at most once: a null header is ignored, the Name column is never
			// removed, and any other header goes through RemoveAt with its width saving and
			// subitem cleanup.
			while (true)
			{
				if (lideaHeader == null)
					break;
				
				if (pHeader.ShellColumnId == SHCOLUMNID.ShellColumnName)
					return;
				
				RemoveAt(pHeader.Index);
				break;
			}
		}
		
		public void Remove(SHCOLUMNID pShellColumnId)
		{
			// An unknown id looks up to null, which Remove then ignores.
			Remove(this[pShellColumnId]);
		}
		
		#endregion

		#region Properties
		/// <summary>
		/// The constructor replaces this start value with 0.
		/// </summary>
		int m_NextId = -1;
		private int m_HighestShellIndex = 0;
		private CysarenBaseShellListView m_OwnerListView;

		internal int CustomColumnCount
		{
			get {return m_HighestShellIndex;}
		}

		internal int MaxShellIndex
		{
			get
			{
				// The result has a floor of 0, so an empty collection, or one holding only custom
				// columns, yields 0.
				int liMax = 0;
				
				foreach (CysarenShellColumnHeader lideaHeader in this)
				{
					if (lideaHeader.ShellIndex > liMax)
						liMax = lideaHeader.ShellIndex;
				}
				
				return liMax;
			}
		}
		#endregion
	}
}
