using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>Runs the engine's async operations to their end for its synchronous callers.</summary>
    internal static class TaskHelper
    {
        public static void WaitFor(Task task) { task.GetAwaiter().GetResult(); }

        public static void AwaitResult(Task task) { task.GetAwaiter().GetResult(); }

        public static T AwaitResult<T>(Task<T> task) { return task.GetAwaiter().GetResult(); }

        public static void RunSync(Task task) { task.GetAwaiter().GetResult(); }

        public static T RunSync<T>(Task<T> task) { return task.GetAwaiter().GetResult(); }
    }
}
