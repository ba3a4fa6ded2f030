/*
 * Debounces calls: each Reset restarts a one-shot timer and replaces the stored callback, so only
 * the last one runs, once the period passes with no new Reset. The timer fires on a pool thread,
 * and the callback is marshalled to the control's thread through ISynchronizeInvoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Cyleno.Backup.FileRestore
{
   internal delegate void SuspendedMethodDelegate();
   internal delegate void SuspendedMethodWithArgsDelegate(object[] args);

   internal class SuspendedInvoker
   {
      private System.Timers.Timer m_timer;
      private Delegate m_callback;
      
      private ISynchronizeInvoke m_syncCtrl;

      private object[] m_args;
      public SuspendedInvoker(ISynchronizeInvoke ctrl, TimeSpan period)
      {
         if (ctrl == null)
            throw new ArgumentNullException("ctrl");
         m_syncCtrl = ctrl;
         m_timer = new System.Timers.Timer(period.TotalMilliseconds);
         // One-shot, so each Reset yields at most one call.
         m_timer.AutoReset = false;
         m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
      }
      public void Reset(SuspendedMethodDelegate callback)
      {
         DoReset(callback, null);
      }
      public void Reset(SuspendedMethodWithArgsDelegate callback, params object[] args)
      {
         // Wrapping keeps the array as one argument: Reset(cb, 1, "x") becomes Invoke(cb, new
         // object[] { new object[] { 1, "x" } }).
         DoReset(callback, new object[] { args });
      }
      private void DoReset(Delegate callback, object[] args)
      {
         // Stopping first restarts the full countdown instead of keeping the old one.
         m_timer.Stop();
         m_callback = callback;
         m_args = args;
         m_timer.Start();
      }

      void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
      {
         // Invoke blocks this timer thread until the callback finishes on the control's thread.
         m_syncCtrl.Invoke(m_callback, m_args);
      }
   }
}
