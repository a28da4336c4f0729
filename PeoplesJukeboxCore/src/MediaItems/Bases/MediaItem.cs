using System.Runtime.Serialization;
using PeoplesJukebox.Core.Enums;

namespace PeoplesJukebox.Core.MediaItems.Bases
{
    /// <summary>
    /// An artist, album or track of the catalogue. The web client reads the [DataMember]s, in this
    /// contract's namespace, from the catalogue service's replies.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Album))]
    [KnownType(typeof(Artist))]
    [KnownType(typeof(Track))]
    public abstract class MediaItem
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// The artist's id for an album, the album's id for a track, and -1 for an artist.
        /// </summary>
        public int ParentId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string AlbumName { get; set; }

        [DataMember]
        public string ArtistName { get; set; }

        /// <summary>
        /// The trimmed, upper-case name that searches match against.
        /// </summary>
        public string SearchName { get; set; }

        /// <summary>
        /// Where the item lies, such as the path of a track's file.
        /// </summary>
        public string Uri { get; set; }

        [DataMember]
        public abstract MediaItemType ItemType { get; set; }
    }
}
