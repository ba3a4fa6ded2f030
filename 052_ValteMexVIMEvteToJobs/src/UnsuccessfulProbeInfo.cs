using System.Collections.Generic;

namespace ValteMex.VIM.EvteTo.Jobs
{
  /// <summary>
  /// Information returned by EvteTo Probe Job about credentials used and status of the probe.
  /// </summary>
  public class UnsuccessfulProbeInfo
  {
    /// <summary>
    /// The node Id that is represented in the job settings node list as NodeDescription.nodeId.
    /// 
    /// </summary>
    public int NodeId { get; set; }

    /// <summary>
    /// The status of the probe. 
    /// </summary>
    public string Status { get; set; }

    /// <summary>
    /// List of Evteto Credential IDs that were used in Probe Job for this node.
    /// </summary>
    public List<long> UsedCredentialsIds
    {
      get
      {
        return usedCredentialsIds;
      }
      set
      {
        usedCredentialsIds = value;
      }
    }

    /// <summary>
    /// Starts as an empty list, so a node with no credentials serialises an empty list rather than
    /// null.
    /// </summary>
    List<long> usedCredentialsIds = new List<long>();


  }
}
