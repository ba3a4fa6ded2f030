// Stand-in for PowerShell's script engine (System.Management.Automation): runs the script text that the mailbox
// parts send. It knows the language those scripts use: statements (if/else, for, foreach, do/while, try/catch,
// throw), pipelines of commands with -Name value and positional arguments, expressions with the comparison, logical,
// arithmetic and -as operators, variables ($Error, $_, $Global:), strings with $var and $(...), member and index
// access with member enumeration, .NET methods, and [Type]::Member calls and assignments into the parts' own classes.
// Mail-server commands go to MailStore; the few engine commands (New-PSSession, Invoke-Command, Where-Object,
// Compare-Object, Measure-Object, Select-Object, New-Object, Get-ChildItem, Get-Item, Test-Path ...) run here.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Text;

namespace System.Management.Automation
{
    internal delegate object Expr(Script.Scope s);
    internal delegate void Stmt(Script.Scope s, List<object> output);

    internal sealed class ScriptBlock
    {
        internal Stmt Body;
        internal string Text;
        public override string ToString() { return Text; }
    }

    internal sealed class LoopBreak : Exception
    {
    }

    internal sealed class ScriptThrow : Exception
    {
        internal ScriptThrow(ErrorRecord record) : base(record.Exception.Message) { Record = record; }
        internal ErrorRecord Record;
    }

    internal static class Script
    {
        internal sealed class Scope
        {
            internal Dictionary<string, object> Vars;
            internal List<ErrorRecord> Errors = new List<ErrorRecord>();
            internal IList<ErrorRecord> Stream;
            internal string User;
            internal int TryDepth;
            internal Dictionary<string, ScriptBlock> Functions = new Dictionary<string, ScriptBlock>(StringComparer.OrdinalIgnoreCase);
            internal HostSession Session;
            internal Func<bool> Stopping = () => false;

            /// <summary>A scope of its own variables (a function's, a job's, a session's) that shares the error lists.</summary>
            internal Scope Child(Dictionary<string, object> vars)
            {
                vars["Error"] = Errors;
                return new Scope { Vars = vars, Errors = Errors, Stream = Stream, User = User, Functions = Functions, Session = Session, Stopping = Stopping };
            }
        }

        internal static Collection<PSObject> Run(IEnumerable<Command> commands, Runspace runspace, IList<ErrorRecord> errors, Func<bool> stopping)
        {
            var scope = new Scope { Vars = runspace.Variables, Stream = errors, User = runspace.User, Stopping = stopping };
            scope.Vars["Error"] = scope.Errors;
            var output = new List<object>();
            foreach (Command c in commands)
            {
                if (c.IsScript)
                {
                    Stmt body = new Parser(c.CommandText).ParseScript();
                    try
                    {
                        body(scope, output);
                    }
                    catch (ScriptThrow t)
                    {
                        errors.Add(t.Record);
                        throw new RuntimeException(t.Message);
                    }
                }
                else
                {
                    var args = c.Parameters.ToDictionary(p => p.Name, p => p.Value, StringComparer.OrdinalIgnoreCase);
                    output.AddRange(Commands.Invoke(scope, c.CommandText, args, new List<object>(), null));
                }
            }
            return new Collection<PSObject>(output.Select(o => o as PSObject ?? new PSObject(o)).ToList());
        }

        // ---- values ----

        internal static bool IsList(object v) { return v is IList && !(v is string); }

        internal static IEnumerable<object> Items(object v)
        {
            if (v == null) { return new object[0]; }
            return IsList(v) ? ((IList)v).Cast<object>() : new[] { v };
        }

        /// <summary>Pipeline results as a value: nothing is null, one item is itself, more are an array.</summary>
        internal static object Unwrap(List<object> items)
        {
            return items.Count == 0 ? null : items.Count == 1 ? items[0] : items.ToArray();
        }

        internal static object Base(object v) { var p = v as PSObject; return p != null && p.BaseObject != null ? p.BaseObject : v; }

        internal static bool True(object v)
        {
            v = Base(v);
            if (v == null) { return false; }
            if (v is bool) { return (bool)v; }
            if (v is string) { return ((string)v).Length > 0; }
            if (v is int || v is long || v is double) { return System.Convert.ToDouble(v) != 0; }
            if (IsList(v)) { var l = (IList)v; return l.Count > 1 || (l.Count == 1 && True(l[0])); }
            return true;
        }

