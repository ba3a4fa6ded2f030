/*
 * Turns a tools status string into a VMToolsStatusType, which the private setter fixes after
 * construction.
 */
namespace ValteMex.VIM.Common.Models
{
	public class VMToolsStatus 
	{
		public VMToolsStatusType StatusType { get; private set; }

		private VMToolsStatus()
		{
				   
		}
		
		public VMToolsStatus (string state)
		{
			// Null or empty input becomes Unknown before ToLowerInvariant could be called on null.
			if(string.IsNullOrEmpty(state))
			{
				StatusType = VMToolsStatusType.Unknown;
				return;
			}

			// Lower-casing makes the match case-insensitive, so "toolsOk" maps to ToolsOk.
			switch(state.ToLowerInvariant())
			{
				case "toolsold":
					StatusType = VMToolsStatusType.ToolsOld;
					break;
				case "toolsnotinstalled":
					StatusType = VMToolsStatusType.ToolsNotInstalled;
					break;
				case "toolsnotrunning":
					StatusType = VMToolsStatusType.ToolsNotRunning;
					break;
				case "toolsok":
					StatusType = VMToolsStatusType.ToolsOk;
					break;
				default:
					StatusType = VMToolsStatusType.Unknown;
					break;
			}
		}

		public VMToolsStatus(VMToolsStatusType state)
		{
			StatusType = state;
		}
	}
}
