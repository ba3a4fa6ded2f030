/*
 * Chooses between one root, several roots or no root.
 */
namespace Cysaren.Shell
{
    public enum MultipleRoots
    {
        SingleRoot,
        MultipleRoots,
        None
    }
}
