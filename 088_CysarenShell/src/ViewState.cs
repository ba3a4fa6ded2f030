/*
 * Lists the view modes, from details and list to icon sizes, tiles and thumbnails.
 */
namespace Cysaren.Shell
{
    public enum ViewState
    {
        Details,
        LargeIcons,
        SmallIcons,
        List,
        Tile,
        ExtraLargeIcons,
        Thumbnails,
        LargerIcons
    }
}
