namespace ValteMex.VIM.Common.Models
{
	// This enum should always follow the lastest vim.VirtualMachinePowerState exact order and values
	// Also never change the value here since it has been stored in database already.
	public enum VirtualMachineStateType
	{
		/// <summary>
		/// Zero is the default when no state was read, so it must stay Unknown.
		/// </summary>
		Unknown = 0,
		PoweredOff = 1,
		PoweredOn = 2,
		Suspended = 3,
		Paused = 4,
		/// <summary>
		/// Values are stored as integers, so new states only go after Resuming.
		/// </summary>
		Starting = 5,
		Snapshotting = 6,
		Saving = 7,
		Stopping = 8,
		Pausing = 9,
		Resuming = 10
	}
}
