/*
 * Holds one const flag, which is compiled into callers as a literal.
 */
namespace ValteMex.VIM.Common
{
    public class Settings
    {
        public const bool IsObsoleteAnError = false;
    }
}
