namespace PeoplesJukebox.Web.Enums
{
    /// <summary>
    /// The kind of catalogue item, parsed from the catalogue service's ItemType.
    /// </summary>
    public enum ItemType
    {
        Artist,
        Album,
        Track
    }
}
