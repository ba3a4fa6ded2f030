/*
 * Holds only the fixed GUID that identifies the serial data entry add-on; it has no other members.
 */
using System;
using RemoteDesktopManager.AddOn;
using Core.Graphics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Plugins;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SerialDataEntryAddOn
    {
        public static readonly Guid ADDON_ID = new Guid("86C0508D-98F1-4EF6-A8F0-6EE0E9B5450C");
    }

}
