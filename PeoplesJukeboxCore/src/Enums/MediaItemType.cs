/*
 * The three kinds of catalogue item, from artist down to track.
 */
namespace PeoplesJukebox.Core.Enums
{
    public enum MediaItemType
    {
        Artist,
        Album,
        Track
    }
}
