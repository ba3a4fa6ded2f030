namespace Cysaren.Shell
{
    internal sealed partial class MenuMessageWindow
    {
        private readonly IMenuMessageHandler menuMessageHandler;
    }

    internal sealed partial class ContextMenuForm
    {
        private readonly IMenuMessageHandler context_menu_strip;
    }
}
