// Stand-in for the shell's change notification types (SHChangeNotify events and their data).
using System;

namespace Cysaren.Shell
{
    [Flags]
    public enum NotificationEvents
    {
        SHCNE_NONE = 0,
        SHCNE_RENAMEITEM = 0x1,
        SHCNE_CREATE = 0x2,
        SHCNE_DELETE = 0x4,
        SHCNE_MKDIR = 0x8,
        SHCNE_RMDIR = 0x10,
        SHCNE_MEDIAINSERTED = 0x20,
        SHCNE_MEDIAREMOVED = 0x40,
        SHCNE_DRIVEREMOVED = 0x80,
        SHCNE_DRIVEADD = 0x100,
        SHCNE_NETSHARE = 0x200,
        SHCNE_NETUNSHARE = 0x400,
        SHCNE_ATTRIBUTES = 0x800,
        SHCNE_UPDATEDIR = 0x1000,
        SHCNE_UPDATEITEM = 0x2000,
        SHCNE_DRIVEADDGUI = 0x10000,
        SHCNE_RENAMEFOLDER = 0x20000,
        SHCNE_CONTENTSCHANGED = 0x100000,
        ItemAdded = 0x200000,
        End = 0x400000,
        SHCNE_ALLEVENTS = 0x7FFFFFFF,

        None = SHCNE_NONE,
        Renamed = SHCNE_RENAMEITEM, RenameFile = SHCNE_RENAMEITEM, Renameitem = SHCNE_RENAMEITEM,
        Created = SHCNE_CREATE, CreateFile = SHCNE_CREATE,
        Deleted = SHCNE_DELETE, DeleteFile = SHCNE_DELETE, Delete = SHCNE_DELETE, ItemDeleted = SHCNE_DELETE,
        ShellItemCreated = SHCNE_MKDIR, FolderCreated = SHCNE_MKDIR, FolderCreate = SHCNE_MKDIR, CreateFolder = SHCNE_MKDIR,
        ShellItemDeleted = SHCNE_RMDIR, FolderDelete = SHCNE_RMDIR,
        MediaInserted = SHCNE_MEDIAINSERTED, MediaRemoved = SHCNE_MEDIAREMOVED,
        DriveRemoved = SHCNE_DRIVEREMOVED, DriveAdd = SHCNE_DRIVEADD,
        NetShare = SHCNE_NETSHARE, NetUnshare = SHCNE_NETUNSHARE,
        UpdateDir = SHCNE_UPDATEDIR, FolderUpdated = SHCNE_UPDATEDIR,
        UpdateItem = SHCNE_UPDATEITEM, Updateitem = SHCNE_UPDATEITEM, ItemUpdated = SHCNE_UPDATEITEM, Update = SHCNE_UPDATEITEM,
        ShellItemRenamed = SHCNE_RENAMEFOLDER, FolderRename = SHCNE_RENAMEFOLDER
    }

    public class ChangeNotificationEventArgs : EventArgs
    {
        public ChangeNotificationEventArgs(NotificationEvents pEvent, string pPath1, string pPath2)
        {
            Event = pEvent;
            Path1 = pPath1;
            Path2 = pPath2;
        }

        public NotificationEvents Event { get; private set; }
        public string Path1 { get; private set; }
        public string Path2 { get; private set; }
    }

    public class ChangeNotificationPidlEventArgs : EventArgs
    {
        public ChangeNotificationPidlEventArgs(NotificationEvents pEvent, ItemIdList pPidl1, ItemIdList pPidl2)
        {
            Event = pEvent;
            Pidl1 = pPidl1;
            Pidl2 = pPidl2;
        }

        public NotificationEvents Event { get; private set; }
        public ItemIdList Pidl1 { get; private set; }
        public ItemIdList Pidl2 { get; private set; }
    }

    public interface IShellChangeNotifier
    {
        void OnChange(NotificationEvents pEvent, string pPath1, string pPath2);
        void OnChangePIDL(NotificationEvents pEvent, ItemIdList pItemIdList1, ItemIdList pItemIdList2);
    }
}
