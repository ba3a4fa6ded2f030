/*
 * Flattens a path collection into file paths: each stored entry loses its trailing asterisks, is
 * yielded itself when IO.FileOperations.Exists accepts it, and is expanded into every file beneath
 * it when IO.FileChecks.Exists accepts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace Cysaren.Shell
{
    /// <summary>
    /// Enumerates the files of a path collection, including all files inside the folders it contains.
    /// </summary>
    internal class RecursivePathEnumerable : IEnumerable<string>
    {
        private PathCollection m_Paths;

        public RecursivePathEnumerable(PathCollection p_Paths)
        {
            m_Paths = new PathCollection();
            // The copy takes the source's duplicate setting before entries are added.
            m_Paths.AllowDuplicates = p_Paths.AllowDuplicates;
            m_Paths.Add((IEnumerable) p_Paths);
        }

        public IEnumerator<string> GetEnumerator()
        {
            // The NameObjectCollectionBase enumerator yields the stored keys.
            foreach (string thisItem in (NameObjectCollectionBase) m_Paths)
            {
                // Removes all trailing asterisks, so "C:\Data\*" becomes "C:\Data\".
                string originalFilter = thisItem.TrimEnd('*');

                if (IO.FileOperations.Exists(originalFilter))
                    yield return originalFilter;

                if (IO.FileChecks.Exists(originalFilter))
                {
                    string[] files;

                    try
                    {
                        files = PathCollection.GetFilesInPath(PathCollection.IncludeTrailingPathDelimiter(originalFilter), "*", SearchOption.AllDirectories);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Denied access skips this entry's files; enumeration continues with the
                        // next entry.
                        files = new string[0];
                    }

                    foreach (string file in files)
                        yield return file;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
