/*
 * Loads and saves a layout object of any type to the single file named by
 * FileManager.CurrentOptionLayoutFileName, with SerializationManager handling the format.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Services.Managers
{
    public static class LayoutManager
    {
        public static T LoadLayout<T>()
        {
            // A missing file, a read or deserialization failure, or a result that cannot be cast
            // to T all end in default(T), with any exception logged silently; callers must handle
            // that default.
            if (File.Exists(FileManager.CurrentOptionLayoutFileName))
            {
                try
                {
                    return (T) SerializationManager.LoadObjectFromFile(FileManager.CurrentOptionLayoutFileName, typeof(T));
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                }
            }

            return default(T);
        }

        public static void SaveLayout<T>(T obj)
        {
            // Save failures are logged and swallowed, so the caller gets no signal that the layout
            // was not written.
            try
            {
                SerializationManager.SaveObjectToFile(FileManager.CurrentOptionLayoutFileName, obj);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
            }
        }
    }
}
