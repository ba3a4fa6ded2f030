/*
 * Changes three colours of the default scheme. The image background reuses the base back colour,
 * and hover and pass use lighter greens than the defaults.
 */
namespace Cyleno.Azure.Recovery
{
    using System.Drawing;

    internal class CControlBoxColorScheme : CDefaultColorScheme
    {
        /// <summary>
        /// Reads base.BackColor, so it follows any override of the default back colour.
        /// </summary>
        public override Color ImageBackColor { get { return base.BackColor; } }

        public override Color HoverBackColor { get { return ColorTranslator.FromHtml("#69d45c"); } }

        public override Color PassBackColor { get { return ColorTranslator.FromHtml("#87ef7b"); } }
    }
}
