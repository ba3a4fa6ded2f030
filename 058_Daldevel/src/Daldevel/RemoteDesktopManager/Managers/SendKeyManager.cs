using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Managers
{
	/// <summary>
	/// Types a keystroke macro, either as simulated keystrokes into the focused window or as a
	/// script handed to a terminal session; special tokens such as Enter, Tab, delay and focus are
	/// split out and run as separate steps.
	/// </summary>
	public static class SendKeyManager
	{

		#region Members

		private static readonly BaseKeyboardSimulator _keyboardSimulator = ServiceContainer.Resolve<BaseKeyboardSimulator>();

		public static BaseKeyboardSimulator KeyboardSimulator
		{
			get { return _keyboardSimulator; }
		}

		#endregion

		#region Public methods

		public static void Send(string sequence)
		{
			Send(sequence, 300, 50, null, false);
		}

		public static void SendCtrlAltDelete()
		{
			KeyboardSimulator.ModifiedKeyStroke(new VirtualKeyCode[] { VirtualKeyCode.CONTROL, VirtualKeyCode.MENU }, VirtualKeyCode.DELETE);
		}

		public static void SendEnter()
		{
			AddSendKeys(new List<VirtualKeyCode>(), string.Empty);
		}

		public static void SimulateTextEntry(string text)
		{
			_keyboardSimulator.SimulateTextEntry(text);
		}

		public static bool SendFocusPreviousWindows()
		{
			try
			{
				return WindowManager.InternalSendFocusPreviousWindows();
			}
			catch (Exception ex)
			{
				LogManager.LogDebug(ex);
			}

			return false;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each marker character anywhere in the token adds its modifier, so "+^{ENTER}" gives
		/// Shift and Control.
		/// </summary>
		private static void HandleModifiersKeys(string metachar, List<VirtualKeyCode> modifierKeys)
		{
			if (metachar.Contains("+"))
			{
				modifierKeys.Add(VirtualKeyCode.SHIFT);
			}

			if (metachar.Contains("%"))
			{
				modifierKeys.Add(VirtualKeyCode.MENU);
			}

			if (metachar.Contains("^"))
			{
				modifierKeys.Add(VirtualKeyCode.CONTROL);
			}

			if (metachar.Contains("|"))
			{
				modifierKeys.Add(VirtualKeyCode.ALTGR);
			}
		}

		/// <summary>
		/// Copies a brace group into accum, including the braces and any nested groups, so the
		/// whole token becomes one command. "{{}" and "{}}" are escaped braces and "{x}" is a
		/// single escaped character.
		/// </summary>
		private static void AddToSendKeyList(SequenceReader reader, StringBuilder accum)
		{
			StringBuilder inner = accum.Append('{');
			char first = reader.ReadCharOrFail();
			if (first == 0)
			{
				return;
			}
			char second = reader.ReadCharOrFail();
			if (second == 0)
			{
				return;
			}
			// is this an escaped or repeated character?
			if (first == '{' && second == '}')
			{
				accum.Append("{}");
				return;
			}
			if (first == '}' && second == '}')
			{
				accum.Append("}}");
				return;
			}
			// A one-character group such as "{(}" ends here; StripEscapeChars later reduces it to
			// "(".
			if (second == '}')
			{
				accum.Append(first).Append(second);
				return;
			}
			accum.Append(first).Append(second);
			while (true)
			{
				char c = reader.ReadCharOrFail();
				if (c == 0)
				{
					return;
				}
				// A ')' ends the group without being appended, so the closing brace is lost from
				// the token.
				if (c == ')')
				{
					return;
				}

				if (c == '(')
				{
					AddToSendKeyListInParen(reader, accum);
				}
				else if (c == '{')
				{
					AddToSendKeyList(reader, accum);
				}
				else if (c == '}')
				{
					accum.Append(c);
					return;
				}
				else
				{
					accum.Append(c);
				}
			}
		}

		/// <summary>
		/// A parenthesised group must close with ')'; reaching the end or a '}' first throws, and
		/// Send reports the exception as a macro error.
		/// </summary>
		private static void AddToSendKeyListInParen(SequenceReader reader, StringBuilder accum)
		{
			StringBuilder inner = accum.Append('(');
			while (true)
			{
				char c = reader.ReadCharOrFail();
				if (c == 0 || c == '}')
				{
					throw new FormatException();
				}
				if (c == ')')
				{
					accum.Append(c);
					return;
				}
				if (c == '(')
				{
					AddToSendKeyListInParen(reader, accum);
				}
				else if (c == '{')
				{
					AddToSendKeyList(reader, accum);
				}
				else
				{
					accum.Append(c);
				}
			}
		}

		/// <summary>
		/// Doubles braces and wraps '(' so a substituted password is typed literally instead of
		/// being parsed as commands, e.g. "a{b" becomes "a{{b". A terminal script takes the raw
		/// text, so this is skipped in that path.
		/// </summary>
		private static string DuplicateSpecialCharacters(string commandText)
		{
			if (string.IsNullOrEmpty(commandText))
			{
				return commandText;
			}

			return commandText.Replace("{", "{{").Replace("}", "}}").Replace("(", "{(}");
		}

		/// <summary>
		/// The modifier list is filled in place, so each call needs a fresh list.
		/// </summary>
		private static void AddSendKeys(List<VirtualKeyCode> modifierKeys, string metachar)
		{
			HandleModifiersKeys(metachar, modifierKeys);

			if (modifierKeys.Count == 0)
			{
				_keyboardSimulator.KeyPress(VirtualKeyCode.RETURN);
				return;
			}

			_keyboardSimulator.ModifiedKeyStroke(modifierKeys.ToArray(), VirtualKeyCode.RETURN);
		}

		private static void AddFocus(string metachar)
		{
			bool wasFind = false;
			while (!wasFind)
			{ // add a loop to be able to retry with user acceptance
				// Drops the eight-character command prefix and the closing brace to get the title.
				// The length comes from the untrimmed string while the index applies to the
				// trimmed one, so surrounding spaces move the cut.
				string windowName = metachar.Trim().Substring(8, metachar.Length - 9).Trim();

				WindowManager.Refresh();

				// The first visible window whose title contains the text wins.
				foreach (WindowManager.WindowInfo windowInfo in WindowManager.List)
				{
					if (windowInfo.Title.Contains(windowName))
					{
						if (windowInfo.IsVisible)
						{
							bool foregoundTest = WindowManager.ForceForegroundWindow(windowInfo);
							wasFind = true;
							break;
						}
					}
				}

				if (!wasFind)
				{
					// Keeps searching until a window is found or the user declines to retry.
					if (!UIService.ShowRetryMessage(string.Format(MsgResources.UnableToFindAWindowContainingTheTitleX, windowName)))
					{ 
						break;
					}
				}
			}
		}

		private static void AddPlaceHolder(List<VirtualKeyCode> modifierKeys, string metachar)
		{
			HandleModifiersKeys(metachar, modifierKeys);

			if (modifierKeys.Count == 0)
			{
				_keyboardSimulator.KeyPress(VirtualKeyCode.TAB);
				return;
			}

			_keyboardSimulator.ModifiedKeyStroke(modifierKeys.ToArray(), VirtualKeyCode.TAB);
		}

		private static IEnumerable<string> Transform(string sequence)
		{
			if (string.IsNullOrEmpty(sequence))
			{
				return new string[0];
			}

			List<string> results = new List<string>();
			SequenceReader reader = new SequenceReader(sequence);
			StringBuilder accum = new StringBuilder();
			char c;
			// The reader returns '\0' once the end is passed, so a literal NUL inside the sequence
			// also ends parsing early.
			while ((c = reader.ReadCharOrFail()) != 0)
			{
				// Stray closing brackets at the top level are dropped rather than typed.
				if (c == ')' || c == '}')
				{
					continue;
				}

				if (c == ' ' || c == '\t' || c == '^' || c == '%' || c == '+' || c == '{' || c == '(' || c == '|')
				{
					string parsedCommand = accum.ToString();

					// Plain text pending in the buffer is emitted as its own command; a buffer
					// still holding modifier characters is kept so that "+{TAB}" reaches the
					// command as one string.
					if (parsedCommand.IndexOfAny(new[] { '+', '^', '%', '|', ' ', '\t' }) < 0)
					{
						if (parsedCommand.Length > 0)
						{
							results.Add(StripEscapeChars(parsedCommand));
						}
						accum.Remove(0, accum.Length);
					}

					if (c == '(')
					{
						AddToSendKeyListInParen(reader, accum);
						if (accum.Length > 0)
						{
							results.Add(StripEscapeChars(accum.ToString()));
						}
						accum.Remove(0, accum.Length);
						continue;
					}

					if (c == '{')
					{
						AddToSendKeyList(reader, accum);
						if (accum.Length > 0)
						{
							results.Add(StripEscapeChars(accum.ToString()));
						}
						accum.Remove(0, accum.Length);
						continue;
					}

					if (c == ' ')
					{
						results.Add(KeyStringConstants.Space);
						accum.Remove(0, accum.Length);
						continue;
					}

					if (c == '\t')
					{
						results.Add(KeyStringConstants.Tab);
						accum.Remove(0, accum.Length);
						continue;
					}
				}

				accum.Append(c);
			}
			if (accum.Length > 0)
			{
				// if we hit eol in the middle of an unclosed ( or {, we'll get here
				results.Add(StripEscapeChars(accum.ToString()));
			}
			return results.ToArray();
		}

		/// <summary>
		/// Reduces a three-character escape such as "{%}" to "%"; longer tokens like "{ENTER}" are
		/// left intact.
		/// </summary>
		private static string StripEscapeChars(string metachar)
		{
			if (string.IsNullOrEmpty(metachar))
			{
				return string.Empty;
			}

			if (metachar.Length == 3)
			{
				if (metachar.StartsWith("{"))
				{
					if (metachar.EndsWith("}"))
					{
						return metachar.Substring(1, 1);
					}
				}
			}

			return metachar;
		}

		public static void Send(string sequence, int delay, int commandDelay, Connection connection, bool includePassword)
		{
			if (string.IsNullOrEmpty(sequence))
			{
				return;
			}

			// Terminal script execution receives the sequence after substitution, without brace
			// escaping or token parsing.
			bool useMacroOptimization = !OptionManager.Options.DisableTypingMacroOptimization && RebexHelper.IsTerminalScriptSupported(connection);
		
			bool useNativeSshApi = DaldevelTerminalManager.IsTerminalScriptSupported(connection);

			// Placeholders are replaced before variables are expanded, so variable values are not
			// searched for these placeholders.
			if (sequence.Contains("{USERNAME}"))
			{
				string userName = ConnectionManager.ExtractUserName(connection, true);
				sequence = sequence.Replace("{USERNAME}", userName);
			}

			if (sequence.Contains("{DOMAIN}"))
			{
				string domainName = ConnectionManager.ExtractDomain(connection, true);
				sequence = sequence.Replace("{DOMAIN}", domainName);
			}

			if (includePassword)
			{
				if (sequence.Contains("{PASSWORD}"))
				{
					string password = ConnectionManager.ExtractPassword(connection, true);

					if (!useMacroOptimization)
					{
						password = DuplicateSpecialCharacters(password);
					}

					sequence = sequence.Replace("{PASSWORD}", password);
				}
			}

			if (sequence.Contains("{POST-TYPING-MACRO-PASSWORD}"))
			{
				if (connection != null)
				{
					string password = connection.Events.AfterConnectionTypingMacroPassword;
					if (!useMacroOptimization)
					{
						password = DuplicateSpecialCharacters(password);
					}

					sequence = sequence.Replace("{POST-TYPING-MACRO-PASSWORD}", password);
				}
			}

			sequence = VariableManager.ReplaceVariables(sequence, connection, 0, true);

			if (useMacroOptimization)
			{
				RebexHelper.ExecuteTerminalsScript(connection, new[] { sequence });
				return;
			}

			if (useNativeSshApi)
			{
				UIService.Invoke((Action)(() => DaldevelTerminalManager.ExecuteTerminalScript(connection, new[] { sequence }, delay)));
				return;
			}

			// Each {ENTER} is preceded by {-ENTER} unless the sequence already contains one; it is
			// skipped when any {-ENTER} is present.
			if (sequence.Contains("{ENTER}"))
			{
				if (!sequence.Contains("{-ENTER}"))
				{
					sequence = sequence.Replace("{ENTER}", "{-ENTER}{ENTER}");
				}
			}

			IEnumerable<string> commandList = Transform(sequence);

			// Typing runs on a background thread so the waits do not block the UI, while every
			// keystroke is marshalled back through ThreadManager.Invoke.
			ThreadManager.ExecuteInBackground(state =>
			{
				try
				{
					foreach (string command in commandList)
					{
						if (command.ToUpperInvariant().Contains(KeyStringConstants.Delay))
						{
							// "Delay" waits the per-macro delay; other steps wait commandDelay
							// afterwards.
							Thread.Sleep(delay);
						}
						else if (command.ToUpperInvariant().Contains(KeyStringConstants.Focus) ||
								command.ToUpperInvariant().Contains(KeyStringConstants.FocusOld))
						{
							ThreadManager.Invoke(() => SendFocusPreviousWindows(), false, false);
							Thread.Sleep(commandDelay);
						}
						else if (command.ToUpperInvariant().Contains(KeyStringConstants.CtrlAltDelete) ||
								 command.ToUpperInvariant().Contains(KeyStringConstants.CtrlAltDeleteOld))
						{
							ThreadManager.Invoke(SendCtrlAltDelete, false, false);
							Thread.Sleep(commandDelay);
						}
						else if (command.ToUpperInvariant().Contains(KeyStringConstants.SendFocusPreviousWindows))
						{
							ThreadManager.Invoke(() => AddFocus(command), false, false);
							Thread.Sleep(commandDelay);
						}
						else
						{
							List<VirtualKeyCode> modifierKeys = new List<VirtualKeyCode>();

							// These checks are case-insensitive and come before the exact-match
							// branches, so the later Enter branches are reached only when the
							// upper-cased test fails and the original-case one succeeds.
							if (command.ToUpperInvariant().Contains(KeyStringConstants.Enter))
							{
								ThreadManager.Invoke(() => AddSendKeys(modifierKeys, command), false, false);
							}
							else if (command.ToUpperInvariant().Contains(KeyStringConstants.PlaceHolder))
							{
								ThreadManager.Invoke(() => AddPlaceHolder(modifierKeys, command), false, false);
							}
							else if (command == KeyStringConstants.Enter)
							{
								ThreadManager.Invoke(() => SendKeys.Send(KeyStringConstants.Enter), false, false);
							}
							else if (command.Contains(KeyStringConstants.Enter))
							{
								ThreadManager.Invoke(() => SendKeys.Send(command), false, false);
							}
							else
							{
								ThreadManager.Invoke(() => _keyboardSimulator.SimulateTextEntry(command), false, false);

								// Whitespace-only text such as a space is typed without the pause.
								if (!string.IsNullOrEmpty(command.Trim()))
								{
									Thread.Sleep(commandDelay);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors are shown on the UI thread; verbose debug level includes the full
					// exception with its stack trace.
					ThreadManager.Invoke((Action) (() =>
					{
						LogManager.LogDebug(ex);
						if (OptionManager.Options.IsDebugLevel(DebugLevel.Verbose))
						{
							UIService.ShowErrorMessage(MsgResources.UnableToExecuteTheMacroCrLfCrLf + ex);
						}
						else
						{
							UIService.ShowErrorMessage(MsgResources.UnableToExecuteTheMacroCrLfCrLf + ex.Message);
						}
					}), false, false);
				}
			});
		}
		#endregion

		private sealed class SequenceReader
		{
			private int _position;
			private readonly string _str;

			public SequenceReader(string str)
			{
				_str = str;
			}

			/// <summary>
			/// Returns '\0' at the end of input; callers treat that as end of the sequence.
			/// </summary>
			public char ReadCharOrFail()
			{
				if (_position < 0)
				{
					return '\0';
				}
				if (_position >= _str.Length)
				{
					return '\0';
				}
				char retValue = _str[_position];
				++_position;
				return retValue;
			}
		}
	}
}
