/*
 * Runs delegates on the Apple main thread through NSRunLoop.Main, either inline when the caller is
 * already on that thread, synchronously, or queued without blocking. The Task-returning overloads
 * queue their work with BeginInvokeOnMainThread and report its outcome through a
 * TaskCompletionSource, so results and exceptions reach the caller via the returned task.
 * IsMainThread decides each inline shortcut. GetMainThreadSynchronizationContextAsync builds on
 * the Action overload to capture the main thread's context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Foundation;

namespace Daldevel.Rdp
{
    public static class MainThread
    {
        /// <summary>
        /// The dispatch below waits until the factory has run, so ret is already assigned when it
        /// is returned.
        /// </summary>
        internal static T InvokeOnMainThread<T>(Func<T> factory)
        {
            var ret = default(T);
            NSRunLoop.Main.InvokeOnMainThread(
                () =>
                {
                    ret = factory();
                });

            return ret;
        }

        public static bool IsMainThread => NSThread.Current.IsMainThread;

        public static void InvokeOnMainThread(Action action)
        {
            // Running inline avoids dispatching while already on the main thread; exceptions then
            // reach the caller directly.
            if (IsMainThread)
            {
                action();
                return;
            }

            // Synchronous dispatch: the caller waits until the action has finished on the main
            // thread.
            NSRunLoop.Main.InvokeOnMainThread(
                () =>
                {
                    action();
                });
        }

        public static void BeginInvokeOnMainThread(Action action)
        {
            // On the main thread the action runs at once rather than later, so callers cannot rely
            // on it being deferred.
            if (IsMainThread)
            {
                action();
                return;
            }

            // Queues the action and returns immediately without waiting for it.
            NSRunLoop.Main.BeginInvokeOnMainThread(
                () =>
                {
                    action();
                });
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (IsMainThread)
            {
                // On this inline path an exception from the action is thrown to the caller, not
                // stored in a task.
                action();
                return Task.CompletedTask;
            }

            var tcs = new TaskCompletionSource<bool>();
            // The try/catch runs on the main thread; without it an exception would escape into the
            // run loop and the returned task would never complete.
            BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                // func runs synchronously here, so any exception is thrown directly rather than
                // wrapped in a faulted task.
                return Task.FromResult(func());
            }

            var zsrc = new TaskCompletionSource<T>();
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    var result = func();
                    zsrc.TrySetResult(result);
                }
                catch (Exception ex)
                {
                    zsrc.TrySetException(ex);
                }
            });

            return zsrc.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (IsMainThread)
            {
                // The task from funcTask is returned as is, so no extra completion source is
                // involved.
                return funcTask();
            }

            var tcs = new TaskCompletionSource<object>();
            // The async lambda is an async void Action, so this try/catch is the only route by
            // which its exception reaches the returned task.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // ConfigureAwait(false) means SetResult may run on a thread-pool thread once
                    // funcTask completes, rather than back on the main thread.
                    await funcTask().ConfigureAwait(false);
                    tcs.SetResult(null);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            return tcs.Task;
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (IsMainThread)
            {
                return funcTask();
            }

            var tcs = new TaskCompletionSource<T>();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The result is forwarded the same way and may likewise be set off the main
                    // thread.
                    var result = await funcTask().ConfigureAwait(false);
                    tcs.SetResult(result);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            return tcs.Task;
        }

        public static async Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync()
        {
            SynchronizationContext ret = null;
            // The lambda reads SynchronizationContext.Current on the main thread; ret is read only
            // after the awaited task completes, so it has been assigned.
            await InvokeOnMainThreadAsync(() => ret = SynchronizationContext.Current).ConfigureAwait(false);
            return ret;
        }
    }
}
