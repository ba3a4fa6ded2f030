/*
 * A single operation that takes process start settings and a timeout, for starting a process and
 * waiting on it.
 */
using System;
using System.Diagnostics;

namespace AutomationManager.AMWrapper
{
    public interface IProcessWrapper
    {
        void StartAndWait(ProcessStartInfo processStartInfo, TimeSpan timeout);
    }
}
