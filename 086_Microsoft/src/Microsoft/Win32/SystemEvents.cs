/*
 * Exposes a static PowerModeChanged event that delivers PowerModeChangedEventArgs to its
 * subscribers.
 */
using System;

namespace Microsoft.Win32
{
    public static class SystemEvents
    {
        public static event EventHandler<PowerModeChangedEventArgs> PowerModeChanged;
    }
}
