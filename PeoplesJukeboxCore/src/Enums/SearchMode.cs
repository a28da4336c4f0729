/*
 * Choices for matching a search term: at the start or anywhere.
 */
namespace PeoplesJukebox.Core.Enums
{
    public enum SearchMode
    {
        StartsWith,
        Contains
    }
}
