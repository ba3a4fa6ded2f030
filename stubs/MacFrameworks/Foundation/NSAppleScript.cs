// Stand-in for Foundation's AppleScript runner. There are no scriptable applications here: an
// application is a program of the folder that MACFRAMEWORKS_APPLICATIONS names (a small script of
// the application's name). The runner knows the statements "tell application "A" to VERB REST"
// (runs A with VERB and the words of REST, quoted strings as one word; its standard output is the
// result, a non-zero exit an error with its last line as the message), "tell application "A"" ...
// "end tell" blocks of "activate" (A must be there), "delay N" (ignored), and "try" ... "end try"
// (errors inside are dropped), "set NAME to "text"" (a variable; a bare word NAME in a later
// statement stands for its text). Any other statement (the interface scripting of System Events among
// them) is an error: "Interface scripting is not available."
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Foundation
{
	public class NSAppleEventDescriptor : NSObject
	{
		public NSAppleEventDescriptor(string value)
		{
			StringValue = value;
		}

		public string StringValue { get; }

		/// <summary>
		/// A text result is no list: it has no items.
		/// </summary>
		public nint NumberOfItems => 0;

		public NSAppleEventDescriptor DescriptorAtIndex(nint index)
		{
			return null;
		}

		/// <summary>
		/// The result read as a boolean ("true" or "1").
		/// </summary>
		public bool BooleanValue => string.Equals(StringValue, "true", StringComparison.OrdinalIgnoreCase) || StringValue == "1";

		public override string ToString()
		{
			return StringValue;
		}
	}

	public class NSAppleScript : NSObject
	{
		static readonly Regex TellTo = new Regex("^tell application \"([^\"]+)\" to (\\w+)\\s*(.*)$");
		static readonly Regex TellBlock = new Regex("^tell application \"([^\"]+)\"$");
		static readonly Regex SetVariable = new Regex("^set (\\w+) to (?:\"((?:[^\"\\\\]|\\\\.)*)\"|(\\S+))$");
		static readonly Regex Word = new Regex("\"((?:[^\"\\\\]|\\\\.)*)\"|(\\S+)");

		readonly string source;

		public NSAppleScript(string source)
		{
			this.source = source ?? string.Empty;
		}

		public NSAppleEventDescriptor ExecuteAndReturnError(out NSDictionary errorInfo)
		{
			errorInfo = null;
			string result = null;
			var inTry = false;
			string tellBlock = null;
			var variables = new Dictionary<string, string>();
			foreach (var raw in source.Split('\n'))
			{
				var line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("--", StringComparison.Ordinal) || line.StartsWith("delay ", StringComparison.Ordinal))
				{
					continue;
				}

				Match assignment;
				if ((assignment = SetVariable.Match(line)).Success)
				{
					variables[assignment.Groups[1].Value] = assignment.Groups[2].Success ? Regex.Unescape(assignment.Groups[2].Value) : assignment.Groups[3].Value;
					continue;
				}

				if (line == "try" || line == "end try")
				{
					inTry = line == "try";
					continue;
				}

				string error;
				Match match;
				if ((match = TellBlock.Match(line)).Success && tellBlock == null)
				{
					tellBlock = match.Groups[1].Value;
					error = Find(tellBlock) == null ? "Can't get application \"" + tellBlock + "\"." : null;
				}
				else if (tellBlock != null && (line == "activate" || line == "end tell"))
				{
					tellBlock = line == "end tell" ? null : tellBlock;
					error = null;
				}
				else if ((match = TellTo.Match(line)).Success && tellBlock == null)
				{
					error = Run(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, variables, out result);
				}
				else
				{
					error = "Interface scripting is not available.";
				}

				if (error != null && !inTry)
				{
					errorInfo = NSDictionary.FromObjectsAndKeys(new NSObject[] { new NSString(error), new NSString(error) }, new NSObject[] { new NSString("NSAppleScriptErrorBriefMessage"), new NSString("NSAppleScriptErrorMessage") });
					return null;
				}
			}

			return new NSAppleEventDescriptor(result ?? string.Empty);
		}

		static string Find(string application)
		{
			var folder = Environment.GetEnvironmentVariable("MACFRAMEWORKS_APPLICATIONS");
			var path = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, application);
			return path != null && File.Exists(path) ? path : null;
		}

		static string Run(string application, string verb, string rest, Dictionary<string, string> variables, out string result)
		{
			result = null;
			var program = Find(application);
			if (program == null)
			{
				return "Can't get application \"" + application + "\".";
			}

			var arguments = new List<string> { verb };
			arguments.AddRange(Word.Matches(rest).Cast<Match>().Select(m => m.Groups[1].Success ? Regex.Unescape(m.Groups[1].Value) : variables.TryGetValue(m.Groups[2].Value, out var value) ? value : m.Groups[2].Value));
			var start = new ProcessStartInfo(program, string.Join(" ", arguments.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			using (var process = Process.Start(start))
			{
				var output = process.StandardOutput.ReadToEnd();
				var error = process.StandardError.ReadToEnd();
				process.WaitForExit();
				result = output.TrimEnd('\n');
				if (process.ExitCode != 0)
				{
					var lines = (error + output).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
					return lines.Length == 0 ? application + " failed." : lines[lines.Length - 1];
				}
			}

			return null;
		}
	}

	public partial class NSDictionary
	{
		public NSObject ValueForKey(NSString key)
		{
			return items.TryGetValue(key, out var value) ? value : null;
		}

		public bool ContainsKey(NSObject key)
		{
			return items.ContainsKey(key);
		}
	}

	public partial class NSNumber
	{
		public long LongValue => (long)DoubleValue;
	}

	public class NSValue : NSObject
	{
		public NSRange RangeValue { get; set; }
	}
}
