using System.Drawing;

namespace Core
{
    /// <summary>
    /// A display: its bounds and the part that windows may use.
    /// </summary>
    public interface IScreen
    {
        Rectangle Bounds { get; }

        Rectangle WorkingArea { get; }
    }
}