        internal static string Text(object v)
        {
            v = Base(v);
            if (v == null) { return ""; }
            if (v is bool) { return (bool)v ? "True" : "False"; }
            if (IsList(v)) { return string.Join(" ", Items(v).Select(Text)); }
            return System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static bool IsNumber(object v) { return v is int || v is long || v is double || v is uint || v is float || v is ulong; }

        internal static object Convert(object v, Type t)
        {
            v = Base(v);
            if (t == typeof(object)) { return v; }
            if (t == typeof(void)) { return null; }
            if (t == typeof(char[]) && v is string) { return ((string)v).ToCharArray(); }
            if (t.IsArray && t.IsInstanceOfType(v)) { return v; }
            if (t.IsArray)
            {
                if (v == null) { return null; }
                Type e = t.GetElementType();
                object[] items = Items(v).ToArray();
                Array a = Array.CreateInstance(e, items.Length);
                for (int i = 0; i < items.Length; i++) { a.SetValue(Convert(items[i], e), i); }
                return a;
            }
            if (t == typeof(ArrayList)) { return v == null ? null : new ArrayList(Items(v).ToArray()); }
            if (v == null) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
            if (t.IsInstanceOfType(v)) { return v; }
            if (t == typeof(string)) { return Text(v); }
            if (t == typeof(bool)) { return True(v); }
            if (t == typeof(char[])) { return Text(v).ToCharArray(); }
            if (t == typeof(char) && v is string && ((string)v).Length == 1) { return ((string)v)[0]; }
            if (t.IsEnum) { return Enum.Parse(t, Text(v), true); }
            if (IsList(v) && ((IList)v).Count == 1) { return Convert(((IList)v)[0], t); }
            if (t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(uint))
            {
                double d = v is string ? double.Parse((string)v, CultureInfo.InvariantCulture) : System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(t == typeof(double) ? d : Math.Round(d, MidpointRounding.ToEven), t, CultureInfo.InvariantCulture);
            }
            return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        internal static bool Equal(object a, object b)
        {
            a = Base(a); b = Base(b);
            if (a == null || b == null) { return a == null && b == null; }
            if (IsNumber(a) && (IsNumber(b) || b is string))
            {
                double d;
                return double.TryParse(Text(b), NumberStyles.Float, CultureInfo.InvariantCulture, out d) && System.Convert.ToDouble(a) == d;
            }
            if (a is bool) { return (bool)a == True(b); }
            if (a is string || b is string) { return string.Equals(Text(a), Text(b), StringComparison.OrdinalIgnoreCase); }
            return a.Equals(b);
        }

        internal static int Compare(object a, object b)
        {
            a = Base(a); b = Base(b);
            if (IsNumber(a) || IsNumber(b)) { return System.Convert.ToDouble(Convert(a, typeof(double))).CompareTo(System.Convert.ToDouble(Convert(b, typeof(double)))); }
            return string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
        }

        internal static object Binary(string op, object a, object b)
        {
            switch (op)
            {
                case "-and": return True(a) && True(b);
                case "-or": return True(a) || True(b);
                case "-eq": return IsList(a) ? Items(a).Where(x => Equal(x, b)).ToArray() : (object)Equal(a, b);
                case "-ne": return IsList(a) ? Items(a).Where(x => !Equal(x, b)).ToArray() : (object)!Equal(a, b);
                case "-lt": return Compare(a, b) < 0;
                case "-le": return Compare(a, b) <= 0;
                case "-gt": return Compare(a, b) > 0;
                case "-ge": return Compare(a, b) >= 0;
                case "-contains": return Items(a).Any(x => Equal(x, b));
                case "-notcontains": return !Items(a).Any(x => Equal(x, b));
                case "-as":
                    try { return Convert(a, (Type)b); }
                    catch (Exception) { return null; }
                case "+":
                    if (IsList(a)) { return Items(a).Concat(Items(b)).ToArray(); }
                    if (Base(a) is string) { return Text(a) + Text(b); }
                    if (a == null) { return b; }
                    return Arith(a, b, (x, y) => x + y);
                case "-": return Arith(a, b, (x, y) => x - y);
                case "*": return Arith(a, b, (x, y) => x * y);
                case "/":
                case "%":
                    double divisor = System.Convert.ToDouble(Convert(b, typeof(double)));
                    if (divisor == 0) { throw Fail("Attempted to divide by zero.", "RuntimeException", ErrorCategory.NotSpecified, null); }
                    return op == "/" ? System.Convert.ToDouble(Convert(a, typeof(double))) / divisor : Arith(a, b, (x, y) => x % y);
                case "-f": return string.Format(CultureInfo.CurrentCulture, Text(a), Items(b).Select(Base).ToArray());
                case "-replace":
                    object[] pair = Items(b).ToArray();
                    return System.Text.RegularExpressions.Regex.Replace(Text(a), Text(pair.ElementAtOrDefault(0)), Text(pair.ElementAtOrDefault(1)), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            throw new NotSupportedException("Operator " + op);
        }

        private static object Arith(object a, object b, Func<double, double, double> f)
        {
            double r = f(System.Convert.ToDouble(Convert(a, typeof(double))), System.Convert.ToDouble(Convert(b, typeof(double))));
            if (Base(a) is double || Base(b) is double || r != Math.Floor(r)) { return r; }
            return Math.Abs(r) <= int.MaxValue ? (object)(int)r : (long)r;
        }

        // ---- members ----

        internal static Type FindType(string name)
        {
            string n = name.Trim();
            int rank = 0;
            while (n.EndsWith("[]")) { n = n.Substring(0, n.Length - 2); rank++; }
            Type t;
            switch (n.ToLowerInvariant())
            {
                case "string": t = typeof(string); break;
                case "int": t = typeof(int); break;
                case "long": t = typeof(long); break;
                case "double": t = typeof(double); break;
                case "bool": t = typeof(bool); break;
                case "void": t = typeof(void); break;
                case "object": t = typeof(object); break;
                case "array": t = typeof(object[]); break;
                default:
                    t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n, false, true)).FirstOrDefault(x => x != null)
                        ?? Type.GetType("System." + n, false, true);
                    break;
            }
            if (t == null) { throw Fail("Unable to find type [" + name + "].", "TypeNotFound", ErrorCategory.InvalidOperation, name); }
            for (int i = 0; i < rank; i++) { t = t.MakeArrayType(); }
            return t;
        }

        internal static ScriptThrow Fail(string message, string id, ErrorCategory category, object target)
        {
            return new ScriptThrow(new ErrorRecord(new RuntimeException(message), id, category, target));
        }

        private const BindingFlags Instance = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        private const BindingFlags Static = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;

        internal static object GetMember(object target, string name)
        {
            if (target is Type)
            {
                var t = (Type)target;
                PropertyInfo sp = t.GetProperty(name, Static);
                if (sp != null) { return sp.GetValue(null); }
                FieldInfo sf = t.GetField(name, Static);
                if (sf != null) { return sf.GetValue(null); }
                throw Fail("The static member " + name + " was not found on [" + t.FullName + "].", "PropertyNotFound", ErrorCategory.InvalidOperation, name);
            }
            if (IsList(target))
            {
                if (string.Equals(name, "Count", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Length", StringComparison.OrdinalIgnoreCase))
                {
                    return ((IList)target).Count;
                }
                var results = new List<object>();
                foreach (object item in (IList)target)
                {
                    object v = GetMember(item, name);
                    if (IsList(v)) { results.AddRange(Items(v)); }
                    else if (v != null) { results.Add(v); }
                }
                return Unwrap(results);
            }
            if (target == null) { return string.Equals(name, "Count", StringComparison.OrdinalIgnoreCase) ? (object)0 : null; }
            var ps = target as PSObject;
            if (ps != null)
            {
                PSPropertyInfo p = ps.Properties[name];
                if (p != null) { return p.Value; }
                if (ps.BaseObject == null) { return string.Equals(name, "Count", StringComparison.OrdinalIgnoreCase) ? (object)1 : null; }
                target = ps.BaseObject;
            }
            if (target is Guid && string.Equals(name, "Guid", StringComparison.OrdinalIgnoreCase)) { return target.ToString(); }
            PropertyInfo pi = target.GetType().GetProperty(name, Instance);
            if (pi != null && pi.GetIndexParameters().Length == 0) { return pi.GetValue(target); }
            FieldInfo fi = target.GetType().GetField(name, Instance);
            if (fi != null) { return fi.GetValue(target); }
            if (string.Equals(name, "Count", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Length", StringComparison.OrdinalIgnoreCase)) { return 1; }
            return null;
        }

        internal static void SetMember(object target, string name, object value)
        {
            var t = target as Type;
            if (t != null)
            {
                PropertyInfo sp = t.GetProperty(name, Static);
                if (sp != null) { sp.SetValue(null, Convert(value, sp.PropertyType)); return; }
                FieldInfo sf = t.GetField(name, Static);
                if (sf != null) { sf.SetValue(null, Convert(value, sf.FieldType)); return; }
            }
            throw Fail("The property '" + name + "' cannot be found on this object.", "PropertyNotFound", ErrorCategory.InvalidOperation, name);
        }

        internal static object Index(object target, object index)
        {
            target = Base(target);
            if (target == null) { throw Fail("Cannot index into a null array.", "NullArray", ErrorCategory.InvalidOperation, null); }
            if (IsList(target))
            {
                int i = (int)Convert(index, typeof(int));
                var l = (IList)target;
                if (i < 0) { i += l.Count; }
                return i >= 0 && i < l.Count ? l[i] : null;
            }
            if (target is string) { return ((string)target)[(int)Convert(index, typeof(int))]; }
            return (int)Convert(index, typeof(int)) == 0 ? target : null;
        }

        internal static void SetIndex(object target, object index, object value)
        {
            var a = Base(target) as Array;
            if (a != null)
            {
                a.SetValue(Convert(value, a.GetType().GetElementType()), (int)Convert(index, typeof(int)));
                return;
            }
            var l = Base(target) as IList;
            if (l == null) { throw Fail("Unable to index into an object of this type.", "CannotIndex", ErrorCategory.InvalidOperation, null); }
            l[(int)Convert(index, typeof(int))] = value;
        }

        internal static object Call(object target, string name, object[] args)
        {
            bool isStatic = target is Type;
            Type type = isStatic ? (Type)target : Base(target)?.GetType();
            if (type == null) { throw Fail("You cannot call a method on a null-valued expression.", "InvokeMethodOnNull", ErrorCategory.InvalidOperation, null); }
            object self = isStatic ? null : Base(target);
            var methods = type.GetMethods(isStatic ? Static : Instance).Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
            if (!isStatic && self is IList)
            {
                methods = methods.Concat(typeof(IList).GetMethods().Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)));
            }
            foreach (MethodInfo m in methods.OrderByDescending(m => Score(m, args)))
            {
                ParameterInfo[] ps = m.GetParameters();
                bool paramsArray = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
                if (ps.Length != args.Length && !(paramsArray && args.Length >= ps.Length - 1)) { continue; }
                try
                {
                    var converted = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                    {
                        if (paramsArray && i == ps.Length - 1 && !(args.Length == ps.Length && (Base(args[i]) is string && ps[i].ParameterType == typeof(char[]) || IsList(args[i]))))
                        {
                            converted[i] = Convert(args.Skip(i).ToArray(), ps[i].ParameterType);
                        }
                        else
                        {
                            converted[i] = Convert(args[i], ps[i].ParameterType);
                        }
                    }
                    try { return m.Invoke(self, converted); }
                    catch (TargetInvocationException e) { throw Fail(e.InnerException.Message, "MethodInvocationException", ErrorCategory.NotSpecified, name); }
                }
                catch (ScriptThrow) { throw; }
                catch (Exception) { }
            }
            if (!isStatic && IsList(self))
            {
                var results = new List<object>();
                foreach (object item in (IList)self)
                {
                    object v = Call(item, name, args);
                    if (IsList(v)) { results.AddRange(Items(v)); } else { results.Add(v); }
                }
                return results.ToArray();
            }
            throw Fail("Method invocation failed because [" + type.FullName + "] does not contain a method named '" + name + "'.", "MethodNotFound", ErrorCategory.InvalidOperation, name);
        }

        private static int Score(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            int score = ps.Length == args.Length ? 10 : 0;
            for (int i = 0; i < Math.Min(ps.Length, args.Length); i++)
            {
                object a = Base(args[i]);
                if (a != null && ps[i].ParameterType == a.GetType()) { score += 2; }
            }
            return score;
        }

        /// <summary>Runs a statement list; an error not caught by try stops only under ErrorActionPreference Stop.</summary>
        internal static void Error(Scope s, ErrorRecord record, bool stop)
        {
            if (stop || Text(s.Vars.ContainsKey("ErrorActionPreference") ? s.Vars["ErrorActionPreference"] : "").Equals("Stop", StringComparison.OrdinalIgnoreCase))
            {
                throw new ScriptThrow(record);
            }
            s.Errors.Insert(0, record);
            s.Stream.Add(record);
        }
    }

    /// <summary>Commands of the engine itself; the others go to the mail server.</summary>
    internal static class Commands
    {
        internal static List<object> Invoke(Script.Scope s, string name, Dictionary<string, object> p, List<object> positional, List<object> input, List<object> sink = null)
        {
            var output = new List<object>();
            object v;
            if (s.Functions.TryGetValue(name, out ScriptBlock function))
            {
                Script.Scope call = s.Child(new Dictionary<string, object>(s.Vars, StringComparer.OrdinalIgnoreCase));
                call.Vars["args"] = positional.ToArray();
                call.Vars["PSBoundParameters"] = p;
                function.Body(call, sink ?? output);
                return output;
            }
            switch (name.ToLowerInvariant())
            {
                case "set-variable":
                    s.Vars[Script.Text(p["Name"])] = p.TryGetValue("Value", out v) ? v : null;
                    return output;
                case "set-executionpolicy":
                case "import-pssession":
                case "out-null":
                    return output;
                case "remove-pssession":
                    HostCommands.Close(p, positional);
                    return output;
                case "start-sleep":
                    Threading.Thread.Sleep((int)Script.Convert(p.TryGetValue("m", out v) || p.TryGetValue("Milliseconds", out v) ? v : 0, typeof(int)));
                    return output;
                case "new-pssession":
                    if (p.ContainsKey("ComputerName"))
                    {
                        output.Add(HostCommands.Session(p));
                        return output;
                    }
                    {
                        var uri = new Uri(Script.Text(p["ConnectionUri"]));
                        var credential = Script.Base(p["Credential"]) as PSCredential;
                        try
                        {
                            s.User = MailStore.Connect(uri.Host, credential);
                        }
                        catch (Remoting.PSRemotingTransportException e)
                        {
                            throw new ScriptThrow(new ErrorRecord(e, "PSSessionOpenFailed", ErrorCategory.OpenError, uri.ToString()) { Activity = "New-PSSession" });
                        }
                        var session = new PSObject(null);
                        session.Add("Name", p.TryGetValue("Name", out v) ? Script.Text(v) : "Session1");
                        session.Add("ComputerName", uri.Host);
                        session.Add("State", "Opened");
                        session.Add("Availability", "Available");
                        output.Add(session);
                        return output;
                    }
                case "invoke-command":
                    {
                        var block = (ScriptBlock)Script.Base(p.TryGetValue("ScriptBlock", out v) || p.TryGetValue("Script", out v) ? v : positional[0]);
                        var session = p.TryGetValue("Session", out v) ? Script.Base(v) as HostSession : null;
                        if (session != null)
                        {
                            // A session keeps its own variables between calls; -ArgumentList is its $args.
                            Script.Scope remote = s.Child(session.Vars);
                            remote.Session = session;
                            remote.Vars["args"] = p.TryGetValue("ArgumentList", out v) ? Script.Items(v).ToArray() : new object[0];
                            block.Body(remote, output);
                            return output;
                        }
                        bool hadArgs = s.Vars.TryGetValue("args", out object oldArgs);
                        if (p.TryGetValue("ArgumentList", out v)) { s.Vars["args"] = Script.Items(v).ToArray(); }
                        try { block.Body(s, output); }
                        finally { if (hadArgs) { s.Vars["args"] = oldArgs; } else { s.Vars.Remove("args"); } }
                        return output;
                    }
                case "where-object":
                case "where":
                    {
                        var block = (ScriptBlock)Script.Base(p.TryGetValue("FilterScript", out v) ? v : positional[0]);
                        object saved = s.Vars.TryGetValue("_", out v) ? v : null;
                        foreach (object item in input ?? new List<object>())
                        {
                            s.Vars["_"] = item;
                            var r = new List<object>();
                            block.Body(s, r);
                            if (Script.True(Script.Unwrap(r))) { output.Add(item); }
                        }
                        s.Vars["_"] = saved;
                        return output;
                    }
                case "compare-object":
                    {
                        object reference = p.TryGetValue("ReferenceObject", out v) ? v : positional.ElementAtOrDefault(0);
                        object difference = p.TryGetValue("DifferenceObject", out v) ? v : positional.ElementAtOrDefault(1);
                        if (reference == null || difference == null)
                        {
                            Script.Error(s, new ErrorRecord(new ArgumentException("Cannot bind argument to parameter because it is null."), "ParameterArgumentValidationErrorNullNotAllowed", ErrorCategory.InvalidData, null) { Activity = name }, false);
                            return output;
                        }
                        var r = Script.Items(reference).ToList();
                        var d = Script.Items(difference).ToList();
                        foreach (object x in d.Where(x => !r.Any(y => Script.Equal(y, x)))) { output.Add(Side(x, "=>")); }
                        foreach (object x in r.Where(x => !d.Any(y => Script.Equal(y, x)))) { output.Add(Side(x, "<=")); }
                        return output;
                    }
                case "measure-object":
                case "measure":
                    {
                        string property = Script.Text(p.TryGetValue("Property", out v) ? v : positional.ElementAtOrDefault(0));
                        // A switch followed by a word (measure -Sum length) took the word, which is the property.
                        foreach (string key in new[] { "Sum", "Average" }.Where(k => p.ContainsKey(k) && !(p[k] is bool))) { property = Script.Text(p[key]); }
                        var values = (input ?? new List<object>()).Select(x => property == "" ? x : HostCommands.Property(x, property));
                        var numbers = values.Where(x => x != null).Select(x => (double)Script.Convert(x, typeof(double))).ToList();
                        var m = new PSObject(null);
                        m.Add("Count", numbers.Count);
                        m.Add("Average", p.ContainsKey("Average") && numbers.Count > 0 ? (object)numbers.Average() : null);
                        m.Add("Sum", p.ContainsKey("Sum") ? (object)numbers.Sum() : null);
                        output.Add(m);
                        return output;
                    }
                case "select-object":
                case "select":
                    if (p.ContainsKey("Unique"))
                    {
                        foreach (object item in input ?? new List<object>())
                        {
                            if (!output.Any(o => ReferenceEquals(o, item) || Script.Text(o) == Script.Text(item))) { output.Add(item); }
                        }
                        return output;
                    }
                    break;
                case "new-object":
                    {
                        Type t = Script.FindType(Script.Text(p.TryGetValue("TypeName", out v) ? v : positional[0]));
                        object arg = p.TryGetValue("ArgumentList", out v) ? v : positional.ElementAtOrDefault(1);
                        output.Add(t.IsArray ? Array.CreateInstance(t.GetElementType(), (int)Script.Convert(arg, typeof(int))) : Activator.CreateInstance(t, Script.Items(arg).ToArray()));
                        return output;
                    }
                case "get-childitem":
                case "gci":
                    {
                        string path = Script.Text(p.TryGetValue("Path", out v) ? v : positional[0]);
                        output.AddRange(HostCommands.ChildItems(s, path, p));
                        return output;
                    }
                case "get-item":
                    {
                        string path = Script.Text(p.TryGetValue("Path", out v) ? v : positional[0]);
                        string local = MailStore.LocalPath(path);
                        if (File.Exists(local)) { output.Add(new FileInfo(local)); }
                        else if (Directory.Exists(local)) { output.Add(new DirectoryInfo(local)); }
                        else { Script.Error(s, new ErrorRecord(new ItemNotFoundException("Cannot find path '" + path + "' because it does not exist."), "PathNotFound", ErrorCategory.ObjectNotFound, path) { Activity = "Get-Item" }, false); }
                        return output;
                    }
                case "test-path":
                    {
                        string local = MailStore.LocalPath(Script.Text(p.TryGetValue("Path", out v) ? v : positional[0]));
                        output.Add(File.Exists(local) || Directory.Exists(local));
                        return output;
                    }
            }
            if (HostCommands.Invoke(s, name, p, positional, input, output)) { return output; }
            var errors = new List<ErrorRecord>();
            var args = new Dictionary<string, object>(p, StringComparer.OrdinalIgnoreCase);
            args.Remove("ErrorAction");
            foreach (var key in args.Keys.ToList()) { args[key] = Script.Base(args[key]); }
            output.AddRange(MailStore.Invoke(s.User, name, args, input?.Select(o => o as PSObject ?? new PSObject(o)).ToList(), errors));
            bool stop = p.TryGetValue("ErrorAction", out v) && Script.Text(v).Equals("Stop", StringComparison.OrdinalIgnoreCase);
            foreach (ErrorRecord e in errors)
            {
                e.Activity = name;
                Script.Error(s, e, stop);
            }
            return output;
        }

        private static PSObject Side(object x, string side)
        {
            var o = new PSObject(null);
            o.Add("InputObject", x);
            o.Add("SideIndicator", side);
            return o;
        }
    }

    public class ItemNotFoundException : RuntimeException
    {
        public ItemNotFoundException(string message) : base(message) { }
    }

    /// <summary>Parses script text into statements and expressions that run on a Script.Scope.</summary>
    internal sealed class Parser
    {
        private readonly string src;
        private int pos;
        private int parens;

        internal Parser(string text) { src = text; }

        private char Cur { get { return pos < src.Length ? src[pos] : '\0'; } }
        private char At(int k) { return pos + k < src.Length ? src[pos + k] : '\0'; }

        private ScriptThrow Error(string what)
        {
            int line = src.Take(pos).Count(c => c == '\n') + 1;
            return Script.Fail("At line:" + line + " char:" + (pos - src.LastIndexOf('\n', Math.Max(0, pos - 1))) + " " + what, "ParseError", ErrorCategory.ParserError, null);
        }

        /// <summary>Skips blanks and comments; newlines too inside parentheses or when asked.</summary>
        private void Skip(bool newlines = false)
        {
            while (pos < src.Length)
            {
                char c = src[pos];
                if (c == ' ' || c == '\t' || c == '\r' || ((newlines || parens > 0) && c == '\n')) { pos++; }
                else if (c == '`' && At(1) == '\n') { pos += 2; }
                else if (c == '`' && At(1) == '\r') { pos += 3; }
                else if (c == '#') { while (pos < src.Length && src[pos] != '\n') { pos++; } }
                else { break; }
            }
        }

        private bool Accept(string s)
        {
            Skip();
            if (string.Compare(src, pos, s, 0, s.Length, StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (char.IsLetter(s[s.Length - 1]) && IsWordChar(At(s.Length))) { return false; }
                pos += s.Length;
                return true;
            }
            return false;
        }

        private void Expect(string s)
        {
            if (!Accept(s)) { throw Error("Missing '" + s + "'."); }
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '-'; }

        private string Word()
        {
            int start = pos;
            while (IsWordChar(Cur) || Cur == '.') { pos++; }
            return src.Substring(start, pos - start);
        }

        internal Stmt ParseScript()
        {
            Stmt body = Statements('\0');
            Skip(true);
            if (pos < src.Length) { throw Error("Unexpected token '" + Cur + "'."); }
            return body;
        }

        private Stmt Statements(char end)
        {
            var list = new List<Stmt>();
            while (true)
            {
                Skip(true);
                while (Cur == ';') { pos++; Skip(true); }
                if (pos >= src.Length || Cur == end) { break; }
                if (list.Count == 0 && AtParamBlock()) { list.Add(ParamBlock()); continue; }
                list.Add(Statement());
                Skip();
                if (Cur == ';' || Cur == '\n') { pos++; }
                else if (Cur != end && pos < src.Length) { throw Error("Unexpected token '" + Cur + "' in statement."); }
            }
            return (s, o) => { foreach (Stmt st in list) { if (s.Stopping()) { throw new PipelineStoppedException(); } st(s, o); } };
        }

        private bool AtParamBlock()
        {
            int saved = pos;
            bool found = Accept("param") && Cur == '(';
            pos = saved;
            return found;
        }

        /// <summary>param([type]$name [= default], ...): binds the arguments ($args, or by name) to the block's variables.</summary>
        private Stmt ParamBlock()
        {
            Expect("param");
            Expect("(");
            parens++;
            var names = new List<Tuple<string, string, Expr>>();
            Skip();
            while (Cur != ')')
            {
                string type = null;
                if (Cur == '[' && TypeAhead(out type)) { Skip(); }
                Expect("$");
                string name = VarName();
                Expr value = Accept("=") ? Binary(0) : null;
                names.Add(Tuple.Create(name, type, value));
                if (!Accept(",")) { break; }
                Skip();
            }
            parens--;
            Expect(")");
            return (s, o) =>
            {
                var args = Script.Items(s.Vars.TryGetValue("args", out object a) ? a : null).ToList();
                var bound = s.Vars.TryGetValue("PSBoundParameters", out object b) ? b as IDictionary<string, object> : null;
                int next = 0;
                foreach (var n in names)
                {
                    object v = bound != null && bound.TryGetValue(n.Item1, out object named) ? named : next < args.Count ? args[next++] : n.Item3?.Invoke(s);
                    s.Vars[n.Item1] = n.Item2 == null ? v : Script.Convert(v, Script.FindType(n.Item2));
                }
                s.Vars["args"] = args.Skip(next).ToArray();
            };
        }

        private Stmt Block()
        {
            Skip(true);
            Expect("{");
            int saved = parens;
            parens = 0;
            Stmt body = Statements('}');
            parens = saved;
            Expect("}");
            return body;
        }

        private Expr Condition()
        {
            Skip();
            Expect("(");
            parens++;
            Expr e = PipelineExpr();
            Skip();
            parens--;
            Expect(")");
            return e;
        }

        /// <summary>Looks past blank lines for a keyword (else, catch); restores the position when it is not there.</summary>
        private bool AcceptAfterLines(string keyword)
        {
            int saved = pos;
            Skip(true);
            if (Accept(keyword)) { return true; }
            pos = saved;
            return false;
        }

        private Stmt Statement()
        {
            Skip();
            int start = pos;
            string word = char.IsLetter(Cur) ? Word().ToLowerInvariant() : "";
            switch (word)
            {
                case "if":
                    {
                        var branches = new List<Tuple<Expr, Stmt>> { Tuple.Create(Condition(), Block()) };
                        Stmt otherwise = null;
                        while (true)
                        {
                            if (AcceptAfterLines("elseif")) { branches.Add(Tuple.Create(Condition(), Block())); continue; }
                            if (AcceptAfterLines("else")) { otherwise = Block(); }
                            break;
                        }
                        return (s, o) =>
                        {
                            foreach (var b in branches) { if (Script.True(b.Item1(s))) { b.Item2(s, o); return; } }
                            otherwise?.Invoke(s, o);
                        };
                    }
                case "for":
                    {
                        Skip();
                        Expect("(");
                        parens++;
                        Stmt init = Accept(";") ? null : Statement();
                        if (init != null) { Expect(";"); }
                        Expr cond = Accept(";") ? null : PipelineExpr();
                        if (cond != null) { Expect(";"); }
                        Skip();
                        Stmt next = Cur == ')' ? null : Statement();
                        parens--;
                        Expect(")");
                        Stmt body = Block();
                        return (s, o) =>
                        {
                            try { for (init?.Invoke(s, o); cond == null || Script.True(cond(s)); next?.Invoke(s, o)) { body(s, o); } }
                            catch (LoopBreak) { }
                        };
                    }
                case "foreach":
                    {
                        Skip();
                        Expect("(");
                        parens++;
                        Skip();
                        Expect("$");
                        string name = VarName();
                        Expect("in");
                        Expr items = PipelineExpr();
                        parens--;
                        Expect(")");
                        Stmt body = Block();
                        return (s, o) =>
                        {
                            try { foreach (object item in Script.Items(items(s)).ToList()) { s.Vars[name] = item; body(s, o); } }
                            catch (LoopBreak) { }
                        };
                    }
                case "do":
                    {
                        Stmt body = Block();
                        Skip();
                        bool until = Accept("until");
                        if (!until) { Expect("while"); }
                        Expr cond = Condition();
                        return (s, o) =>
                        {
                            try { do { body(s, o); } while (Script.True(cond(s)) != until); }
                            catch (LoopBreak) { }
                        };
                    }
                case "while":
                    {
                        Expr cond = Condition();
                        Stmt body = Block();
                        return (s, o) =>
                        {
                            try { while (Script.True(cond(s))) { body(s, o); } }
                            catch (LoopBreak) { }
                        };
                    }
                case "try":
                    {
                        Stmt body = Block();
                        if (!AcceptAfterLines("catch")) { throw Error("The Try statement is missing its Catch or Finally block."); }
                        Stmt handler = Block();
                        return (s, o) =>
                        {
                            try
                            {
                                s.TryDepth++;
                                body(s, o);
                            }
                            catch (ScriptThrow t)
                            {
                                s.Errors.Insert(0, t.Record);
                                object saved = s.Vars.TryGetValue("_", out saved) ? saved : null;
                                s.Vars["_"] = t.Record;
                                s.TryDepth--;
                                handler(s, o);
                                s.Vars["_"] = saved;
                                return;
                            }
                            s.TryDepth--;
                        };
                    }
                case "break":
                    return (s, o) => { throw new LoopBreak(); };
                case "function":
                    {
                        Skip();
                        string name = Word();
                        int bodyStart = pos;
                        Stmt body = Block();
                        var block = new ScriptBlock { Body = body, Text = src.Substring(bodyStart, pos - bodyStart) };
                        return (s, o) => s.Functions[name] = block;
                    }
                case "throw":
                    {
                        Skip();
                        Expr e = Cur == ';' || Cur == '\n' || Cur == '}' || pos >= src.Length ? null : Expression();
                        return (s, o) =>
                        {
                            object thrown = e == null ? null : e(s);
                            string message = thrown == null ? "ScriptHalted" : Script.Text(thrown);
                            throw new ScriptThrow(new ErrorRecord(new RuntimeException(message), message, ErrorCategory.OperationStopped, null) { Activity = "" });
                        };
                    }
            }
            pos = start;
            Expr pipeline = Pipeline(out Func<Script.Scope, List<object>> run);
            var command = singleCommand;
            if (command != null)
            {
                // A command alone is a statement: a function's output goes straight to the statement's output, as it comes.
                return (s, o) => { List<object> r = command(s, null, o); lock (o) { o.AddRange(r); } };
            }
            return (s, o) => { List<object> r = run(s); lock (o) { o.AddRange(r); } };
        }

        /// <summary>A pipeline whose results are one value (as an assignment or a condition takes them).</summary>
        private Expr PipelineExpr()
        {
            return Pipeline(out Func<Script.Scope, List<object>> run);
        }

        private bool IsCommandStart()
        {
            Skip();
            if (!char.IsLetter(Cur)) { return false; }
            int saved = pos;
            string w = Word();
            pos = saved;
            return !new[] { "if", "for", "foreach", "do", "while", "try", "throw", "break", "function" }.Contains(w.ToLowerInvariant());
        }

        /// <summary>Parses expr-or-command { | command } or an assignment; run gives its output.</summary>
        private Expr Pipeline(out Func<Script.Scope, List<object>> run)
        {
            var stages = new List<Func<Script.Scope, List<object>, List<object>>>();
            Expr single = null;
            Func<Script.Scope, List<object>, List<object>, List<object>> firstCommand = null;
            Skip();
            if (IsCommandStart())
            {
                firstCommand = CommandStage();
                stages.Add((s, input) => firstCommand(s, input, null));
            }
            else
            {
                Expr first = Expression();
                Skip();
                string assign = Accept("+=") ? "+=" : (Cur == '=' && At(1) != '=') ? "=" : Accept("++") ? "++" : null;
                if (assign != null)
                {
                    if (assign == "=") { pos++; }
                    Expr target = first;
                    var lvalue = lastLValue;
                    if (lvalue == null) { throw Error("The assignment expression is not valid."); }
                    Expr value = assign == "++" ? null : PipelineExpr();
                    assignedTarget = target;
                    Func<Script.Scope, List<object>> assignment = s =>
                    {
                        object v = assign == "++" ? Script.Binary("+", target(s), 1) : value(s);
                        if (assign == "+=") { v = Script.Binary("+", target(s), v); }
                        lvalue(s, v);
                        return new List<object>();
                    };
                    run = assignment;
                    singleCommand = null;
                    return s => { assignment(s); return target(s); };
                }
                stages.Add((s, input) => Script.Items(first(s)).ToList());
                single = first;
            }
            while (true)
            {
                Skip();
                if (Cur != '|' || At(1) == '|') { break; }
                pos++;
                Skip(true);
                var next = CommandStage();
                stages.Add((s, input) => next(s, input, null));
            }
            singleCommand = stages.Count == 1 ? firstCommand : null;
            run = s =>
            {
                List<object> data = null;
                foreach (var stage in stages) { data = stage(s, data); }
                return data;
            };
            var r = run;
            if (stages.Count == 1 && single != null) { return single; }
            return s => Script.Unwrap(r(s));
        }

        private Func<Script.Scope, List<object>, List<object>, List<object>> singleCommand;

        private Func<Script.Scope, List<object>, List<object>, List<object>> CommandStage()
        {
            Skip();
            string name = Word();
            var named = new List<Tuple<string, Expr>>();
            var positional = new List<Expr>();
            while (true)
            {
                Skip();
                char c = Cur;
                if (pos >= src.Length || c == '|' || c == ';' || c == '\n' || c == ')' || c == '}') { break; }
                if (c == '-' && char.IsLetter(At(1)))
                {
                    pos++;
                    int start = pos;
                    while (char.IsLetterOrDigit(Cur) || Cur == '_') { pos++; }
                    string param = src.Substring(start, pos - start);
                    if (Cur == ':') { pos++; named.Add(Tuple.Create(param, Argument())); continue; }
                    Skip();
                    char n = Cur;
                    bool isSwitch = pos >= src.Length || n == '|' || n == ';' || n == '\n' || n == ')' || n == '}' || (n == '-' && char.IsLetter(At(1)));
                    named.Add(Tuple.Create(param, isSwitch ? (Expr)(s => true) : Argument()));
                    continue;
                }
                positional.Add(Argument());
            }
            return (s, input, sink) =>
            {
                var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var n in named) { p[n.Item1] = n.Item2(s); }
                var args = positional.Select(e => e(s)).ToList();
                return Commands.Invoke(s, name, p, args, input, sink);
            };
        }

        /// <summary>One command argument; items joined by commas make an array.</summary>
        private Expr Argument()
        {
            Expr first = ArgumentItem();
            if (Cur != ',') { return first; }
            var items = new List<Expr> { first };
            while (Accept(",")) { items.Add(ArgumentItem()); }
            return s => items.Select(e => e(s)).ToArray();
        }

        /// <summary>A value expression without operators, or a bare word.</summary>
        private Expr ArgumentItem()
        {
            Skip();
            char c = Cur;
            if (c == '$' || c == '"' || c == '\'' || c == '(' || c == '@' || c == '{' || c == '[' || char.IsDigit(c))
            {
                return Postfix(Primary());
            }
            int start = pos;
            while (pos < src.Length && !" \t\r\n;|)},".Contains(Cur)) { pos++; }
            string word = src.Substring(start, pos - start);
            return s => word;
        }

        private Action<Script.Scope, object> lastLValue;

        private static readonly string[][] Levels =
        {
            new[] { "-and", "-or" },
            new[] { "-eq", "-ne", "-lt", "-le", "-gt", "-ge", "-contains", "-notcontains", "-as", "-replace" },
            new[] { "+", "-" },
            new[] { "*", "/", "%" },
            new[] { "-f" }
        };

        /// <summary>An expression, or several joined by commas into an array.</summary>
        private Expr Expression()
        {
            Expr first = Binary(0);
            Skip();
            if (Cur != ',') { return first; }
            var items = new List<Expr> { first };
            while (Accept(",")) { Skip(true); items.Add(Binary(0)); }
            lastLValue = null;
            return s => items.Select(e => e(s)).ToArray();
        }

        private Expr Binary(int level)
        {
            if (level == Levels.Length) { return Unary(); }
            Expr left = Binary(level + 1);
            while (true)
            {
                Skip();
                string op = Levels[level].FirstOrDefault(o => (o.Length > 1 || !(At(1) == '=' || At(1) == '+' || char.IsLetter(At(1)))) && Accept(o));
                if (op == null) { return left; }
                Skip(true);
                Expr right = Binary(level + 1);
                Expr l = left;
                string o2 = op.ToLowerInvariant();
                if (o2 == "-and") { left = s => Script.True(l(s)) && Script.True(right(s)); }
                else if (o2 == "-or") { left = s => Script.True(l(s)) || Script.True(right(s)); }
                else { left = s => Script.Binary(o2, l(s), right(s)); }
                lastLValue = null;
            }
        }

        private Expr Unary()
        {
            Skip();
            if (Accept("-not") || (Cur == '!' && ++pos > 0))
            {
                Expr e = Unary();
                lastLValue = null;
                return s => !Script.True(e(s));
            }
            if (Cur == '-' && char.IsDigit(At(1)))
            {
                pos++;
                Expr e = Unary();
                return s => Script.Binary("-", 0, e(s));
            }
            int castStart = pos;
            if (Cur == '[' && TypeAhead(out string typeName))
            {
                int afterType = pos;
                Skip();
                bool isStatic = FollowedByStatic();
                if (isStatic || !(Cur == '$' || Cur == '(' || Cur == '@' || Cur == '"' || Cur == '\'' || Cur == '[' || char.IsDigit(Cur)))
                {
                    pos = isStatic ? castStart : afterType;
                    lastLValue = null;
                    return isStatic ? Postfix(Primary()) : s => Script.FindType(typeName);
                }
                Expr e = Unary();
                var variable = lastLValue;
                lastLValue = variable == null ? null : (Action<Script.Scope, object>)((s, v) => variable(s, Script.Convert(v, Script.FindType(typeName))));
                return s =>
                {
                    Type t = Script.FindType(typeName);
                    object v = e(s);
                    return Script.Convert(v, t);
                };
            }
            return Postfix(Primary());
        }

        /// <summary>Reads "[Type.Name[]]" at the position when one is there.</summary>
        private bool TypeAhead(out string name)
        {
            name = null;
            int depth = 0, i = pos;
            for (; i < src.Length; i++)
            {
                if (src[i] == '[') { depth++; }
                else if (src[i] == ']') { if (--depth == 0) { break; } }
                else if (!(char.IsLetterOrDigit(src[i]) || src[i] == '.' || src[i] == '_')) { return false; }
            }
            if (i >= src.Length || i == pos + 1) { return false; }
            name = src.Substring(pos + 1, i - pos - 1);
            pos = i + 1;
            return true;
        }

        private bool FollowedByStatic()
        {
            if (Cur == ':' && At(1) == ':') { return true; }
            return false;
        }

        private Expr Primary()
        {
            Skip();
            char c = Cur;
            lastLValue = null;
            if (c == '$' && At(1) == '(')
            {
                pos += 2;
                parens++;
                Stmt body = Statements(')');
                parens--;
                Expect(")");
                return s => { var o = new List<object>(); body(s, o); return Script.Unwrap(o); };
            }
            if (c == '@' && At(1) == '{')
            {
                pos += 2;
                int saved = parens;
                parens = 0;
                var entries = new List<Tuple<string, Expr>>();
                while (true)
                {
                    Skip(true);
                    while (Cur == ';') { pos++; Skip(true); }
                    if (Cur == '}' || pos >= src.Length) { break; }
                    string key = Word();
                    Expect("=");
                    Skip(true);
                    entries.Add(Tuple.Create(key, PipelineExpr()));
                }
                parens = saved;
                Expect("}");
                lastLValue = null;
                return s =>
                {
                    var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    foreach (var e in entries) { table[e.Item1] = e.Item2(s); }
                    return table;
                };
            }
            if (c == '@' && At(1) == '(')
            {
                pos += 2;
                parens++;
                Stmt body = Statements(')');
                parens--;
                Expect(")");
                return s => { var o = new List<object>(); body(s, o); return o.SelectMany(Script.Items).ToArray(); };
            }
            if (c == '$')
            {
                pos++;
                string name = VarName();
                switch (name.ToLowerInvariant())
                {
                    case "true": return s => true;
                    case "false": return s => false;
                    case "null": lastLValue = (s, v) => { }; return s => null;
                }
                lastLValue = (s, v) => s.Vars[name] = v;
                return s => s.Vars.TryGetValue(name, out object v) ? v : null;
            }
            if (c == '(')
            {
                pos++;
                parens++;
                Expr e = PipelineExprOrAssignment();
                Skip();
                parens--;
                Expect(")");
                lastLValue = null;
                return e;
            }
            if (c == '{')
            {
                int start = pos;
                Stmt body = Block();
                var block = new ScriptBlock { Body = body, Text = src.Substring(start, pos - start) };
                return s => block;
            }
            if (c == '"') { return ExpandableString(); }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                pos++;
                while (true)
                {
                    if (pos >= src.Length) { throw Error("The string is missing the terminator: '."); }
                    if (Cur == '\'' && At(1) == '\'') { sb.Append('\''); pos += 2; continue; }
                    if (Cur == '\'') { pos++; break; }
                    sb.Append(Cur);
                    pos++;
                }
                string text = sb.ToString();
                return s => text;
            }
            if (char.IsDigit(c))
            {
                int start = pos;
                while (char.IsDigit(Cur) || Cur == '.') { pos++; }
                string n = src.Substring(start, pos - start);
                object value = n.Contains('.') ? (object)double.Parse(n, CultureInfo.InvariantCulture) : int.Parse(n, CultureInfo.InvariantCulture);
                int unit = Array.FindIndex(new[] { "kb", "mb", "gb", "tb", "pb" }, u => string.Compare(src, pos, u, 0, 2, StringComparison.OrdinalIgnoreCase) == 0 && !IsWordChar(At(2)));
                if (unit >= 0)
                {
                    pos += 2;
                    object scaled = Script.Binary("*", value, Math.Pow(1024, unit + 1));
                    value = scaled is double && (double)scaled == Math.Floor((double)scaled) ? Script.Convert(scaled, Math.Abs((double)scaled) <= int.MaxValue ? typeof(int) : typeof(long)) : scaled;
                }
                return s => value;
            }
            if (c == '[' && TypeAhead(out string typeName))
            {
                return s => Script.FindType(typeName);
            }
            throw Error("Unexpected token '" + c + "' in expression.");
        }

        /// <summary>Inside parentheses: an assignment gives its value, anything else its pipeline's results.</summary>
        private Expr PipelineExprOrAssignment()
        {
            assignedTarget = null;
            Expr value = Pipeline(out Func<Script.Scope, List<object>> run);
            Expr target = assignedTarget;
            assignedTarget = null;
            if (target == null) { return value; }
            return s => { run(s); return target(s); };
        }

        private Expr assignedTarget;

        private string VarName()
        {
            int start = pos;
            while (char.IsLetterOrDigit(Cur) || Cur == '_' || (Cur == ':' && At(1) != ':')) { pos++; }
            string name = src.Substring(start, pos - start);
            int colon = name.IndexOf(':');
            return colon >= 0 ? name.Substring(colon + 1) : name;
        }

        private Expr Postfix(Expr e)
        {
            while (true)
            {
                Expr target = e;
                if (Cur == '.' && (char.IsLetter(At(1)) || At(1) == '_'))
                {
                    pos++;
                    string member = MemberName();
                    if (Cur == '(')
                    {
                        List<Expr> args = Arguments();
                        e = s => Script.Call(target(s), member, args.Select(a => a(s)).ToArray());
                        lastLValue = null;
                    }
                    else
                    {
                        e = s => Script.GetMember(target(s), member);
                        lastLValue = (s, v) => Script.SetMember(target(s), member, v);
                    }
                    continue;
                }
                if (Cur == ':' && At(1) == ':')
                {
                    pos += 2;
                    string member = MemberName();
                    if (Cur == '(')
                    {
                        List<Expr> args = Arguments();
                        e = s => Script.Call(target(s), member, args.Select(a => a(s)).ToArray());
                        lastLValue = null;
                    }
                    else
                    {
                        e = s => Script.GetMember(target(s), member);
                        lastLValue = (s, v) => Script.SetMember(target(s), member, v);
                    }
                    continue;
                }
                if (Cur == '[')
                {
                    pos++;
                    parens++;
                    Expr index = Binary(0);
                    Skip();
                    parens--;
                    Expect("]");
                    e = s => Script.Index(target(s), index(s));
                    lastLValue = (s, v) => Script.SetIndex(target(s), index(s), v);
                    continue;
                }
                return e;
            }
        }

        private string MemberName()
        {
            int start = pos;
            while (char.IsLetterOrDigit(Cur) || Cur == '_') { pos++; }
            return src.Substring(start, pos - start);
        }

        private List<Expr> Arguments()
        {
            pos++;
            parens++;
            var args = new List<Expr>();
            Skip();
            if (Cur != ')')
            {
                do { Skip(true); args.Add(Binary(0)); Skip(); } while (Accept(","));
            }
            parens--;
            Expect(")");
            return args;
        }

        private Expr ExpandableString()
        {
            pos++;
            var parts = new List<Expr>();
            var sb = new StringBuilder();
            Action flush = () => { string t = sb.ToString(); parts.Add(s => t); sb.Clear(); };
            while (true)
            {
                if (pos >= src.Length) { throw Error("The string is missing the terminator: \"."); }
                char c = Cur;
                if (c == '"' && At(1) == '"') { sb.Append('"'); pos += 2; continue; }
                if (c == '"') { pos++; break; }
                if (c == '`')
                {
                    char n = At(1);
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n == 'r' ? '\r' : n == '0' ? '\0' : n);
                    pos += 2;
                    continue;
                }
                if (c == '$' && At(1) == '(')
                {
                    flush();
                    pos += 2;
                    int saved = parens;
                    parens = 1;
                    Stmt body = Statements(')');
                    parens = saved;
                    Expect(")");
                    parts.Add(s => { var o = new List<object>(); body(s, o); return Script.Text(Script.Unwrap(o)); });
                    continue;
                }
                if (c == '$' && (char.IsLetter(At(1)) || At(1) == '_'))
                {
                    flush();
                    pos++;
                    string name = VarName();
                    parts.Add(s => Script.Text(s.Vars.TryGetValue(name, out object v) ? v : null));
                    continue;
                }
                sb.Append(c);
                pos++;
            }
            flush();
            lastLValue = null;
            return s => string.Concat(parts.Select(p => Script.Text(p(s))));
        }
    }
}
