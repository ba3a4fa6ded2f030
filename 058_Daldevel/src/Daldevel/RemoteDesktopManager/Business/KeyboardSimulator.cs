using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Types keys into the window that has the focus (the host program hands one in).
    /// </summary>
    public abstract class BaseKeyboardSimulator
    {
        public abstract void KeyPress(VirtualKeyCode keyCode);

        public abstract void ModifiedKeyStroke(VirtualKeyCode[] modifierKeyCodes, VirtualKeyCode keyCode);

        public abstract void SimulateTextEntry(string text);
    }

    /// <summary>
    /// The keyboard of this program's console: there is no window system to send key events to,
    /// so the keys typed are written on the console, one line each.
    /// </summary>
    public class ConsoleKeyboardSimulator : BaseKeyboardSimulator
    {
        public override void KeyPress(VirtualKeyCode keyCode)
        {
            Kernel.UIService.Output.WriteLine("key " + keyCode);
        }

        public override void ModifiedKeyStroke(VirtualKeyCode[] modifierKeyCodes, VirtualKeyCode keyCode)
        {
            Kernel.UIService.Output.WriteLine("key " + string.Join("+", modifierKeyCodes.Select(k => k.ToString()).Concat(new[] { keyCode.ToString() })));
        }

        public override void SimulateTextEntry(string text)
        {
            Kernel.UIService.Output.WriteLine("text " + text);
        }
    }
}
