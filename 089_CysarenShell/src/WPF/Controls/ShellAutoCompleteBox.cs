/*
 * Declares a contract that returns suggestions for a filter string, plus an autocomplete options
 * enum whose distinct bit values 1, 2 and 4 can be OR-combined.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Cysaren.Shell.WPF.Controls
{
    public interface ISuggestionProvider
    {
        /// <summary>
        /// Gets the suggestions.
        /// </summary>
        /// <param name="filter">The filter.</param>
        IEnumerable GetSuggestions(string filter);
    }

    [Flags]
    public enum ShellAutoCompleteOptions : int
    {
        NoFolders = 1,
        NoFiles = 2,
        FileSystemOnly = 4
    }
}
