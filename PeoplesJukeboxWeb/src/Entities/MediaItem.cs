using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Entities
{
    /// <summary>
    /// An artist, album or track as the catalogue service describes it.
    /// </summary>
    public class MediaItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string AlbumName { get; set; }

        public string ArtistName { get; set; }

        public ItemType ItemType { get; set; }
    }
}
