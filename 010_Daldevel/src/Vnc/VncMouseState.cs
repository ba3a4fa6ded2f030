/*
 * Internal mouse event kinds, with implicit values 0, 1 and 2.
 */
namespace Daldevel.Vnc
{
    enum VncMouseState
    {
        Up,
        Down,
        Move
    }
}
