/*
 * Runs ls for one path as a given user, gathers the output chunks into one native buffer, and
 * parses that buffer into result entries on the first TryRead call after the command has
 * succeeded. The parsed list and its status are cached under a lock, so later calls return them
 * without parsing again. Close and Dispose free the gathered buffer, so any parse must happen
 * before either is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Daldevel.Ard.Native;
using Daldevel.Vnc.Native;

using Buffer = Daldevel.Ard.Native.Buffer;

namespace Daldevel.Ard
{
    public class LsCommandTask : UnixCommandTask
    {
        public enum Status
        {
            InvalidState,
            NotPermitted,
            Ok
        }

        /// <summary>
        /// -l gives long lines, -A includes dot entries but not . and .., -n prints numeric user
        /// and group ids, and the pattern after -D sets the long-format timestamp layout that each
        /// output line carries.
        /// </summary>
        private const string ls = "ls -lAnBD %Y-%m-%dT%H:%M:%S%z";

        private Buffer? payload;
        private List<LsCommandTaskResult>? results;
        private Status state;

        public string Path { get; private set; }

        private readonly object resultLock = new object();

        public LsCommandTask(string path, string username) : base(ls + " " + QuoteArgument(path), username)
        {
            Path = path;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' (close, escaped
        /// quote, reopen), so the shell sees one word: a'b becomes 'a'\''b'. Null or empty is
        /// returned as is, which leaves only a trailing space after the ls options.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return "'" + value.Replace("'", "'\\''") + "'";
        }

        public override void Dispose()
        {
            base.Dispose();
            payload?.Dispose();
            payload = null;
        }
        public override void Close()
        {
            base.Close();
            payload?.Dispose();
            payload = null;
        }

        internal override void OnOutput(Buffer payload)
        {
            base.OnOutput(payload);
            // The first chunk is copied into a new Buffer and later chunks are appended to it, so
            // the buffer holds the whole output in arrival order.
            if (this.payload == null)
            {
                this.payload = new Buffer(payload);
            }
            else
            {
                this.payload.Concat(payload);
            }
        }

        public Status TryRead(out IEnumerable<LsCommandTaskResult> result)
        {
            result = Enumerable.Empty<LsCommandTaskResult>();
            // Parsing waits until the command has reached Succeeded; before that the caller gets
            // an empty sequence and InvalidState.
            if (CurrentState != State.Succeeded)
            {
                return Status.InvalidState;
            }

            lock (resultLock)
            {
                // After the first parse the same list and status are returned, even if the task
                // has since been closed.
                if (results != null)
                {
                    result = results;
                    return state;
                }

                // Close and Dispose free the payload, so a task closed before its first read has
                // nothing left to parse.
                if (Closed)
                {
                    return Status.InvalidState;
                }

                results = new List<LsCommandTaskResult>();
                state = Status.Ok;

                var firstLine = true;

                var len = payload.Data(out var data);
                using (var reader = new StringReader(data.FromCString((int)len)))
                {
                    string? line;
                    while (null != (line = reader.ReadLine()))
                    {
                        // Only the first line is checked, case-insensitively, for the permission
                        // message; on a match the list stays empty and the status is NotPermitted.
                        if (firstLine)
                        {
                            if (line.ToLower().Contains("operation not permitted"))
                            {
                                state = Status.NotPermitted;
                                break;
                            }
                            firstLine = false;
                        }
                        // Lines for which Parse returns null are dropped.
                        var parsed = LsCommandTaskResult.Parse(line);
                        if (parsed != null)
                        {
                            results.Add(parsed);
                        }
                    }
                }
            }

            result = results;
            return state;
        }
    }
}
