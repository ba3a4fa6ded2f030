// Stand-in for WMI: the WQL of the queries, evaluated on the repository of Repository.cs.
// SELECT *|p1,p2 FROM Class [WHERE p op value [AND|OR ...]], op: = <> != < > <= >= LIKE, IS [NOT] NULL, NOT, ( );
// ASSOCIATORS OF {path} [WHERE AssocClass=A ResultClass=R].
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    internal class Wql
    {
        private readonly List<string> tokens = new List<string>();
        private int pos;

        private Wql(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                    i++;
                else if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder("'");
                    for (i++; i < text.Length && text[i] != c; i++)
                        sb.Append(text[i] == '\\' && i + 1 < text.Length ? text[++i] : text[i]);
                    tokens.Add(sb.ToString());
                    i++;
                }
                else if ("<>!=".IndexOf(c) >= 0)
                {
                    int n = i + 1 < text.Length && "<>=".IndexOf(text[i + 1]) >= 0 && c != '=' ? 2 : 1;
                    tokens.Add(text.Substring(i, n));
                    i += n;
                }
                else if ("(),*".IndexOf(c) >= 0)
                    tokens.Add(text[i++].ToString());
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "'\"<>!=(),*".IndexOf(text[i]) < 0)
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
            }
        }

        private string Peek { get { return pos < tokens.Count ? tokens[pos] : ""; } }

        private bool Accept(string word)
        {
            if (!string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase))
                return false;
            pos++;
            return true;
        }

        private string Next()
        {
            if (pos >= tokens.Count)
                throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
            return tokens[pos++];
        }

        internal static List<ManagementObject> Run(ManagementScope scope, string query)
        {
            Match associators = Regex.Match(query, @"^\s*ASSOCIATORS\s+OF\s+\{(.*)\}\s*(?:WHERE\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (associators.Success)
            {
                WmiInstance of = scope.Namespace.Find(associators.Groups[1].Value);
                if (of == null)
                    throw new ManagementException(ManagementStatus.NotFound, "Not found");
                var conditions = Regex.Matches(associators.Groups[2].Value, @"(\w+)\s*=\s*(\S+)").Cast<Match>()
                    .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value, StringComparer.OrdinalIgnoreCase);
                string result, assoc;
                conditions.TryGetValue("ResultClass", out result);
                conditions.TryGetValue("AssocClass", out assoc);
                return ManagementObject.Related(scope, of, result, assoc);
            }
            var q = new Wql(query);
            if (!q.Accept("SELECT"))
                throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
            var properties = new List<string>();
            do
                properties.Add(q.Next());
            while (q.Accept(","));
            if (!q.Accept("FROM"))
                throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
            string cls = q.Next();
            Func<WmiInstance, bool> where = i => true;
            if (q.Accept("WHERE"))
                where = q.Or();
            if (q.pos != q.tokens.Count)
                throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
            WmiNamespace ns = scope.Namespace;
            return ns.InstancesOf(cls).Where(where)
                .Select(i => new ManagementObject(scope, i, properties.Contains("*") ? null : properties)).ToList();
        }

        private Func<WmiInstance, bool> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var l = left;
                var r = And();
                left = i => l(i) || r(i);
            }
            return left;
        }

        private Func<WmiInstance, bool> And()
        {
            var left = Not();
            while (Accept("AND"))
            {
                var l = left;
                var r = Not();
                left = i => l(i) && r(i);
            }
            return left;
        }

        private Func<WmiInstance, bool> Not()
        {
            if (Accept("NOT"))
            {
                var inner = Not();
                return i => !inner(i);
            }
            if (Accept("("))
            {
                var inner = Or();
                if (!Accept(")"))
                    throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
                return inner;
            }
            string property = Next();
            if (Accept("IS"))
            {
                bool not = Accept("NOT");
                if (!Accept("NULL"))
                    throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
                return i => (Value(i, property) == null) != not;
            }
            string op = Next().ToUpperInvariant();
            string literal = Next();
            if (op == "LIKE")
            {
                var re = new Regex("^" + Regex.Escape(literal.Substring(1)).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return i => Value(i, property) != null && re.IsMatch(Repository.Format(Value(i, property)));
            }
            return i => Compare(Value(i, property), literal, op);
        }

        private static object Value(WmiInstance i, string property)
        {
            object v;
            return i.Values.TryGetValue(property, out v) ? v : null;
        }

        private static bool Compare(object value, string literal, string op)
        {
            if (value == null || string.Equals(literal, "NULL", StringComparison.OrdinalIgnoreCase))
                return false;
            string text = literal.StartsWith("'") ? literal.Substring(1) : literal;
            int c;
            decimal a, b;
            if (value is bool)
                c = ((bool)value).CompareTo(bool.Parse(text));
            else if (!(value is string) && decimal.TryParse(Repository.Format(value), NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                c = a.CompareTo(b);
            else
                c = string.Compare(Repository.Format(value), text, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return c == 0;
                case "<>":
                case "!=": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                case ">=": return c >= 0;
            }
            throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query");
        }
    }
}
