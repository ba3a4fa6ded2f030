using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;


namespace Cysaren.Shell
{
  /// <summary>
  /// Each entry is either a file path or a folder path ending in "\*". A folder entry always means
  /// the folder and everything below it.
  /// </summary>
  [Serializable()]
  public class PathSelectionList : BaseSelectionList, IEnumerable<string>
  {
    #region Using Directives

    #endregion

    #region Definitions

    #endregion

    #region Fields
    // check TargetFileName for link path
    private bool m_ResolveLinksToTarget = true;
    // this event is fired after all folders were recursivly completed calculated.
    private EventHandler CompletedSizeCalculationEvent;
    private EventHandler SelectionChangedEvent;

    // 
    // Members used for thread safely CalculateSize and connected Events.
    //
    // thread safely - this var represents the status of all calculation threads.
    //  = 0 no calculation in progress
    //  > 0 calculation threads are in progress
    private int m_ThreadCounter = 0;
    // value of this var is TRUE, while paths are added to the selection and not all relevant
    // files are counted yet. The event CompletedSizeCalculation is only fired, if this var is FALSE.
    private volatile bool m_CountingInProgress = true;
    /// <summary>
    /// This lock guards only the snapshot copy in GetCheckState.
    /// </summary>
    private object l_Object = new object();
    #endregion

    #region Constructors, Destructors
    #endregion

