namespace ValteMex.VIM.Common.Models
{
	// This enum should always follow the lastest vim.ToolsStatus exact order and values
	// Also never change the value here since it has been stored in database already.
	public enum VMToolsStatusType
	{
		/// <summary>
		/// Zero is the default for an unset field, so it must stay Unknown.
		/// </summary>
		Unknown = 0,
		ToolsOld = 1,
		ToolsNotInstalled = 2,
		ToolsNotRunning = 3,
		ToolsOk= 4
	}
}
