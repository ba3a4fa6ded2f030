using System.ComponentModel;

namespace Cysaren.Shell
{
	/// <summary>
	/// This special event args is tailored for the BeforeShellColumnChanged event of the
	/// ShellHeader control.
	/// </summary>
	public class BeforeShellColumnChangedCancelArgs : CancelEventArgs
	{
		private bool _wasChecked;
		private SHCOLUMNID _shellColumnId;

		/// <summary>
		/// Indicates whether the column that is going to changed is now checked (true)
		/// or unchecked (false).
		/// </summary>
		public bool Checked
		{
			get
			{
				return _wasChecked;
			}
		}

		/// <summary>
		/// Gets the shell column id.
		/// </summary>
		public SHCOLUMNID ShellColumnId
		{
			get
			{
				return _shellColumnId;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="shellColumnId">The shell defined unique identifier of the column that is going to be changed.</param>
		/// <param name="colWasChecked">True if the referenced column is checked now (and will be unchecked after the
		/// event has been processed.</param>
		public BeforeShellColumnChangedCancelArgs(SHCOLUMNID shellColumnId, bool colWasChecked)
			: base(false)
		{
			// This holds the state before the change; after the event the column is expected to
			// hold the opposite state.
			_wasChecked = colWasChecked;
			_shellColumnId = shellColumnId;
		}
	}
}
