namespace Cysaren.Shell
{
	/// <summary>
	/// Provides data for a <see cref="E:Cysaren.Shell.ShellListView.AddItem"/> event.
	/// </summary>
	public class AddItemEventArgs : AddItemEventArgsBase<ShellListItem>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Cysaren.Shell.AddItemEventArgs"/> class.
		/// </summary>
		/// <param name="aItem">The new item.</param>
		public AddItemEventArgs(ShellListItem aItem) :
			base(aItem)
		{
		}
	}
}
