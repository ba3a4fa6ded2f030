/*
 * Declares the lexer's building blocks: the token kinds, a token pairing a kind with its text
 * value, and a begin–end integer range.
 */
using System;

namespace Cyleno.Backup.Tokenizer
{
    #region Lexer Stuff

    enum TokenId
    {
        None,
        Percent,
        LeftBracket,
        RightBracket,
        LeftCurly,
        RightCurly,
        Number,
        String,
        Eof
    }

    struct Token
    {
        public TokenId Id;
        public string Value;
    }

    struct Range
    {
        public int Begin;
        public int End;
    }
    #endregion
}
