namespace PeoplesJukebox.Web.Entities
{
    /// <summary>
    /// The track that is playing, and who chose it, as the player service describes it.
    /// </summary>
    public class SelectedTrack
    {
        public string Title { get; set; }

        public string AlbumTitle { get; set; }

        public string ArtistName { get; set; }

        public string ChosenBy { get; set; }
    }
}
