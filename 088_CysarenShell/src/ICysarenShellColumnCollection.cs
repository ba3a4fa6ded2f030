/*
 * Defines a collection of shell column headers that can be shown, added, inserted and removed by
 * header object or by shell column id. Headers can also be fetched by list position, by id, or by
 * shell index.
 */
using System;

namespace Cysaren.Shell
{
    public interface ICysarenShellColumnCollection : System.Collections.ICollection
    {
        CysarenShellColumnHeader Show(SHCOLUMNID pShellColumnId);

        CysarenShellColumnHeader Add(SHCOLUMNID pShellColumnId);

        CysarenShellColumnHeader Insert(int pIndex, SHCOLUMNID pShellColumnId);

        /// <summary>
        /// Kept only for the older ColumnHeader type, and the compiler warns at each use.
        /// </summary>
        [Obsolete("Use Add(CysarenShellColumnHeader instead")]
        int Add(System.Windows.Forms.ColumnHeader pHeader);

        int Add(CysarenShellColumnHeader pHeader);

        void Remove(CysarenShellColumnHeader pHeader);

        void Remove(SHCOLUMNID pShellColumnId);

        void Clear();

        CysarenShellColumnHeader this[int index]
        {
            get;
        }

        CysarenShellColumnHeader this[SHCOLUMNID pShellColumnId]
        {
            get;
        }

        CysarenShellColumnHeader GetColumnByShellIndex(int pShellIndex);
    }
}
