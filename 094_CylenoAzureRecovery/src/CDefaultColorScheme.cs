/*
 * Provides IWelcomeColorScheme with constant colours, white and black on greens. Every property is
 * virtual, so a subclass can replace single colours and inherit the rest. Each hex-based getter
 * builds a new Color on every call.
 */
namespace Cyleno.Azure.Recovery
{
    using System.Drawing;

    internal class CDefaultColorScheme : IWelcomeColorScheme
    {
        public virtual Color ForeColor { get { return Color.White; } }

        public virtual Color FocusColor { get { return Color.White; } }

        public virtual Color StdFocusColor { get { return Color.Black; } }

        public virtual Color BackColor { get { return ColorTranslator.FromHtml("#54b948"); } }

        public virtual Color HoverBackColor { get { return ColorTranslator.FromHtml("#388c2e"); } }

        /// <summary>
        /// Hover and pass share one darker green here, so both states look the same unless a
        /// subclass overrides them.
        /// </summary>
        public virtual Color PassBackColor { get { return ColorTranslator.FromHtml("#388c2e"); } }

        public virtual Color ImageBackColor { get { return ColorTranslator.FromHtml("#47a33c"); } }
    }
}
