/*
 * A ListView column header that can be tied to a shell details column either by position (shell
 * index) or by SHCOLUMNID. The two keys are filled in lazily: each getter derives the missing one
 * from the owning list view's ShellBrowser, and the setters load text, alignment and width through
 * LoadFromShellBrowser, using widths cached per folder in the owner. The owner is found by
 * reflection and cached, so lookups take effect only once the header sits in a
 * CysarenBaseShellListView. Visible hides a column by setting its width to 0 and keeps the prior
 * width for restoring.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Cysaren.Shell
{
	public class CysarenShellColumnHeader : System.Windows.Forms.ColumnHeader
	{
		#region Initialisation & Destruction
		public CysarenShellColumnHeader() : base()
		{
			m_ShellIndex = -1;
			m_ShellColumnId = SHCOLUMNID.ShellColumnInvalid;
			m_Initializing = true;
			m_FormerWidth = DefaultColumnWidth;
			m_Visible = true;
		}
		
		public CysarenShellColumnHeader(string text) : this()
		{
			this.Text = text;
		}
		
		/// <summary>
		/// Only display properties are copied, so the shell identity stays unset until the
		/// collection numbers or loads it.
		/// </summary>
		public CysarenShellColumnHeader(ColumnHeader pCloneFrom) : this()
		{
			this.Text = pCloneFrom.Text;
			this.Tag = pCloneFrom.Tag;
			this.Width = pCloneFrom.Width;
			this.TextAlign = pCloneFrom.TextAlign;
			this.ImageKey = pCloneFrom.ImageKey;
			this.ImageIndex = pCloneFrom.ImageIndex;
		}
		#endregion
		
		#region Methods
		internal void LoadFromShellBrowser(ShellBrowser pShellBrowser, int pShellIndex, int pSavedWidth)
		{
			int colwidth;

			if ((pShellBrowser == null))
				return;
			
			// When the browser fails its check nothing changes, not even the shell index.
			if ((false == pShellBrowser.CheckIfValid(false, true)))
				return;
			
			m_ShellIndex = pShellIndex;
			
			while (true)
			{	
				m_ShellColumnId = pShellBrowser.GetShColumnIdFromColumnNumber(m_ShellIndex);
				
				colwidth = 0;
				this.TextAlign = pShellBrowser.GetColumnInfo(m_ShellIndex, out colwidth);
				this.Text = pShellBrowser.GetColumnText(m_ShellIndex, true);
				// Width is taken in this order: saved, then shell-reported, then default. A saved
				// width of 0 with a shell width of 120 gives 120, and both 0 gives 100.
				Width = (pSavedWidth > 0 ? pSavedWidth : (colwidth > 0 ? colwidth : DefaultColumnWidth));
				
				break;
			}
			
			this.Tag = pShellIndex;
		}

		public bool IsCustomColumn()
		{
			// Only exactly -1 counts as custom here.
			return this.ShellIndex == -1;
		}
		
		#endregion

		#region Properties
		
		/// <summary>Initializing flag to avoid stupid behavior during constructor stage.</summary>
		internal bool Initializing
		{
			set {m_Initializing = value;}
			get {return m_Initializing;}
		}
		bool m_Initializing = true;
		
		/// <summary>Access to this private member is only possible during runtime</summary>
		private CysarenBaseShellListView OwnerListView
		{
			get 
			{
				object obj = null;
				PropertyInfo propinf;
				
				if (null != m_ListView)
					return m_ListView;
				
				// The owning list view is read through the non-public OwnerListview property by
				// reflection. It stays null until the header belongs to a CysarenBaseShellListView,
				// and once found it is cached.
				propinf = typeof(ColumnHeader).GetProperty("OwnerListview", BindingFlags.Instance | BindingFlags.NonPublic)
					?? typeof(ColumnHeader).GetProperty("ListView");
				
				while (true)
				{
					if( null == propinf)
						break;
					
					obj = propinf.GetValue(this, null);
					if( null == obj || false == (obj is CysarenBaseShellListView))
						break;
					
					m_ListView = (CysarenBaseShellListView)obj;				
					break;
				}
	
				return m_ListView;
			}
		}
		CysarenBaseShellListView m_ListView;
		
		public int ShellIndex
		{
			get
			{
				// This runs at most once and resolves the index from a real shell id through the
				// owner's browser. A found index is cached, but a result of -1 leaves the lookup
				// to repeat on the next read.
				while (m_ShellIndex == -1)
				{
					if (m_ShellColumnId.IsInvalid())
						break;
						
					if (m_ShellColumnId.IsCustomId())
						break;
						
					if (OwnerListView == null)
						break;

					if (OwnerListView.ShellBrowser == null)
						break;

					m_ShellIndex = OwnerListView.ShellBrowser.GetIndexOfShColumnID(m_ShellColumnId);
					break;
				}
				
				return m_ShellIndex;
			}

			set
			{
				if (value == m_ShellIndex)
					return;

				// Setting -1 detaches the header from the shell and invalidates its id as well.
				if (value == -1)
				{
					m_ShellIndex = value;
					m_ShellColumnId = SHCOLUMNID.ShellColumnInvalid;
					return;
				}

				// With a browser reachable, the loaded index, id, text, alignment and cached width
				// for the current folder are all set. Without one, only the index is stored and
				// the id is cleared, to be derived later by the getter.
				if (OwnerListView != null && OwnerListView.ShellBrowser != null)
				{
					LoadFromShellBrowser(OwnerListView.ShellBrowser, value, OwnerListView.m_ColumnPropertiesCache[OwnerListView.ShellBrowser.FolderIdList].m_Widths[value]);
					return;
				}
							
				m_ShellIndex = value;
				m_ShellColumnId = SHCOLUMNID.ShellColumnInvalid;
			}
		}
		
		int m_ShellIndex = -1;
		
		public SHCOLUMNID ShellColumnId
		{
			get
			{
				do
				{
					if (m_ShellColumnId.IsInvalid() && null != OwnerListView && null != OwnerListView.ShellBrowser)
						m_ShellColumnId = OwnerListView.ShellBrowser.GetShColumnIdFromColumnNumber(m_ShellIndex);
					
					// Index 0 falls back to the Name column when the id is still invalid, so it
					// resolves even without a browser.
					if (m_ShellIndex != 0)
						break;

					if (m_ShellColumnId.IsInvalid())
						m_ShellColumnId = SHCOLUMNID.ShellColumnName;
					
					break;
				}while(false);
				
				return m_ShellColumnId;
			}
			
			set
			{
				if (m_ShellColumnId == value)
					return;
				
				if (value.IsInvalid())
				{
					m_ShellColumnId = value;
					m_ShellIndex = -1;
					return;
				}
						
				do
				{
					// Custom ids, or an owner without a browser, store only the id and reset the
					// index to -1, so the ShellIndex getter resolves it later.
					if (value.IsCustomId() || null == OwnerListView || null == OwnerListView.ShellBrowser)
					{
						m_ShellColumnId = value;
						break;
					}
					
					int siShellIndex;
					siShellIndex = OwnerListView.ShellBrowser.GetIndexOfShColumnID(value);

					// An index outside 0..0x121 stores the id but leaves the current index
					// unchanged.
					if (siShellIndex < 0 || siShellIndex > 0x121)
					{
						m_ShellColumnId = value;
						return;
					}
						
					LoadFromShellBrowser(OwnerListView.ShellBrowser, siShellIndex, OwnerListView.m_ColumnPropertiesCache[OwnerListView.ShellBrowser.FolderIdList].m_Widths[siShellIndex]);
					return;
				}while(false);
				
				m_ShellIndex = -1;
			}
		}
		
		SHCOLUMNID m_ShellColumnId = SHCOLUMNID.ShellColumnInvalid;

		public bool Visible
		{
			get {return m_Visible;}
			set
			{
				if (value == m_Visible)
					return;
					
				m_Visible = value;
				
				if (m_Visible)
				{
					// Hiding a 150-wide column stores 150 and sets the width to 0, and showing it
					// again restores 150. A stored width of 0 or less restores the default
					// instead.
					this.Width = (m_FormerWidth  > 0 ? m_FormerWidth: DefaultColumnWidth);
					return;
				}
				
				m_FormerWidth = this.Width;
				this.Width = 0;
			}
		}
		bool m_Visible = true;

		public static readonly int DefaultColumnWidth = 100;
		int m_FormerWidth = DefaultColumnWidth;
		
		public bool FixedPosition
		{
			set {m_FixedPosition = value;}
			get {return m_FixedPosition;}
		}
		bool m_FixedPosition = false;

		#endregion
	}
}
