/*
 * Keeps one ColumnState per kind of folder, keyed by a ShellFolder value or a string tag. The
 * ItemIdList indexer sorts an item list into a kind through Key. The private indexer then makes
 * that key current, creating a ColumnState seeded with the present ColumnId the first time the key
 * is seen. Visible reads and writes the state of whichever key was made current last, so a lookup
 * changes shared state that later calls rely on.
 */
using System;
using System.Collections.Generic;

namespace Cysaren.Shell
{
    /// <summary>
    /// Stores column information per kind of shell folder.
    /// </summary>
    class FolderColumns
    {
        /// <summary>
        /// This is copied into a ColumnState only when a key is first added, so changing it later
        /// leaves existing entries as they were.
        /// </summary>
        internal SHCOLUMNID ColumnId
        {
            get
            {
                return _scic;
            }
            set
            {
                _scic = value;
            }
        }

        public object CurrentKey
        {
            get
            {
                return _key;
            }
            set 
            {
                this._key = value;
                // A repeated key reuses its entry, so stored visibility and widths survive
                // switching between kinds of folder.
                if (_jsciDefaults.ContainsKey(_key)==false)
                {
                    _jsciDefaults.Add(_key, new ColumnState(ColumnId));
                }
            }
        }

        /// <summary>
        /// Reduces an item list to a dictionary key. Null or invalid lists map to Desktop.
        /// File-system items for which __n3750e03a0135a49769112a84 matches Libraries are narrowed
        /// to one of four library kinds, or stay FileSystem if none of the four matches.
        /// </summary>
        private object Key(ItemIdList pItemIdList)
        {

            if ((object)pItemIdList == null || pItemIdList.IsInvalid)
                return ShellFolder.Desktop;

            ShellFolder sfOneLevel = pItemIdList.SpecialFolder;

            if (sfOneLevel == ShellFolder.Unknown)
            {
                return sfOneLevel;
            }
            if (sfOneLevel == ShellFolder.FileSystem)
            {
                if (pItemIdList.__n3750e03a0135a49769112a84(ShellFolder.Libraries))
                {
                    if (pItemIdList.__n3750e03a0135a49769112a84(ShellFolder.DocumentsLibrary))
                        return ShellFolder.DocumentsLibrary;
                    if (pItemIdList.__n3750e03a0135a49769112a84(ShellFolder.MusicLibrary))
                        return ShellFolder.MusicLibrary;
                    if (pItemIdList.__n3750e03a0135a49769112a84(ShellFolder.PicturesLibrary))
                        return ShellFolder.PicturesLibrary;
                    if (pItemIdList.__n3750e03a0135a49769112a84(ShellFolder.VideosLibrary))
                        return ShellFolder.VideosLibrary;
                    return sfOneLevel;
                }
                // A two-item list whose path begins with two backslashes gets the "UNCServer" key.
                if (pItemIdList.Path.StartsWith("\\\\", StringComparison.OrdinalIgnoreCase) &&
                    pItemIdList.Count == 2)
                {
                    return "UNCServer";
                }
                // This test runs after the UNC test, so a ZIP path that also meets the UNC rule
                // becomes "UNCServer".
                if (ShellBrowserBase.HasFileExtension(pItemIdList.Path, ".ZIP"))
                {
                    return "ZIP-FILE";
                }
            }
            return sfOneLevel;
        }
        internal ColumnState this[ItemIdList pItemIdList]
        {
            get
            {
                return this[Key(pItemIdList)];
            }
        }

        /// <summary>
        /// Reading this indexer also sets CurrentKey.
        /// </summary>
        private ColumnState this[object pKey]
        {
            get
            {
                this.CurrentKey = pKey;              
                return _jsciDefaults[pKey];
            }
        }

        SHCOLUMNID _scic = SHCOLUMNID.ShellColumnInvalid;
        object _key=ShellFolder.Desktop;        
        Dictionary<object, ColumnState> _jsciDefaults = new Dictionary<object, ColumnState>();

        /// <summary>
        /// CurrentKey must be set before this is used, because the initial Desktop key has no entry
        /// until the setter or an indexer adds one.
        /// </summary>
        internal bool Visible
        {
            get
            {
                return _jsciDefaults[_key].Visible;
            }
            set
            {
                _jsciDefaults[_key].Visible = value;
            }
        }        
    }

    class ColumnState
    {
        SHCOLUMNID _scic;
        bool _visible = false;
        int _width = 289;
        int[] _widths;
        SHCOLUMNID[] _cols;

        public ColumnState(SHCOLUMNID jcc)
        {
            this._scic = jcc;
            // Holds 290 widths, each starting at the hidden-column width and kept apart from
            // Width.
            this._widths = new int[290];
            for (int i = 0; i < _widths.Length; i++)
                _widths[i] = CysarenBaseShellListView.CysarenHiddenColumnWidth;
            Visible = false;
        }

        public SHCOLUMNID ColumnId
        {
            get
            {
                return _scic;
            }
            set
            {
                _scic = value;
            }
        }
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        /// <summary>
        /// Returns the same array as m_Widths, not a copy, so a caller writing into it changes this
        /// state.
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                return _widths;
            }
        }

        internal int[] m_Widths
        {
            get
            {
                return _widths;
            }
        }

        /// <summary>
        /// The columns last shown for this kind of folder; empty until some are saved.
        /// </summary>
        public SHCOLUMNID[] ColumnIds
        {
            get
            {
                return _cols ?? new SHCOLUMNID[0];
            }
        }
        /// <summary>
        /// Shares its backing array with ColumnIds, but returns null rather than an empty array
        /// when nothing is set.
        /// </summary>
        public SHCOLUMNID[] SortColumns
        {
            get
            {
                return _cols;
            }
            set
            {
                _cols = value;
            }
        }
    }
}
