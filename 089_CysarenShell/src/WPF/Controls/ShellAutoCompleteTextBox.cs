using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Cysaren.Shell.WPF.Resources;
using Cysaren.Shell.WPF;
using System.Windows.Data;
using Cysaren.Shell.Interfaces;

namespace Cysaren.Shell.WPF.Controls
{
	/// <summary>
	/// Textbox with shell auto-completion.
	/// </summary>
	/// <seealso cref="AutoCompleteTextBox"/>
	/// <seealso cref="ShellAutoCompleteOptions"/>
	/// <seealso cref="ShellSuggestionProvider"/>
	[System.Drawing.ToolboxBitmap(typeof(ShellAutoCompleteTextBox))]
	[DesignTimeVisible(true)]
	public class ShellAutoCompleteTextBox
		: AutoCompleteTextBox, IShellControlConnectorTarget
	{

		#region Public Properties
		/// <summary>Gets the version of ShellBrowser Components WPF</summary>
		[Description("The current version of ShellBrowser Components WPF.")]
		[Category("ShellBrowser")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public string Version
		{
			get
			{
				return ControlHelpers.GetVersion(this);
			}
		}
		/// <summary>
		/// Gets or sets the dependency property that controls the <see cref="Location"/> display.
		/// </summary>
		public static readonly DependencyProperty LocationProperty = DependencyProperty.Register(
			"Location",
			typeof(ItemIdList),
			typeof(ShellAutoCompleteTextBox),
			new PropertyMetadata(ItemIdList.EmptyIdList));

		/// <summary>
		/// Gets or sets the location (folder or file path) that is displayed in
		/// the textbox.
		/// </summary>
		[Description("The location (folder or file path) that is displayed in the textbox.")]
		[Category("ShellBrowser")]
		[Browsable(true)]
		public ItemIdList Location
		{
			get { return (ItemIdList)GetValue(LocationProperty); }
			set { SetValue(LocationProperty, value); }
		}


		/// <summary>
		/// Gets or sets the full pathname of the file/shell item to be displayed.
		/// </summary>
		[Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
		[Category("ShellBrowser")]
		[Browsable(false)]
		public string Path
		{
			get
			{
				if (Location == null)
					return string.Empty;

				// An invalid location has no display path, so the raw Path is returned instead.
				if (Location.IsInvalid)
					return Location.Path;
				else
					return Location.DisplayPath;

			}
			set
			{
				// An unparsable string may produce a null or invalid list; the Path getter then
				// falls back to the raw Path or to an empty string.
				Location = ItemIdList.Parse(value);
			}
		}

		/// <summary>
		/// Gets or sets the special folder to be displayed.
		/// </summary>
		/// <value>A reference to <see cref="SpecialFolder"/> that is displayed.</value>
		[Description("Gets or sets the special folder to be displayed.")]
		[Category("ShellBrowser")]
		public ShellFolder SpecialFolder
		{
			get
			{
				if (Location == null)
					return ShellFolder.Invalid;
				else
					return Location.SpecialFolder;
			}
			set
			{
				// Invalid and the desktop folders are ignored, so setting them leaves Location
				// unchanged.
				if (value != ShellFolder.Invalid &&
					value != ShellFolder.DesktopDirectory &&
					value != ShellFolder.Desktop)
				{
					Location = new ItemIdList(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets options for controlling the items in suggestion list.
		/// </summary>
		/// <seealso cref="ShellSuggestionProvider"/>
		/// <seealso cref="ShellAutoCompleteOptions"/>
		[Description("Options for controlling the items in suggestion list.")]
		[Category("ShellBrowser")]
		[Browsable(true)]
		public ShellAutoCompleteOptions AutoCompleteOptions
		{
			get
			{
				return m_options;
			}
			set
			{
				m_options = value;
				// Each assignment replaces the provider; OnApplyTemplate also rebuilds it from
				// these options.
				Provider = new ShellSuggestionProvider(m_options);
			}
		}
		#endregion

		#region Static Constructor
		static ShellAutoCompleteTextBox()
		{
			LicenseGuard<ShellLicenseChecker>.GetInstance().CheckLicense();
			// Override default style:
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellAutoCompleteTextBox),
				new FrameworkPropertyMetadata(typeof(ShellAutoCompleteTextBox)));
			// The empty callback is a property-changed handler on ContextMenu; this does not
			// remove a context menu that is set.
			ContextMenuProperty.OverrideMetadata(
				typeof(ShellAutoCompleteTextBox),
				new FrameworkPropertyMetadata(delegate { }));
		}
		#endregion

		#region Public Implementation
		/// <summary>
		/// Add or remove a class that will recieve notifications and send commands to
		/// and from the control.
		/// </summary>
		public IShellControlConnector ShellControlConnector
		{
			get { return m_connector; }
			set
			{
				// Deregistering from the old connector first keeps the control from being
				// registered with two connectors at once.
				if (m_connector != null)
				{
					m_connector.DeregisterShellControl(this);
				}
				m_connector = value;
				if (m_connector != null)
					m_connector.RegisterShellControl(this);
			}
		}

		/// <summary>
		/// Called when a selection is committed via the <see cref="AutoCompleteOptions"/>'s
		/// selection adapter.
		/// </summary>
		/// <remarks>
		/// Sets the <see cref="Location"/> property based on the current
		/// content of the text box.
		/// </remarks>
		protected override void OnSelectionAdapterCommit()
		{
			base.OnSelectionAdapterCommit();
			if (SelectedItem != null)
			{
				// A drop-down suggestion is an ItemIdList and becomes the Location directly.
				Location = (ItemIdList)SelectedItem;
			}
			else
			{
				// Editor.Text contains the path that the user typed, not
				// necessarily matching Location
				ItemIdList result = ItemIdList.Parse(Editor.Text);
				// Empty or unparsable input is ignored, leaving Location and the drop-down
				// unchanged.
				if (Editor.Text != string.Empty && result != null && !result.IsInvalid)
				{
					Location = result;
					IsDropDownOpen = false;
				}
			}
			// move focus to the end
			Editor.SelectionStart = Editor.Text.Length;
			Editor.SelectionLength = 0;
		}

		/// <summary>
		/// Called when a selection is cancelled via the <see cref="AutoCompleteOptions"/>'s
		/// selection adapter.
		/// </summary>
		/// <remarks>
		/// Restores the text in the text box to the path the control
		/// is representing when the drop-down is closed.
		/// </remarks>
		protected override void OnSelectionAdapterCancel()
		{
			// While the drop-down is open, cancel only closes it; with it closed, the typed text
			// is reverted to the current Location.
			if (IsDropDownOpen)
			{
				base.OnSelectionAdapterCancel();
				return;
			}
			else
			{
				// Restore the location
				SetEditorText(GetDisplayText(Location));

				// Move the caret to the end of the text
				Editor.SelectionStart = Editor.Text.Length;
				Editor.SelectionLength = 0;
				return;
			}
		}

		/// <summary>
		/// Updates the Text property when the Location property changes.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.Property == LocationProperty)
			{
				// Equal locations are ignored, so a connector echoing the same path back does not
				// start a PathChanged loop.
				if (Location != null && e.OldValue != null && Location.CompareTo((ItemIdList)e.OldValue) == 0)
					return;

				// The Begin/EndUpdateText pair marks this Text change as coming from code, not
				// from user typing.
				BeginUpdateText();
				Text = GetDisplayText(Location);
				EndUpdateText();
				if (m_connector != null)
					m_connector.PathChanged(this, Location);
			}
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Hooks the keyboard focus handling of the text box and refreshes the displayed text.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The handler is removed before the template is applied and added again afterwards, so
			// re-applying the template never leaves it attached twice.
			if (Editor != null)
			{
				Editor.IsKeyboardFocusedChanged -= IsTextBoxKeyboardFocusChanged;
			}
			base.OnApplyTemplate();
			if (Editor != null)
			{
				Editor.IsKeyboardFocusedChanged += IsTextBoxKeyboardFocusChanged;
			}
			Provider = new ShellSuggestionProvider(AutoCompleteOptions);
			BeginUpdateText();
			Text = GetDisplayText(Location);
			EndUpdateText();
		}
		#endregion

		internal void FocusEditor()
		{
			if (Editor == null)
				return;

			// This flag makes the next focus gain put the caret at the end instead of selecting
			// all; it is reset after that one use.
			m_bIsCmdShellItemSelected = true;
			Editor.Focus();
		}

		/// <summary>
		/// Overrides <see cref="AutoCompleteTextBox.GetDisplayText"/> to extract
		/// the display path from <see cref="ItemIdList"/> objects.
		/// </summary>
		/// <param name="dataItem">Data item to evaluate.</param>
		/// <returns>Display text for the specified data item.</returns>
		protected override string GetDisplayText(object dataItem)
		{
			string suggested_text = base.GetDisplayText(dataItem);
			string display_text;
			if (!string.IsNullOrEmpty(suggested_text))
			{
				display_text = suggested_text;
			}
			else if (dataItem is ItemIdList)
			{
				display_text = ((ItemIdList)dataItem).DisplayPath;
			}
			else
			{
				display_text = suggested_text;
			}
			return display_text;
		}

		/// <summary>
		/// Keeps the Location in sync with the folder changes from enumerator.		
		/// </summary>
		/// <param name="p_ItemIdList"></param>
		/// <remarks>This method is invoked, when a new folder is displayed in the folder controls.</remarks>		
		public void FolderChanged(ItemIdList p_ItemIdList)
		{
			Location = p_ItemIdList;
		}

		/// <summary>
		/// Keeps the Location in sync with the file changes from enumerator.
		/// </summary>
		/// <param name="p_ItemIdList"></param>
		/// <remarks>This method is invoked, when a file is selected in the content control.</remarks>
		public void SelectedFileChange(ItemIdList p_ItemIdList)
		{
			Location = p_ItemIdList;
		}

		#region Private Implementation
		bool defaultCanceled = false;
		bool m_bIsCmdShellItemSelected = false;
		ShellAutoCompleteOptions m_options;
		IShellControlConnector m_connector;
		#endregion

		private bool IsEditModeControlled()
		{
			return defaultCanceled;
		}
		private void IsTextBoxKeyboardFocusChanged(Object s, DependencyPropertyChangedEventArgs e)
		{
			BeginUpdateText();
			// set the edit mode
			UseLocationAsEditText((bool)e.NewValue);
			EndUpdateText();
		}

		private void UseLocationAsEditText(bool p_buseLoca)
		{
			// A read-only box never switches into edit mode, but it can always leave it.
			if (IsReadOnly & p_buseLoca) return;

			// No-op when already in the requested mode, so repeated focus events do not rebind the
			// text.
			if (defaultCanceled == p_buseLoca) return;

			defaultCanceled = p_buseLoca;

			// Update binding
			if (p_buseLoca)
				SetTextBinding(new BindingEvaluator(new Binding("Path")));
			else
				SetTextBinding(new BindingEvaluator(new Binding(DisplayMember)));

			Text = GetDisplayText(Location);

			//Set the highlight after Text updated
			if (IsEditModeControlled())
			{
				if (m_bIsCmdShellItemSelected == false)
				{
					// Select-all is deferred through the dispatcher so it happens after the focus
					// change has finished.
					ControlHelpers.Invoke(Dispatcher, 0, new Action(DelayedSelectAll));
				}
				else if (Editor != null)
				{
					Editor.SelectionStart = Editor.Text.Length;
					Editor.SelectionLength = 0;
				}
			}
			m_bIsCmdShellItemSelected = false;
		}

		/// <summary>
		/// Selects the whole text of the text box.
		/// </summary>
		public void SelectAll()
		{
			if (Editor != null)
				Editor.SelectAll();
		}
		void DelayedSelectAll()
		{
			SelectAll();
		}
	}
}
