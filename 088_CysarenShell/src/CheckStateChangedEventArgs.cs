namespace Cysaren.Shell
{
	/// <summary>
	/// Provides data for a <see cref="E:Cysaren.Shell.ShellListView.CheckStateChanged"/> event.
	/// </summary>
	public class CheckStateChangedEventArgs : ItemCheckStateChangedEventArgs<ShellListBaseItem>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cysaren.Shell.CheckStateChangedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item whose check state changed.</param>
		/// <param name="oldCheckState">The old check state of the item.</param>
		public CheckStateChangedEventArgs(ShellListBaseItem item, CheckState oldCheckState) :
			base(item, oldCheckState)
		{
		}
	}
}
