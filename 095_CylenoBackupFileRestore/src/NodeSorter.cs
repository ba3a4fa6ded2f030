/*
 * Orders tree items for a sorted view: top-level items follow hard-disk nodes, then nodes with no
 * tag, then the node titled "Log"; every other pair sorts by text. SortColumn and Order are stored
 * but Compare does not read them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Backup.Model;
using Cyleno.Backup.Core;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.Model.Linux;

namespace Cyleno.Backup.FileRestore
{
   public class NodeSorter : ISavedSettingsSorter, IComparer
   {
      public int Compare(object x, object y)
      {
         CVirtualItem a = x as CVirtualItem;
         CVirtualItem b = y as CVirtualItem;

         // Null or non-CVirtualItem values count as equal to anything.
         if ((object)a == null || (object)b == null)
            return 0;

         // The fixed order applies only when both items are roots; a root against a child falls
         // through to text order.
         if ((object)a.Parent == null && (object)b.Parent == null)
         {
            if (IsHardDiskRootNode(a) && IsLvmRootNode(b) )
               return -1;
            if (IsLvmRootNode(a) && IsHardDiskRootNode(b))
               return 1;
            if (IsHardDiskRootNode(a) && IsLogsRootNode(b))
               return -1;
            if (IsLogsRootNode(a) && IsHardDiskRootNode(b))
               return 1;
            if (IsLvmRootNode(a) && IsLogsRootNode(b))
               return -1;
            if (IsLogsRootNode(a) && IsLvmRootNode(b))
               return 1;
         }

         // string.Compare here is culture-sensitive, not ordinal.
         return string.Compare(a.Text, b.Text);
      }

      bool IsHardDiskRootNode(CVirtualItem node)
      {
         return node.Tag is HardDisk;
      }

      bool IsLvmRootNode(CVirtualItem node)
      {
         // A null tag marks these nodes, so a tagless "Log" node also counts as one; the pair
         // checks above still put it after other tagless roots.
         return (object)node.Tag == null;
      }

      bool IsLogsRootNode(CVirtualItem node)
      {
         return node.Text == "Log";
      }

      public int SortColumn
      {
         get;set;
      }

      public SortOrder Order
      {
         get;set;
      }
   }
}
