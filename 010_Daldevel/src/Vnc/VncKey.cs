namespace Daldevel.Vnc
{
    /// <summary>
    /// Represents a X11 key
    /// </summary>
    public enum VncKey : uint
    {
        /// <summary>
        /// No key
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// a key
        /// </summary>
        A = 0x0061,
        /// <summary>
        /// b key
        /// </summary>
        B = 0x0062,
        /// <summary>
        /// c key
        /// </summary>
        C = 0x0063,
        /// <summary>
        /// d key
        /// </summary>
        D = 0x0064,
        /// <summary>
        /// e key
        /// </summary>
        E = 0x0065,
        /// <summary>
        /// f key
        /// </summary>
        F = 0x0066,
        /// <summary>
        /// g key
        /// </summary>
        G = 0x0067,
        /// <summary>
        /// h key
        /// </summary>
        H = 0x0068,
        /// <summary>
        /// i key
        /// </summary>
        I = 0x0069,
        /// <summary>
        /// j key
        /// </summary>
        J = 0x006A,
        /// <summary>
        /// k key
        /// </summary>
        K = 0x006B,
        /// <summary>
        /// l key
        /// </summary>
        L = 0x006C,
        /// <summary>
        /// m key
        /// </summary>
        M = 0x006D,
        /// <summary>
        /// n key
        /// </summary>
        N = 0x006E,
        /// <summary>
        /// o key
        /// </summary>
        O = 0x006F,
        /// <summary>
        /// p key
        /// </summary>
        P = 0x0070,
        /// <summary>
        /// q key
        /// </summary>
        Q = 0x0071,
        /// <summary>
        /// r key
        /// </summary>
        R = 0x0072,
        /// <summary>
        /// s key
        /// </summary>
        S = 0x0073,
        /// <summary>
        /// t key
        /// </summary>
        T = 0x0074,
        /// <summary>
        /// u key
        /// </summary>
        U = 0x0075,
        /// <summary>
        /// v key
        /// </summary>
        V = 0x0076,
        /// <summary>
        /// w key
        /// </summary>
        W = 0x0077,
        /// <summary>
        /// x key
        /// </summary>
        X = 0x0078,
        /// <summary>
        /// y key
        /// </summary>
        Y = 0x0079,
        /// <summary>
        /// z key
        /// </summary>
        Z = 0x007A,
        /// <summary>
        /// 0 key
        /// </summary>
        Zero = 0x0030,
        /// <summary>
        /// 1 key
        /// </summary>
        One = 0x0031,
        /// <summary>
        /// 2 key
        /// </summary>
        Two = 0x0032,
        /// <summary>
        /// 3 key
        /// </summary>
        Three = 0x0033,
        /// <summary>
        /// 4 key
        /// </summary>
        Four = 0x0034,
        /// <summary>
        /// 5 key
        /// </summary>
        Five = 0x0035,
        /// <summary>
        /// 6 key
        /// </summary>
        Six = 0x0036,
        /// <summary>
        /// 7 key
        /// </summary>
        Seven = 0x0037,
        /// <summary>
        /// 8 key
        /// </summary>
        Eight = 0x0038,
        /// <summary>
        /// 9 key
        /// </summary>
        Nine = 0x0039,
        /// <summary>
        /// Space key
        /// </summary>
        Space = 0x0020,
        /// <summary>
        /// Backspace
        /// key
        /// </summary>
        Back = 0xFF08,
        /// <summary>
        /// Tab key
        /// </summary>
        Tab = 0xFF09,
        /// <summary>
        /// Enter key
        /// </summary>
        Enter = 0xFF0D,
        /// <summary>
        /// Escape key
        /// </summary>
        Escape = 0xFF1B,
        /// <summary>
        /// Home key
        /// </summary>
        Home = 0xFF50,
        /// <summary>
        /// Left arrow
        /// key
        /// </summary>
        Left = 0xFF51,
        /// <summary>
        /// Up arrow key
        /// </summary>
        Up = 0xFF52,
        /// <summary>
        /// Right arrow
        /// key
        /// </summary>
        Right = 0xFF53,
        /// <summary>
        /// Down arrow
        /// key
        /// </summary>
        Down = 0xFF54,
        /// <summary>
        /// Page up key
        /// </summary>
        PageUp = 0xFF55,
        /// <summary>
        /// Page down key
        /// </summary>
        PageDown = 0xFF56,
        /// <summary>
        /// End key
        /// </summary>
        End = 0xFF57,
        /// <summary>
        /// Insert key
        /// </summary>
        Insert = 0xFF63,
        /// <summary>
        /// Left shift key
        /// </summary>
        LShift = 0xFFE1,
        /// <summary>
        /// Right shift key
        /// </summary>
        RShift = 0xFFE2,
        /// <summary>
        /// Meta key (for non-Mac)
        /// </summary>
        Meta = 0xFFE7,
        /// <summary>
        /// Option key (for Mac)
        /// </summary>
        Option = 0xFFE7,
        /// <summary>
        /// Left alt key
        /// </summary>
        LAlt = 0xFFE9,
        /// <summary>
        /// Right alt key
        /// </summary>
        RAlt = 0xFFEA,
        /// <summary>
        /// Left control key
        /// </summary>
        LControl = 0xFFE3,
        /// <summary>
        /// Right control key
        /// </summary>
        RControl = 0xFFE4,
        /// <summary>
        /// Delete key
        /// </summary>
        Delete = 0xFFFF,
        /// <summary>
        /// Left windows/command (on mac) key
        /// </summary>
        LWin = 0xFFEB,
        /// <summary>
        /// left windows/command (on mac) key
        /// </summary>
        Command = 0xFFEB,
        /// <summary>
        /// Right windows key
        /// </summary>
        RWin = 0xFFEC,
        /// <summary>
        /// Windows context menu key
        /// </summary>
        Apps = 0xFFEE,
        /// <summary>
        /// F1 key
        /// </summary>
        F1 = 0xFFBE,
        /// <summary>
        /// F2 key
        /// </summary>
        F2 = 0xFFBF,
        /// <summary>
        /// F3 key
        /// </summary>
        F3 = 0xFFC0,
        /// <summary>
        /// F4 key
        /// </summary>
        F4 = 0xFFC1,
        /// <summary>
        /// F5 key
        /// </summary>
        F5 = 0xFFC2,
        /// <summary>
        /// F6 key
        /// </summary>
        F6 = 0xFFC3,
        /// <summary>
        /// F7 key
        /// </summary>
        F7 = 0xFFC4,
        /// <summary>
        /// F8 key
        /// </summary>
        F8 = 0xFFC5,
        /// <summary>
        /// F9 key
        /// </summary>
        F9 = 0xFFC6,
        /// <summary>
        /// F10 key
        /// </summary>
        F10 = 0xFFC7,
        /// <summary>
        /// F11 key
        /// </summary>
        F11 = 0xFFC8,
        /// <summary>
        /// F12 key
        /// </summary>
        F12 = 0xFFC9,
        /// <summary>
        /// Grave accent
        /// key
        /// </summary>
        Grave = 0x0060,
        /// <summary>
        /// Left bracket
        /// key
        /// </summary>
        LeftBracket = 0x5b,
        /// <summary>
        /// Right bracket
        /// key
        /// </summary>
        RightBracket = 0x5d,
        /// <summary>
        /// Backslash
        /// key
        /// </summary>
        Backslash = 0x5C,
        /// <summary>
        /// Semicolon
        /// key
        /// </summary>
        Semicolon = 0x3B,
        /// <summary>
        /// Apostrophe
        /// key
        /// </summary>
        Apostrophe = 0x27,
        /// <summary>
        /// Coma key
        /// </summary>
        Coma = 0x2C,
        /// <summary>
        /// Period key
        /// </summary>
        Period = 0x2E,
        /// <summary>
        /// Forward slash
        /// key
        /// </summary>
        Slash = 0x2F,
        /// <summary>
        /// Minus key
        /// </summary>
        Minus = 0x2D,
        /// <summary>
        /// Equal key
        /// </summary>
        Equal = 0x3D,
        /// <summary>
        /// Multiply (numpad)
        /// key
        /// </summary>
        Multiply = 0x2a,
        /// <summary>
        /// Plus (numpad)
        /// key
        /// </summary>
        Plus = 0x2b,
        /// <summary>
        /// Quote
        /// key
        /// </summary>
        Quote = 0x22,
        /// <summary>
        /// Tilde
        /// key
        /// </summary>
        Tilde = 0x7E,
        /// <summary>
        /// Left parenthesis
        /// key
        /// </summary>
        LeftParenthesis = 0x28,
        /// <summary>
        /// Right parenthesis
        /// key
        /// </summary>
        RightParenthesis = 0x29
    }
}
