/*
 * Names the four clipboard directions: copy or paste, on the client or on the server.
 */
namespace Daldevel.Rdp
{
    public enum ClipboardOperation
    {
        ClientCopy,
        ServerCopy,
        ClientPaste,
        ServerPaste
    }
}
