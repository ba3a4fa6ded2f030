// Stand-in for PowerShell (see Automation.cs): item and job commands that the hypervisor tools' scripts run on the host:
// Split-Path (-Leaf, -Parent), Join-Path, Resolve-Path (.ProviderPath), Rename-Item, Remove-Item, md / mkdir / New-Item
// -ItemType Directory, New-Variable, Write-Output, and background jobs: Start-Job runs its script block on a thread of
// its own with its own variables (-ArgumentList bound by the block's param), Get-Job, Receive-Job (the output so far,
// taken away), Remove-Job. Paths of shares (\\host\share\...) are the share's folder (MailStore.LocalPath).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management.Automation
{
    public enum JobState
    {
        NotStarted, Running, Completed, Failed, Stopped,
    }

    /// <summary>A background job: its work runs on a thread; its output is taken by Receive-Job.</summary>
    internal sealed class ScriptJob
    {
        internal static readonly List<ScriptJob> All = new List<ScriptJob>();
        private static int last;

        internal ScriptJob(string name, Action<ScriptJob> work)
        {
            Id = Interlocked.Increment(ref last);
            Name = name ?? "Job" + Id;
            State = JobState.Running;
            lock (All)
                All.Add(this);
            var thread = new Thread(() =>
            {
                try
                {
                    work(this);
                    State = JobState.Completed;
                }
                catch (ScriptThrow t)
                {
                    Error.Add(t.Record);
                    State = JobState.Failed;
                }
                catch (Exception e)
                {
                    Error.Add(new ErrorRecord(e, "JobFailed", ErrorCategory.NotSpecified, Name));
                    State = JobState.Failed;
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public JobState State { get; private set; }
        public List<ErrorRecord> Error { get; } = new List<ErrorRecord>();
        internal readonly List<object> Output = new List<object>();

        public override string ToString()
        {
            return Name;
        }
    }

    internal static class ItemCommands
    {
        /// <summary>A named parameter, also by the shortest prefix PowerShell takes (-Arg for -ArgumentList).</summary>
        internal static object Named(Dictionary<string, object> p, string name)
        {
            string key = p.Keys.FirstOrDefault(k => k.Length >= 3 && name.StartsWith(k, StringComparison.OrdinalIgnoreCase));
            return key == null ? null : p[key];
        }

        private static object First(Dictionary<string, object> p, string name, List<object> positional, int index)
        {
            return Named(p, name) ?? positional.ElementAtOrDefault(index);
        }

        private static void NotFound(Script.Scope s, string command, string path)
        {
            Script.Error(s, new ErrorRecord(new ItemNotFoundException("Cannot find path '" + path + "' because it does not exist."), "PathNotFound", ErrorCategory.ObjectNotFound, path) { Activity = command }, false);
        }

        private static IEnumerable<ScriptJob> Jobs(Dictionary<string, object> p, List<object> input)
        {
            if (input != null)
                return input.Select(Script.Base).OfType<ScriptJob>().ToList();
            string name = p.ContainsKey("Name") ? Script.Text(p["Name"]) : null;
            lock (ScriptJob.All)
                return ScriptJob.All.Where(j => name == null || string.Equals(j.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        internal static bool Invoke(Script.Scope s, string name, Dictionary<string, object> p, List<object> positional, List<object> input, List<object> output)
        {
            switch (name.ToLowerInvariant())
            {
                case "split-path":
                    {
                        string path = Script.Text(First(p, "Path", positional, 0)).TrimEnd('\\', '/');
                        int cut = path.LastIndexOfAny(new[] { '\\', '/' });
                        output.Add(p.ContainsKey("Leaf") ? path.Substring(cut + 1) : cut < 0 ? "" : cut == 0 ? path.Substring(0, 1) : path.Substring(0, cut));
                        return true;
                    }
                case "join-path":
                    {
                        string path = Script.Text(First(p, "Path", positional, 0)), child = Script.Text(First(p, "ChildPath", positional, 1));
                        char separator = path.Contains('\\') || !path.Contains('/') ? '\\' : '/';
                        output.Add(path.TrimEnd('\\', '/') + separator + child.TrimStart('\\', '/'));
                        return true;
                    }
                case "resolve-path":
                    {
                        string path = Script.Text(First(p, "Path", positional, 0));
                        string local = MailStore.LocalPath(path);
                        if (!File.Exists(local) && !Directory.Exists(local))
                        {
                            NotFound(s, name, path);
                            return true;
                        }
                        var resolved = new PSObject(null);
                        resolved.Add("Path", local);
                        resolved.Add("ProviderPath", local);
                        output.Add(resolved);
                        return true;
                    }
                case "rename-item":
                    {
                        string path = MailStore.LocalPath(Script.Text(First(p, "Path", positional, 0)));
                        string target = Script.Text(First(p, "NewName", positional, 1));
                        target = target.IndexOfAny(new[] { '\\', '/' }) >= 0 ? MailStore.LocalPath(target) : Path.Combine(Path.GetDirectoryName(path), target);
                        if (File.Exists(path))
                            File.Move(path, target);
                        else if (Directory.Exists(path))
                            Directory.Move(path, target);
                        else
                            NotFound(s, name, path);
                        return true;
                    }
                case "remove-item":
                    {
                        foreach (string path in Script.Items(First(p, "Path", positional, 0)).Select(Script.Text))
                        {
                            string local = MailStore.LocalPath(path);
                            if (File.Exists(local))
                                File.Delete(local);
                            else if (Directory.Exists(local))
                                Directory.Delete(local, p.ContainsKey("Recurse"));
                            else
                                NotFound(s, name, path);
                        }
                        return true;
                    }
                case "md":
                case "mkdir":
                case "new-item":
                    {
                        string path = Script.Text(First(p, "Path", positional, 0));
                        if (name.Equals("new-item", StringComparison.OrdinalIgnoreCase) && !Script.Text(Named(p, "ItemType")).Equals("Directory", StringComparison.OrdinalIgnoreCase))
                            return false;
                        output.Add(Directory.CreateDirectory(MailStore.LocalPath(path)));
                        return true;
                    }
                case "new-variable":
                    {
                        string variable = Script.Text(First(p, "Name", positional, 0));
                        if (s.Vars.ContainsKey(variable))
                            Script.Error(s, new ErrorRecord(new RuntimeException("A variable with name '" + variable + "' already exists."), "VariableAlreadyExists", ErrorCategory.ResourceExists, variable) { Activity = "New-Variable" }, false);
                        else
                            s.Vars[variable] = First(p, "Value", positional, 1);
                        return true;
                    }
                case "write-output":
                    output.AddRange(positional.Concat(p.ContainsKey("InputObject") ? new[] { p["InputObject"] } : new object[0]).SelectMany(Script.Items));
                    return true;
                case "start-job":
                    {
                        var block = (ScriptBlock)Script.Base(First(p, "ScriptBlock", positional, 0));
                        object[] args = Script.Items(Named(p, "ArgumentList")).ToArray();
                        output.Add(new ScriptJob(p.ContainsKey("Name") ? Script.Text(p["Name"]) : null, job =>
                        {
                            var scope = new Script.Scope { Vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), Stream = job.Error, User = s.User };
                            scope.Vars["Error"] = scope.Errors;
                            scope.Vars["args"] = args;
                            block.Body(scope, job.Output);
                        }));
                        return true;
                    }
                case "get-job":
                    output.AddRange(Jobs(p, null));
                    return true;
                case "receive-job":
                    foreach (ScriptJob job in Jobs(p, input))
                    {
                        lock (job.Output)
                        {
                            output.AddRange(job.Output);
                            job.Output.Clear();
                        }
                    }
                    return true;
                case "remove-job":
                    foreach (ScriptJob job in Jobs(p, input))
                        lock (ScriptJob.All)
                            ScriptJob.All.Remove(job);
                    return true;
            }
            return false;
        }
    }
}
