namespace PeoplesJukebox.Web.Enums
{
    /// <summary>
    /// The pages that the shell switches between; a page reports its own through PageBase.PageType.
    /// </summary>
    public enum PageType
    {
        Start,
        Home,
        Select,
        Search,
        ConfirmTrackSelection
    }
}
