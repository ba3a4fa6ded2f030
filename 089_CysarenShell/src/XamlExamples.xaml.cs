/*
 * A window that uses itself as its binding source. DataContext is the window, and Location raises
 * PropertyChanged so bound controls pick up a new item ID list. Location starts as the list for
 * the path d:\.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Cysaren.Shell.Dialogs;
using Cysaren.Shell.WPF.Controls;

namespace Cysaren.Shell {
   public partial class XAMLExamples : Window, System.ComponentModel.INotifyPropertyChanged {

      public XAMLExamples() {
         InitializeComponent();
         // With DataContext set, bindings in the XAML resolve against this window's properties,
         // such as Location.
         DataContext = this;
      }

      ItemIdList _location = new ItemIdList(@"d:\");

      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

      private void OnPropertyChanged(string propertyName) {
         // The null check covers the case with no subscribers.
         if (PropertyChanged != null) {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
         }
      }

      public ItemIdList Location {
         get { return _location; }
         set {
            _location = value;
            // The event is raised even when the new value equals the old one.
            OnPropertyChanged("Location");
         }
      }

      private void ExplorerBrowser_NavigationPending(object sender, FolderChangingEventArgs e) { }

      private void MenuItem_OnClick(object sender, RoutedEventArgs e) { }
   }
}
