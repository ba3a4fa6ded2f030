/*
 * Turns a text string into an escaped form in three stages that run lazily through enumerators:
 * TokenReader classifies one character per call, TokenLexer groups consecutive digit and text
 * characters into single tokens and emits each of %, {, }, [ and ] as its own token, and
 * TokenParser maps tokens to output strings. TokenCompiler drives the chain by enumerating the
 * parser and concatenating its strings. The parser escapes the special characters, except that a
 * "[", a number token and a "]" in direct sequence become one angle-bracketed property string.
 * Each enumeration restarts from the start of the buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Cyleno.Backup.Tokenizer
{
    #region TokenReader

    /// <summary>
    /// Convert string to tokens
    /// </summary>
    internal class TokenReader
    {
        #region Members

        private readonly string _buffer;
        /// <summary>
        /// Position of the next character to classify; it only grows, one step per Read call that
        /// is not at the end.
        /// </summary>
        private int     _index = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="buffer">Source buffer</param>
        public TokenReader(string buffer)
        {
            // A null buffer is treated as empty, so the first Read returns Eof.
            this._buffer = buffer ?? string.Empty;
        }

        #endregion

        #region Read

        /// <summary>
        /// Classifies the character at the current position and advances past it, so a caller
        /// counting calls knows which character each id belongs to; past the end it returns Eof on
        /// every call without advancing.
        /// </summary>
        public unsafe TokenId Read()
        {
            if (this._index >= this._buffer.Length)
                return TokenId.Eof;

            // The bounds check above keeps this offset inside the pinned string.
            fixed (char* ptr = this._buffer)
            {
                char ch = *(ptr + (this._index++));
                if (ch == '%')
                    return TokenId.Percent;
                if (ch == '{')
                    return TokenId.LeftCurly;
                if (ch == '}')
                    return TokenId.RightCurly;
                if (ch == '[')
                    return TokenId.LeftBracket;
                if (ch == ']')
                    return TokenId.RightBracket;

                // Char.IsDigit also accepts non-ASCII decimal digits.
                if (Char.IsDigit(ch))
                    return TokenId.Number;

                // Letters, spaces and any other character not matched above all count as text.
                return TokenId.String;
            }
        }

        #endregion
    }

    #endregion TokenReader

    #region TokenLexer

    /// <summary>
    /// Parse tokens to meaningfull structures
    /// </summary>
    internal class TokenLexer : IEnumerable<Token>
    {
        #region Members

        private readonly string     _buffer;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="buffer">Source buffer</param>
        public TokenLexer(string buffer)
        {
            // Null becomes empty, so enumerating yields no tokens.
            this._buffer = buffer ?? string.Empty;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Range ends are inclusive, hence the +1: Begin 0 and End 2 extract three characters.
        /// </summary>
        private string Extract(Range range)
        {
            return this._buffer.Substring(range.Begin, range.End - range.Begin + 1);
        }
        #endregion

        #region IEnumerable<Token> Members

        /// <summary>
        /// Keeps in current the run being built (Id None when nothing is pending) and in range its
        /// bounds; index is the offset of the character whose id was just read, because the reader
        /// advances inside Read and index is bumped at the end of each pass. For "12a": '1' starts
        /// a Number at 0, '2' extends it, 'a' turns it into a String, and at Eof index is 3, so End
        /// is 2 and the value is "12a".
        /// </summary>
        public IEnumerator<Token> GetEnumerator()
        {
            TokenReader reader = new TokenReader(this._buffer);
            Token current = new Token();
            Range range = new Range();
            int index = 0;

            //
            // Initialize default state
            //

            current.Id = TokenId.None;

            //
            // Start token reading cycle
            //

            TokenId id;

            // Left only through the Eof case.
            while (true)
            {
                //
                // Read token id
                //

                switch (id = reader.Read())
                {
                    //
                    // Eof
                    //

                    case TokenId.Eof:
                        // A pending digit or text run is flushed before stopping; it ends at the
                        // character before Eof.
                        if (current.Id != TokenId.None)
                        {
                            //
                            // Save range end
                            //

                            range.End = index - 1;

                            //
                            // Extract value
                            //

                            current.Value = this.Extract(range);

                            //
                            // Return result
                            //

                            yield return current;
                        }

                        yield break;

                    //
                    // Possible number
                    //

                    case TokenId.Number:
                        // A digit starts a Number run, or extends a pending run without changing
                        // its type.
                        if (current.Id == TokenId.None)
                        {
                            //
                            // Set current token type to number
                            //

                            current.Id = TokenId.Number;

                            //
                            // Save range start position
                            //

                            range.Begin = index;
                        }

                        break;

                    //
                    // String handling
                    //

                    case TokenId.String:
                        // Text starts a String run or turns a pending Number run into String; a
                        // String run never goes back to Number.
                        if (current.Id == TokenId.None)
                        {
                            //
                            // Set current token type to string
                            //

                            current.Id = TokenId.String;

                            //
                            // Save range start position
                            //

                            range.Begin = index;
                        }
                        else
                            if (current.Id == TokenId.Number)
                                current.Id = TokenId.String;

                        break;

                    //
                    // Possible single-character token
                    //

                    default:
                        // A special character ends the pending run, which is emitted first so
                        // output order follows input order.
                        if (current.Id != TokenId.None)
                        {
                            //
                            // Save range end
                            //

                            range.End = index - 1;

                            //
                            // Extract value
                            //

                            current.Value = this.Extract(range);

                            //
                            // Return result
                            //

                            yield return current;
                        }

                        //
                        // Return the token imediatelly
                        //

                        current.Id = id;
                        // Special tokens carry no value; the parser tells them apart by Id alone.
                        current.Value = string.Empty;
                        yield return current;
                        // Resets so the next digit or text character starts a new run.
                        current.Id = TokenId.None;
                        break;
                }

                // Skipped on Eof, which leaves through yield break first.
                index++;
            }
        }

        #endregion IEnumerable<Token> Members

        #region IEnumerable Members

        global::System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion IEnumerable Members
    }
    #endregion TokenLexer

    #region TokenParser

    /// <summary>
    /// Parse tokens to meaningfull structures
    /// </summary>
    internal class TokenParser : IEnumerable<string>
    {
        #region Members

        private readonly TokenLexer     _lexer;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="lexer">Lexer object</param>
        public TokenParser(TokenLexer lexer)
        {
            if (lexer == null)
                throw new ArgumentNullException("lexer");

            this._lexer = lexer;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Escapes each special character, e.g. "%" becomes "%%" and "{" becomes "[\{]"; digit and
        /// text tokens pass through as their Value.
        /// </summary>
        private static string Parse(Token token)
        {
            switch (token.Id)
            {
                case TokenId.Percent:
                    return "%%";
                case TokenId.LeftCurly:
                    return "[\\{]";
                case TokenId.RightCurly:
                    return "[\\}]";
                case TokenId.LeftBracket:
                    return "[\\[]";
                case TokenId.RightBracket:
                    return "[\\]]";
                default:
                    return token.Value;
            }
        }

        private static string Property(Token token)
        {
            return string.Format("<{0}>", token.Value);
        }

        #endregion

        #region IEnumerable<string> Members

        /// <summary>
        /// propbuffer holds a partly matched "[" number "]" sequence: empty, a "[" alone, or "["
        /// plus a number token.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            List<Token> propbuffer = new List<Token>();

            foreach (Token token in _lexer)
            {
                // A "[" is buffered only as the first entry, and a number only right after it.
                if ((propbuffer.Count == 0 && token.Id == TokenId.LeftBracket) ||
                    (propbuffer.Count == 1 && token.Id == TokenId.Number))
                {
                    propbuffer.Add(token);
                    continue;
                }

                // The closing "]" completes the match, so the three tokens collapse into one
                // property string and none of them is escaped.
                if (propbuffer.Count == 2 && token.Id == TokenId.RightBracket)
                {
                    yield return Property(propbuffer[1]);
                    propbuffer.Clear();
                    continue;
                }

                // Any other token breaks the match: buffered tokens are escaped as ordinary
                // tokens, then the current one. A second "[" while one is buffered is therefore
                // escaped, not buffered.
                foreach (Token tok in propbuffer)
                {
                    yield return Parse(tok);
                }

                propbuffer.Clear();
                yield return Parse(token);
            }

            // Input ending inside a partial match, as in "[1", still outputs those tokens escaped.
            foreach (Token tok in propbuffer)
            {
                yield return Parse(tok);
            }
        }

        #endregion IEnumerable<string> Members

        #region IEnumerable Members

        global::System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion IEnumerable Members
    }
    #endregion TokenParser

    #region TokenCompiler

    internal static class TokenCompiler
    {
        #region Public Methods

        /// <summary>
        /// Enumerates the parser once, which runs lexer and reader over the buffer, and joins the
        /// parts in order; an empty buffer gives an empty string.
        /// </summary>
        public static string Compile(TokenParser parser)
        {
            if (parser == null)
                throw new ArgumentNullException("parser");

            StringBuilder builder = new StringBuilder();

            foreach (string ch in parser)
                builder.Append(ch);

            return builder.ToString();
        }

        #endregion
    }

    #endregion TokenCompiler
}
