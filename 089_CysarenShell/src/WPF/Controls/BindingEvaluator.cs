/*
 * Evaluates a WPF Binding against any object by acting as the binding target itself. Each call
 * sets the object as DataContext, attaches the binding to one of two dependency properties and
 * reads that property back. The string form uses StringValue. The generic form uses Value and then
 * converts it to T. Calls reuse the instance, so each one replaces the previous DataContext and
 * binding.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Cysaren.Shell.WPF.Controls {

   public class BindingEvaluator : FrameworkElement {
      public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(BindingEvaluator), new FrameworkPropertyMetadata(null));
      public static readonly DependencyProperty StringValueProperty = DependencyProperty.Register("StringValue", typeof(string), typeof(BindingEvaluator), new FrameworkPropertyMetadata(string.Empty));

      private Binding _binding;

      public BindingEvaluator(Binding binding) {
         Binding = binding;
      }

      public object Value {
         get {
            return GetValue(ValueProperty);
         }
         set {
            SetValue(ValueProperty, value);
         }
      }

      public string StringValue {
         get {
            return (string)GetValue(StringValueProperty);
         }
         set {
            SetValue(StringValueProperty, value);
         }
      }

      private Binding Binding {
         get { return _binding; }
         set { _binding = value; }
      }

      public string Evaluate(object dataItem) {
         DataContext = dataItem;
         SetBinding(StringValueProperty, Binding);
         return StringValue;
      }

      public T Evaluate<T>(object dataItem) {
         DataContext = dataItem;
         SetBinding(ValueProperty, Binding);
         // This is the fast path when the bound value already has type T. A null Value never
         // passes this test.
         if (Value is T) { return (T)Value; }

         try {
            // Example: Value "42" with T = int is not an int, so ChangeType parses it to 42.
            return (T)Convert.ChangeType(Value, typeof(T));
         } catch (System.InvalidCastException) {
            // ChangeType throws InvalidCastException for values that are not IConvertible, so a
            // TypeConverter for T gets a second try. Only InvalidCastException is caught here, so
            // other exceptions, such as FormatException, pass through to the caller.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            try {
               return (T)converter.ConvertFrom(Value);
            } catch (System.InvalidCastException) {
               return default(T);
            }
         }
      }
   }
}
