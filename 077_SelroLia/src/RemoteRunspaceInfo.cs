/*
 * Declares RemoteRunspaceInfo, an internal class with no members.
 */
namespace SelroLia
{
    class RemoteRunspaceInfo
    {
    }
}
