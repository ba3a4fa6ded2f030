/*
 * Ignores exceptions that carry a user-cancellation error code. It handles all others according to
 * LogLevel: it writes them to Trace or rethrows them. LogException is the tracing shortcut.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cysaren.Shell.WPF.Controls {

   internal class ExceptionHandler {
      /// <summary>
      /// Writes any exceptions that are not cancellations to the trace.
      /// </summary>
      /// <param name="ex"></param>
      public static void LogException(Exception ex) { HandleException(ex, LogLevel.ShowRealExceptions); }

      /// <summary>
      /// A LogLevel value other than the three cases below does nothing.
      /// </summary>
      public static void HandleException(Exception ex, LogLevel handling) {
         if (IsUserCancelled(ex)) { return; }
         switch (handling) {
            case LogLevel.ShowExceptions: {
                  Trace.WriteLine(ex.ToString());
                  break;
               }
            case LogLevel.ShowRealExceptions: {
                  Trace.WriteLine(ex.ToString());
                  break;
               }
            case LogLevel.RethrowExceptions: {
                  throw ex;
               }
         }
      }

      public static bool IsUserCancelled(Exception ex) {
         int errorCode = 0;
         // Win32Exception derives from ExternalException, so it is tested first to read its Win32
         // code rather than its HRESULT. All other exceptions keep code 0 and never count as
         // cancelled.
         if (ex is Win32Exception) { errorCode = ((Win32Exception)ex).NativeErrorCode; }
         else if (ex is ExternalException) { errorCode = ((ExternalException)ex).ErrorCode; }

         // Example: 0x80070000 | 1223 = 0x800704C7 = -2147023673. This is the HRESULT form of the
         // code checked next.
         if (errorCode == -2147023673) { return true; } // Cancelled by user

         if (errorCode == 1223) { return true; } // Action was cancelled by user.

         return false;

      }

   }
}
