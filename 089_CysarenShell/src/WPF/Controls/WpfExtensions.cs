/*
 * Small WPF helpers: a one-shot delayed action on a dispatcher, a WPF-to-GDI size conversion,
 * version and type-name lookups, removal of a design-time border outside the designer, and a
 * depth-first search of the visual tree for an exact type.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cysaren.Shell.WPF.Controls {

   internal static class WpfExtensions {

      public static void InvokeAfter(this Dispatcher dispatcher, int milliseconds, Action action) {
         // The closure holds the timer, and Stop in the Tick handler makes it fire once. The
         // interval is set right after Start, so the first tick comes after the given
         // milliseconds.
         var timer = new DispatcherTimer(DispatcherPriority.Normal, dispatcher);
         timer.Start();
         timer.Interval = TimeSpan.FromMilliseconds(milliseconds);
         timer.Tick += (a, b) => {
            timer.Stop();
            action();
         };
      }

      public static System.Drawing.Size ToDrawingSize(this System.Windows.Size size) {
         if (size.IsEmpty) { return System.Drawing.Size.Empty; }
         var result = new System.Drawing.Size();
         // The casts truncate toward zero, so a width of 10.9 becomes 10.
         result.Width = (int)size.Width;
         result.Height = (int)size.Height;
         return result;
      }

      public static string GetAssemblyVersion(this FrameworkElement fe) {
         // Returns the version of the assembly containing this code, not of fe's own type.
         return Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }

      public static string GetTypeName(this FrameworkElement fe) {
         return fe.GetType().Name;
      }

      public static void ZeroDesignTimeBorder(this Control control) {
         if (DesignerProperties.GetIsInDesignMode(control)) { return; }
         // Control.Template must be set, because the border is found by name inside it. A missing
         // part leaves everything unchanged.
         var border = control.Template.FindName("PART_DesignTimeBorder", control) as Border;
         if (border != null) { border.BorderThickness = new Thickness(0); }
      }

      public static DependencyObject FindDescendantOfType(this DependencyObject element, Type childType) {
         // Only the exact type matches; subclasses do not. The search is pre-order and depth-first
         // and returns the first hit.
         if (element.GetType() == childType) { return element; }
         for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); ++i) {
            DependencyObject child = VisualTreeHelper.GetChild(element, i);
            // A null child stops the search at this level, so later siblings are never visited.
            if (child == null) { return null; }
            if (child.GetType() == childType) { return child; }
            DependencyObject result = FindDescendantOfType(child, childType);
            if (result != null) {
               return result;
            }
         }
         return null;
      }
   }
}