    #region Protected Methods
    // -------------------------------------------------------------------------
    /// <summary>
    /// Format a pathselection for this selectionlist.
    /// <remarks>
    /// An ending '*' is removed. Existing files are taken as they are, existing folders
    /// get an ending '\*', because selected folders are always fully selected.
    /// </remarks>
    /// </summary>
    /// <param name="p_Path"></param>
    /// <returns>false, if p_Path is neither an existing file nor an existing folder</returns>
    /// <exception cref="ArgumentNullException">if p_Path is empty</exception>
    protected static bool FormatSelectionPath(ref string p_Path)
    {
      if (string.IsNullOrEmpty(p_Path))
        throw new ArgumentNullException("p_Path");

      if (p_Path.Length == 0 || p_Path == "." || p_Path == "..")
        return false;

      // remove '*' if there
      p_Path = p_Path.TrimEnd(new char[] { '*' });
      bool bIsFile = IO.FileOperations.Exists(p_Path);
      bool bIsFolder = !bIsFile && IO.FileChecks.Exists(p_Path);

      // folders are always fully selected, done by ending '\*'
      if (bIsFolder)
        p_Path = IO.ShellPathHelper.Combine(p_Path, "*");

      return bIsFile | bIsFolder;
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Check if a path is fully selected (selelcted with all subfolders).
    /// </summary>
    /// <param name="p_Path"></param>
    protected bool IsItemFullSelected(string p_Path)
    {
      if (string.IsNullOrEmpty(p_Path))
        throw new ArgumentNullException("p_Path");

      bool bResult = this.Contains(p_Path);
      if (bResult)
        return true;

      string sParent;
      if (p_Path.EndsWith("*", StringComparison.Ordinal) ||
        PathCollection.IsUNCPath(p_Path))
      {
        // For example, "C:\a\b\*" becomes "C:\a\b", its parent "C:\a", and then "C:\a\*". The
        // recursion below climbs one level per call.
        sParent = p_Path.TrimEnd(new char[] { '*' }).TrimEnd(new char[] { IO.ShellPathHelper.DirectorySeparatorChar });
        if (string.IsNullOrEmpty(sParent))
          return false;
        sParent = PathCollection.GetParentPathFromPath(sParent);
        if (string.IsNullOrEmpty(sParent))
          return false;
        sParent = IO.ShellPathHelper.Combine(sParent, "*");
      }
      else
        sParent = IO.ShellPathHelper.Combine(PathCollection.GetParentPathFromPath(p_Path), "*");

      // no other parent left to check
      if (PathCollection.SamePath(sParent, p_Path))
        return false;

      // parent is selected
      if (IsItemFullSelected(sParent))
        return true;

      return false;
    } // IsItemFullSelected


    // -------------------------------------------------------------------------
    /// <summary>
    /// Get the (Check) selection state of the pathlist.    
    /// <see cref="PathSelectionList"/>
    /// </summary>
    /// <param name="p_Path">full qualified path to filesystem.<seealso cref="BaseSelectionList"/></param>
    /// <returns>Checked : pathlist contains p_Path or parent of p_Path, even with ending '\*'.
    /// UnChecked : pathlist doesn't contain p_Path.
    /// Grayed : pathlist contains a subfolder or file of p_Path
    /// </returns>
    protected CheckState GetCheckState(string p_Path, ref bool bIsSubItemOf)
    {
      if (string.IsNullOrEmpty(p_Path))
        throw new ArgumentNullException("p_Path");
      bIsSubItemOf = false;

      if (this.Contains(p_Path))
        return CheckState.Checked;

      // A path covered by a fully selected ancestor counts as checked, but it is flagged as a sub
      // item so that removal can split the parent.
      if (IsItemFullSelected(p_Path))
      {
        bIsSubItemOf = true;
        return CheckState.Checked;
      }

      string[] s;
      // synchronize the item loop only, because window hovering did aquire a selection lock
      // and the handling thread will be blocked, that's the point!
      lock (l_Object)
      {
        // The entries are copied under the lock and then scanned outside it, so the lock is held
        // only for the copy.
        s = new string[this.Count];
        CopyTo(s, 0);
      }

      foreach (string i in s)
      {
        // this check is the crucial one, because we could not say, that 
        // p_Path is IN the selection node, but is not the same and not a subpath of i
        // else it will selected automatically
        if (PathCollection.IsSubPathOf(p_Path, i))
          return CheckState.Grayed;
      }

      return CheckState.UnChecked;
    } // GetCheckState


    // -------------------------------------------------------------------------
    /// <summary>
    /// Removes all sub folders of a selection, e.g.
    /// to avoid a selection list of ...e:\waw\ and e:\waw\*
    /// <see cref="PathSelectionList"/>
    /// </summary>
    /// <param name="p_Path"></param>
    protected void RemoveSubFolders(string p_Path)
    {
      if (string.IsNullOrEmpty(p_Path))
        return;

      p_Path = p_Path.TrimEnd(new char[] { '*' });

      // The loop walks backwards so that DeleteEntry does not shift entries that are still to be
      // visited.
      for (int i = this.Count - 1; i >= 0; i--)
      {
        string s = this[i];
        if (PathCollection.IsSubPathOf(p_Path, s))
          DeleteEntry(i);
      }
    } // RemoveSubFolders


    // -------------------------------------------------------------------------
    /// <summary>
    /// Calculates the size and count of files in folder and subfolder (List entry).
    /// </summary>
    /// <param name="p_Path"></param>
    /// <param name="p_Subtract"></param>
    protected override void CalculateAndUpdateSize(string p_Path, bool p_Subtract)
    {
      if (string.IsNullOrEmpty(p_Path))
        throw new ArgumentNullException("p_Path");

      if (CalculateSelectedFiles == false)
        return;

      // Every call that passes this point must decrement the counter exactly once. Folders do it
      // in GetFolderSizeCallback, single files do it below. Otherwise the event would never fire
      // again.
      Interlocked.Increment(ref m_ThreadCounter);

      // we don't need recursive calculation for single files, so skip this
      if (p_Path.EndsWith("*", StringComparison.Ordinal) || IO.FileChecks.Exists(p_Path))
        WinFormsPathCollection.GetFolderSize(p_Path.TrimEnd(new char[] { '*' }),
          new WinFormsPathCollection.GetFolderSizeCallbackDelegate(GetFolderSizeCallback),
          p_Subtract, this.GetHashCode());
      else
      {
        if (!p_Subtract)
        {
          Interlocked.Increment(ref m_FileCount);
          Size += IO.FileOperations.GetFileLength(p_Path);
        }
        else // substract
        {
          Interlocked.Decrement(ref m_FileCount);
          Size -= IO.FileOperations.GetFileLength(p_Path);
        }

        Interlocked.Decrement(ref m_ThreadCounter);
        OnCompletedSizeCalculation();
      }
    }

    protected void GetFolderSizeCallback(string p_Path, long p_Size, int p_FileCount, int p_FolderCount, object p_State)
    {
      // The state is the p_Subtract flag passed to GetFolderSize, so the same callback serves both
      // adding and subtracting.
      bool bSubtract = (bool)p_State;

      if (!bSubtract)
      {
        Interlocked.Add(ref m_FileCount, p_FileCount);
        Interlocked.Add(ref m_FolderCount, p_FolderCount);
        Interlocked.Add(ref m_Size, p_Size);
      }
      else
      {
        Interlocked.Add(ref m_FileCount, -p_FileCount);
        Interlocked.Add(ref m_FolderCount, -p_FolderCount);
        Interlocked.Add(ref m_Size, -p_Size);
      }

      Interlocked.Decrement(ref m_ThreadCounter);

      OnCompletedSizeCalculation();
    }


    protected void OnCompletedSizeCalculation()
    {
      // The event fires only when no size job is still running and no add is still in progress.
      // Whichever job finishes last raises it.
      if (!m_ThreadCounter.Equals(0) || m_CountingInProgress)
        return;

      if (CompletedSizeCalculationEvent != null)
        CompletedSizeCalculationEvent(this, new EventArgs());
    } // OnCompletedSizeCalculation

    /// <summary>
    /// Adds all subfolders (fully selected) and files of a path to the selection list, except 'excludefolder'.
    /// If the parent of the path is selected, too, this is repeated one level upwards with the path
    /// as 'excludefolder'.
    /// </summary>
    /// <param name="p_Path"></param>
    /// <param name="p_ExcludeFolder"></param>
    /// <returns>the topmost path whose contents were added</returns>
    protected string AddAllExclude(string p_Path, string p_ExcludeFolder)
    {
      string[] parts = IO.FileChecks.GetSubFolders(p_Path);

      for (int i = 0; i < parts.Length; i++)
      {
        string part = parts[i];
        if (PathCollection.SamePath(part, p_ExcludeFolder))
          continue;
        AddPath(PathCollection.IncludeTrailingPathDelimiter(part) + "*");
      }

      parts = IO.FileChecks.GetFiles(p_Path);

      for (int i = 0; i < parts.Length; i++)
      {
        string part = parts[i];

        if (PathCollection.SamePath(part, p_ExcludeFolder))
          continue;

        AddPath(part);
      }

      // seek one path upwards
      return (IsPathSelected(PathCollection.GetParentPathFromPath(p_Path)) == CheckState.Checked)
        ? AddAllExclude(PathCollection.GetParentPathFromPath(p_Path), p_Path)
        : p_Path;
    }// AddAllExclude

    // -------------------------------------------------------------------------
    /// <summary>
    /// Checks sFQPath recursivly and returns true if sFQPath or all its subfolders were selected
    /// </summary>
    /// <param name="sFQPath"></param>
    /// <returns></returns>
    protected bool CompleteChildPathSelected(string sFQPath)
    {
      if (string.IsNullOrEmpty(sFQPath))
        return false;

      sFQPath = PathCollection.ExcludeTrailingPathDelimiter(sFQPath);

      // sFQPath itself or sFQPath with all subfolders is selected
      if (this.Contains(sFQPath) ||
        this.Contains(sFQPath + IO.ShellPathHelper.DirectorySeparatorChar.ToString() + "*"))
        return true;

      // files have no subfolders
      if (IO.FileOperations.Exists(sFQPath))
        return false;

      string[] diFiles;
      try
      {
        // get subfolders
        diFiles = IO.FileChecks.GetDirectories(sFQPath);
        if (diFiles.Length == 0)
          return false;

        // Every subfolder must be completely selected. A folder with no subfolders that is not
        // itself in the list counts as not complete.
        for (int j = 0; j < diFiles.Length; j++)
        {
          if (!CompleteChildPathSelected(diFiles[j]))
            return false;
        } // endfor j: all subfolders
      }
      catch (System.SystemException)
      { return false; }

      return true;
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Checks whether the path points to a linked folder.
    /// </summary>
    /// <param name="sFQPath">full qualified path, with or without '*' at the end</param>
    /// <returns>true, if the folder contains a 'target.lnk' file</returns>
    /// <exception cref="ArgumentNullException">if sFQPath is empty</exception>
    protected static bool IsLinkedPath(string sFQPath)
    {
      if (string.IsNullOrEmpty(sFQPath))
        throw new ArgumentNullException("sFQPath");

      string sFolder;
      // "C:\a\*" and "C:\a" both end up as "C:\a\" before "target.lnk" is appended.
      if (sFQPath.EndsWith("*", StringComparison.Ordinal))
        sFolder = sFQPath.Substring(0, sFQPath.Length - 1);
      else
        sFolder = PathCollection.IncludeTrailingPathDelimiter(sFQPath);

      return IO.FileOperations.Exists(sFolder + "target.lnk");
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Removes an entry of the selection list and updates size and count.
    /// </summary>
    /// <param name="pIndex"></param>
    protected void DeleteEntry(int pIndex)
    {
      DeleteEntry(pIndex, true);
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Removes an entry of the selection list.
    /// </summary>
    /// <param name="pIndex"></param>
    /// <param name="pCalculateSizeAndCount">true, if size and count should be updated</param>
    protected void DeleteEntry(int pIndex, bool pCalculateSizeAndCount)
    {
      string sPath = BaseGetKey(pIndex);
      // With pCalculateSizeAndCount false, the totals are left unchanged. Callers use this when
      // the size has already been subtracted.
      if (CalculateSelectedFiles & pCalculateSizeAndCount)
        CalculateAndUpdateSize(sPath, true);
      Delete(pIndex);
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Returns the topmost folder that is completely selected after p_Path was selected.
    /// </summary>
    /// <param name="p_Path"></param>
    /// <exception cref="ArgumentNullException">if p_Path is empty</exception>
    protected override string CompletePathSelected(string p_Path)
    {
      if (string.IsNullOrEmpty(p_Path))
        throw new ArgumentNullException("p_Path");

      // The climb starts at the containing folder, with the path itself excluded because it has
      // just been selected.
      return CompletePathSelectedExclude(IO.ShellPathHelper.GetDirectoryName(p_Path),
        p_Path.TrimEnd(new char[] { IO.ShellPathHelper.DirectorySeparatorChar }).TrimEnd(new char[] { '*' }));
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Checks whether all subfolders of pFolder except pExFolder are completely selected
    /// and continues upwards as long as this is true.
    /// </summary>
    /// <param name="pFolder"></param>
    /// <param name="pExFolder"></param>
    /// <returns>the topmost folder that is completely selected</returns>
    protected string CompletePathSelectedExclude(string pFolder, string pExFolder)
    {
      if (string.IsNullOrEmpty(pFolder))
        throw new ArgumentNullException("Folder");
      if (string.IsNullOrEmpty(pExFolder))
        throw new ArgumentNullException("pExFolder");

      bool bAllSelected = true;
      if (pFolder.EndsWith(IO.ShellPathHelper.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
        pFolder = PathCollection.ExcludeTrailingPathDelimiter(pFolder);

      if (IO.FileChecks.Exists(pFolder))
      {
        string[] subFolders = IO.FileChecks.GetDirectories(PathCollection.IncludeTrailingPathDelimiter(pFolder));
        for (int i = 0; i < subFolders.Length; i++)
        {
          string subFolder = subFolders[i];
          // This is an exact, case-sensitive string compare. A sibling spelled differently from
          // pExFolder is checked like any other subfolder.
          if (subFolder.Equals(pExFolder))
            continue;

          bAllSelected &= CompleteChildPathSelected(subFolder);
          if (!bAllSelected)
            return pExFolder;
        }
      }

      // When the folder equals the excluded one, the climb has not moved, so the excluded path is
      // returned as the result.
      if (!bAllSelected || pFolder == pExFolder)
        return PathCollection.IncludeTrailingPathDelimiter(pExFolder);

      // all subfolders are selected, continue with the parent folder
      if (IO.ShellPathHelper.GetDirectoryName(pFolder) == null)
        return PathCollection.IncludeTrailingPathDelimiter(pFolder);

      return CompletePathSelectedExclude(IO.ShellPathHelper.GetDirectoryName(pFolder), pFolder);
    }

    #region Method Overrides
    /// <summary>
    /// Get the (Check) selection state of the pathlist.    
    /// <see cref="PathSelectionList"/>
    /// </summary>
    /// <param name="pPath">full qualified path to filesystem, with or without '\*' at the end</param>
    /// <returns>Checked : pathlist contains p_Path or parent of p_Path, even with ending '\*'.
    /// UnChecked : pathlist doesn't contain p_Path.
    /// Grayed : pathlist contains a subfolder or file of p_Path
    /// None : p_Path is empty or doesn't exist
    /// </returns>
    protected override CheckState PathSelected(string pPath, out bool pIsSubItemOf)
    {
      pIsSubItemOf = false;
      if (string.IsNullOrEmpty(pPath))
        return CheckState.None;
      if (!PathCollection.FileOrFolderExists(pPath))
        return CheckState.None;

      // the selected path will be converted in case of its a link.
      if (IsLinkedPath(pPath))
      {
        // With link resolving turned off, a linked folder reports None and is never shown as
        // selected.
        if (m_ResolveLinksToTarget)
          pPath = NativeMenuMethods.GetTargetFromLinkFile(pPath);
        else
          return CheckState.None;
      }

      if (string.IsNullOrEmpty(pPath))
        return CheckState.None;

      // The result is ignored. A path that exists but could not be formatted is still looked up as
      // given.
      FormatSelectionPath(ref pPath);
      return GetCheckState(pPath, ref pIsSubItemOf);
    } // PathSelected



    #endregion

    #endregion

    #region Public Methods
    // -------------------------------------------------------------------------
    /// <summary>
    /// Get selection/check state of the passed path.
    /// </summary>
    [DescriptionAttribute("Returns the CheckState for the passed path.")]
    public CheckState IsPathSelected(string aPath)
    {
      bool b = false;
      return PathSelected(aPath, out b);
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// pCSPath may be a special folder, such as
    /// the desktop, MyComputer or MyNetwork, looking for overall selections
    /// </summary>
    /// <param name="pCSPath"></param>
    internal CheckState GetItemIdCheckState(ItemIdList pCSPath)
    {
      if (pCSPath == null)
        return CheckState.None;

      string sPath;
      ShellFolder sf = pCSPath.SpecialFolder;

      if (sf == ShellFolder.IdDesktop || sf == ShellFolder.IdMyComputer)
      {
        if (IsLocalPathSelected)
          return CheckState.Grayed;
        return CheckState.None;
      }

      if (sf == ShellFolder.IdMyNetwork)
      {
        if (IsUNCPathSelected)
          return CheckState.Grayed;
        return CheckState.None;
      }

      // we are only interested in file system object, others will be ignored
      sPath = pCSPath.Path;
      bool bDummy = false;
      if (!string.IsNullOrEmpty(sPath))
        return PathSelected(sPath, out bDummy);

      return CheckState.None;
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Replaces a renamed path and all its sub paths in the selection list.
    /// </summary>
    /// <param name="pOldPath"></param>
    /// <param name="pNewPath"></param>
    public override void PathWasRenamed(string pOldPath, string pNewPath)
    {
      BeginUpdate();
      List<string> renamedPaths = new List<string>();

      for (int i = 0; i < this.Count; i++)
      {
        string s = this[i];
        if (s.Equals(pOldPath))
        {
          // Removing the entry shifts the later entries down, so i is stepped back to look at the
          // new entry at this index.
          BaseRemoveAt(i);
          renamedPaths.Add(pNewPath);
          i--;
        }
        else if (s.StartsWith(pOldPath + "\\", StringComparison.Ordinal))
        {
          // For example, old "C:\a", new "C:\x" and entry "C:\a\b\*" give "C:\x\b\*".
          s = pNewPath + s.Substring(pOldPath.Length);
          BaseRemoveAt(i);
          renamedPaths.Add(s);
          i--;
        }
      }

      // The new paths are added only after the scan. This keeps AddPath from changing the list
      // while it is being walked by index.
      foreach (string s in renamedPaths)
        AddPath(s);
      EndUpdate();
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Suspends the SelectionChanged event until EndUpdate is called.
    /// </summary>
    public void BeginUpdate()
    {
      Interlocked.Increment(ref m_UpdateCounter);
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Converts a bool value to Checked or UnChecked.
    /// </summary>
    /// <param name="p_Value"></param>
    public static CheckState BoolToSelectionState(bool p_Value)
    {
      if (p_Value)
        return CheckState.Checked;
      return CheckState.UnChecked;
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Ends an update started with BeginUpdate and fires SelectionChanged after the last one.
    /// </summary>
    public void EndUpdate()
    {
      // This is clamped at zero, so an extra EndUpdate does not leave the counter negative and
      // block later events.
      if (Interlocked.Decrement(ref m_UpdateCounter) < 0)
        m_UpdateCounter = 0;

      // SelectionChanged fires only when the outermost BeginUpdate/EndUpdate pair closes.
      if (m_UpdateCounter == 0)
        OnSelectionChanged();
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Adds a path to the selection list.
    /// </summary>
    /// <param name="p_Path"></param>
    [DescriptionAttribute("Adds a path to the list of selected paths.")]
    public override void AddPathToSelection(string p_Path)
    {
      AddPathInternal(p_Path, false);
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Removes a path from the selection list.
    /// </summary>
    /// <param name="pPath"></param>
    [DescriptionAttribute("Remove item from selection list via full qualified path.")]
    public override void RemovePathFromSelection(string pPath)
    {
      RemovePathInternal(pPath, false);
    }



    #region Event Methods
    protected void OnSelectionChanged()
    {
      if (SelectionChangedEvent != null)
        SelectionChangedEvent(this, new EventArgs());
    }


    #endregion

    #region Private Methods
    private void AddPathInternal(string pPath, bool pRecursive)
    {
      if (string.IsNullOrEmpty(pPath))
        return;

      BeginUpdate();
      // This stays true through the whole add, including the recursive calls for a parent folder,
      // so CompletedSizeCalculation cannot fire between steps.
      m_CountingInProgress = true;
      try
      {
        if (IsLinkedPath(pPath) && m_ResolveLinksToTarget)
          pPath = NativeMenuMethods.GetTargetFromLinkFile(pPath);

        if (!FormatSelectionPath(ref pPath))
          return;

        bool bIsSubItemOf;
        CheckState state = PathSelected(pPath, out bIsSubItemOf);
        // A path that is already covered, directly or through a parent, is not added again, so its
        // size is not counted twice.
        if (state == CheckState.Checked)
          return;
        // Entries below the new folder are dropped before it is added, so the list never holds
        // both a folder and its children.
        if (state == CheckState.Grayed)
          RemoveSubFolders(pPath);

        CalculateAndUpdateSize(pPath, false);
        AddPath(pPath);

        // Only a path that is fully selected can complete its parent. Otherwise the parent stays
        // partly selected.
        if (!IsItemFullSelected(pPath))
          return;

        // if all siblings are selected, too, a parent folder may be completely selected
        string sCompletePath;
        try
        {
          if (string.IsNullOrEmpty(pPath))
            return;
          sCompletePath = CompletePathSelected(PathCollection.ExcludeTrailingPathDelimiter(pPath.TrimEnd(new char[] { '*' })));
        }
        catch (ArgumentNullException ex)
        {
          // CompletePathSelectedExclude throws with the name "Folder" once the climb runs out of
          // parent folders. That case only ends the upward merge here; any other missing argument
          // is thrown again.
          if (!ex.Message.Contains("Folder"))
            throw new ArgumentNullException(ex.Message, ex);
          return;
        }

        // When the climb ends at the same path, nothing higher was completed and the recursion
        // stops here.
        if (PathCollection.SamePath(sCompletePath, pPath))
          return;

        // The completed parent is added in turn. Through the Grayed branch, this replaces its
        // child entries.
        AddPathInternal(sCompletePath, true);
      }
      finally
      {
        // Only the outermost call clears the flag. The recursive calls made for a completed parent
        // leave it set until the outer add has finished.
        if (!pRecursive)
        {
          m_CountingInProgress = false;
          OnCompletedSizeCalculation();
        }
        EndUpdate();
      }
    }

    private void RemovePathInternal(string pPath, bool pRecursive)
    {
      BeginUpdate();
      try
      {
        if (string.IsNullOrEmpty(pPath))
          throw new ArgumentNullException("pPath");

        pPath = PathCollection.ExcludeTrailingPathDelimiter(pPath.TrimEnd(new char[] { '*' }));
        string sTarget = pPath;
        if (IsLinkedPath(sTarget) && m_ResolveLinksToTarget)
          sTarget = NativeMenuMethods.GetTargetFromLinkFile(sTarget);

        bool bIsSubItemOf;
        CheckState state = PathSelected(sTarget, out bIsSubItemOf);
        if (state == CheckState.UnChecked)
          return;

        // None also reaches this branch, for example for a path that no longer exists. In that
        // case the entry is deleted without updating the size.
        if (state == CheckState.Checked || state == CheckState.None)
        {
          string sParent;
          if (pPath.EndsWith("*", StringComparison.Ordinal))
            sParent = PathCollection.GetParentPathFromPath(pPath);
          else
            sParent = IO.ShellPathHelper.GetDirectoryName(pPath);

          if (IsPathSelected(sParent) == CheckState.Checked)
          {
            // The parent's size is subtracted here only when the path is a direct entry and not
            // the parent itself.
            if (string.Compare(pPath, sParent, StringComparison.OrdinalIgnoreCase) != 0)
            {
              if (!bIsSubItemOf)
                CalculateAndUpdateSize(sParent, true);
            }
          }

          // The path is covered by a parent entry. The parent's other children are added instead,
          // and then the parent entry is removed without recounting, because the path's own size
          // is subtracted separately.
          if (bIsSubItemOf)
          {
            // the path is selected via a parent folder, so the siblings are selected instead
            string sExcluded = AddAllExclude(PathCollection.GetParentPathFromPath(pPath), pPath);
            CalculateAndUpdateSize(pPath, true);
            FormatSelectionPath(ref sExcluded);
            int index = IndexOf(sExcluded);
            if (index >= 0)
              DeleteEntry(index, false);
          }
          else
          {
            if (!FormatSelectionPath(ref sTarget) && IndexOf(sTarget) < 0)
              sTarget = IO.ShellPathHelper.Combine(sTarget, "*");
            int index = IndexOf(sTarget);
            if (index >= 0)
              DeleteEntry(index, !(state == CheckState.None));
          }
        }

        // A partly selected folder is cleared by removing every entry below it.
        if (state == CheckState.Grayed)
          RemoveSubFolders(sTarget);
      }
      finally
      {
        EndUpdate();
        if (!pRecursive)
          m_CountingInProgress = false;
      }
    }
    #endregion


    #endregion

    #region Properties


    // -------------------------------------------------------------------------
    /// <summary>
    /// Is TRUE, if atleast one local path selected.
    /// </summary>
    [DescriptionAttribute("Returns true, if files on local drives are selected."),
      Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsLocalPathSelected
    {
      get
      {
        foreach (string s in this)
        {
          // A drive path such as "C:\a" has ':' as its second character. This reads index 1 of
          // every entry.
          char c = s[1];
          if (c.CompareTo(':') == 0)
            return true;
        }
        return false;
      }
    }

    // -------------------------------------------------------------------------
    /// <summary>
    /// Is TRUE, if atleast one network path selected.
    /// </summary>
    [DescriptionAttribute("Returns true, if files on UNC paths are selected."),
      Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsUNCPathSelected
    {
      get
      {
        foreach (string s in this)
        {
          // A UNC path starts with two backslashes, as in "\\server\share".
          char c = s[0];
          if (c.CompareTo('\\') == 0)
          {
            c = s[1];
            if (c.CompareTo('\\') == 0)
              return true;
          }
        }
        return false;
      }
    }
    #endregion

    #region Events

    #region EventPublishers

    #endregion

    #region EventHandler

    #endregion

    #region User EventCalls


    // -------------------------------------------------------------------------
    /// <summary>
    /// Occurs after completition of the size calculation.
    /// </summary>
    [Category("ShellBrowser")]
    public event EventHandler CompletedSizeCalculation
    {
      add
      {
        EventHandler oldHandler;
        EventHandler newHandler;
        do
        {
          // This is a lock-free add. If another thread changed the handler between the read and
          // the exchange, the loop retries with the fresh value.
          oldHandler = CompletedSizeCalculationEvent;
          newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
        } while (System.Threading.Interlocked.CompareExchange(
          ref CompletedSizeCalculationEvent, newHandler, oldHandler) != oldHandler);
      }
      remove
      {
        EventHandler oldHandler;
        EventHandler newHandler;
        do
        {
          // This is the same retry loop used for removal, so concurrent add and remove calls do
          // not lose a handler.
          oldHandler = CompletedSizeCalculationEvent;
          newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
        } while (System.Threading.Interlocked.CompareExchange(
          ref CompletedSizeCalculationEvent, newHandler, oldHandler) != oldHandler);
      }
    }
    [Category("ShellBrowser")]
    public event EventHandler SelectionChanged
    {
      add
      {
        EventHandler oldHandler;
        EventHandler newHandler;
        do
        {
          // This follows the same compare-and-exchange pattern as CompletedSizeCalculation.
          oldHandler = SelectionChangedEvent;
          newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
        } while (System.Threading.Interlocked.CompareExchange(
          ref SelectionChangedEvent, newHandler, oldHandler) != oldHandler);
      }
      remove
      {
        EventHandler oldHandler;
        EventHandler newHandler;
        do
        {
          oldHandler = SelectionChangedEvent;
          newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
        } while (System.Threading.Interlocked.CompareExchange(
          ref SelectionChangedEvent, newHandler, oldHandler) != oldHandler);
      }
    }
    #endregion
    #endregion

    #region IEnumerable<string> Members

    // -------------------------------------------------------------------------
    /// <summary>
    /// An enumerator used to walk through all files in the list of included 
    /// (selected) paths. 
    /// If a path ends in '*' each including file and folder will be returned. If not, the enumerator checks
    /// if the included path is a file to return it, or a folder, to walk recursivly through all files and
    /// subfolders.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetFileEnumerator()
    {
      // The enumerator expands folder entries into their files as it walks. The list itself keeps
      // only the selected entries.
      return new RecursivePathEnumerable(this);
    }
    #endregion
  }
}
