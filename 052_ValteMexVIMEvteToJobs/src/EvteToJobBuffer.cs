/*
 * Holds one retrieval of EvteTo objects with the time it was taken and the managed-entity filter
 * settings, offers a case-insensitive lookup of those objects by class name, and renders the whole
 * buffer as indented tag-style text for debugging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValteMex.VIM.Common.EvteToAPI;

namespace ValteMex.VIM.EvteTo.Jobs
{
  public class EvteToJobBuffer
  {
    public DateTime RetrieveTime { get; set; }
    public List<EvteToObject> Objects { get; set; }
    public List<string> ManagedEntities { get; set; }
    public bool UseManagedEntities { get; set; }

    public IEnumerable<EvteToObject> ObjectsOfClass(string className)
    {
      return this.Objects.Where(obj => obj.ClassName.Equals(className, StringComparison.OrdinalIgnoreCase));
    }

    public string GetDebugDump(int indent)
    {
      // Each indent level is two spaces, and objects are dumped at indent + 2, so with indent 1
      // the buffer tags start after 2 spaces, its fields after 4 and object dumps after 6.
      string offset = string.Empty.PadLeft(indent * 2, ' ');
      var dump = new StringBuilder();

      dump.AppendFormat("{0}<EvteToJobBuffer>\n", offset);
      dump.AppendFormat("{1}  RetrieveTime: {0}\n", this.RetrieveTime, offset);
      dump.AppendFormat("{1}  UseManagedEntities: {0}\n", this.UseManagedEntities, offset);
      dump.AppendFormat("{1}  ManagedEntities: {0}\n", this.ManagedEntities != null ? string.Join(", ", this.ManagedEntities.ToArray()) : "null", offset);
      dump.AppendFormat("{0}  <Objects>\n", offset);

      foreach (var o in this.Objects)
      {
        dump.AppendFormat(o.GetDebugDump(indent + 2));
      }

      dump.AppendFormat("{0}  </Objects>\n", offset);
      dump.AppendFormat("{0}</EvteToJobBuffer>\n", offset);
      return dump.ToString();
    }
  }
}
