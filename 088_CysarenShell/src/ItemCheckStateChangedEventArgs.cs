using System;
using System.Windows.Forms;

namespace Cysaren.Shell
{
	/// <summary>
	/// Defines the event arguments for the ItemCheckStateChanged event raised
	/// by the additional column headers created by the header component.
	/// </summary>
	/// <typeparam name="T">A class that represents the column that was checked or unchecked.</typeparam>
	public class ItemCheckStateChangedEventArgs<T> : EventArgs where T : class
	{
		private readonly T item;
		private CheckState oldState;
		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <param name="item">The column that was checked</param>
		/// <param name="oldCheckState">The old check state of that column object.</param>
		public ItemCheckStateChangedEventArgs(T item, CheckState oldCheckState)
		{
			// Only the old state is stored; the new state has to be read from Item itself.
			oldState = oldCheckState;
			this.item = item;
		}

		/// <summary>
		/// Gets the <typeparamref name="T"/> item that is checked or unchecked.
		/// </summary>
		public T Item
		{
			get { return item; }
		}
		/// <summary>
		/// Gets the old check state.
		/// </summary>
		public CheckState OldCheckState
		{
			get { return oldState; }
		}
	}
}
