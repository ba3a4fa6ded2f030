/*
 * Declares the read-only colors a welcome screen uses for text, focus, normal, hover, pass and
 * image backgrounds.
 */
using System.Drawing;

namespace Cyleno.Azure.Recovery
{
    interface IWelcomeColorScheme
    {
        Color ForeColor { get; }
        Color FocusColor { get; }
        Color StdFocusColor { get; }
        Color BackColor { get; }
        Color HoverBackColor { get; }
        Color PassBackColor { get; }
        Color ImageBackColor { get; }
    }
}
