/*
 * Defines a shell control that can be refreshed at a chosen level, optionally for one item id
 * list, and can go up a level. The control is tied to a connector.
 */
using System.ComponentModel;

namespace Cysaren.Shell
{
    public interface IShellControl : IShellControlConnectorTarget, ISupportInitialize, ISupportInitializeNotification
    {
        void Refresh(RefreshLevel pLevel);

        void Refresh(RefreshLevel pLevel, ItemIdList pItemIdList);

        void FullRefresh();

        void SmartRefresh();

        bool GoUp();

        ShellControlConnector ShellControlConnector
        {
            get;
            set;
        }
    }

    public enum RefreshLevel
    {
        Full,
        Smart,
        Checkboxes
    }
}
