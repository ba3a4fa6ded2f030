using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// A CSV text: a header and rows of cells; a cell holding a comma, a quote or a line break is
    /// quoted, its quotes doubled.
    /// </summary>
    public class Csv
    {
        private readonly List<CsvRow> rows = new List<CsvRow>();
        private string[] header = new string[0];

        public CsvRow[] Rows => rows.ToArray();

        public void AddRow(CsvRow row)
        {
            rows.Add(row);
        }

        public void SetHeader(string[] values)
        {
            header = values ?? new string[0];
        }

        public static string WriteCsvItem(string value, bool alwaysQuote)
        {
            value = value ?? string.Empty;
            if (alwaysQuote || value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }

            return value;
        }

        public static string WriteCsvItems(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(value => WriteCsvItem(value, false)));
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.AppendLine(WriteCsvItems(header));
            foreach (var row in rows)
            {
                text.AppendLine(WriteCsvItems(row.Values));
            }

            return text.ToString();
        }
    }

    public class CsvRow
    {
        public CsvRow(int count)
        {
            Values = Enumerable.Repeat(string.Empty, count).ToArray();
        }

        public string[] Values { get; }

        public void SetValue(int index, string value)
        {
            Values[index] = value ?? string.Empty;
        }
    }
}
