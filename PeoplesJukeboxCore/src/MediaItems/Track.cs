/*
 * A track item that finds its album through ParentId, which holds the album id, and its artist
 * through that album, both looked up in Container.Catalogue on each get.
 */
using System.Runtime.Serialization;
using PeoplesJukebox.Core.Enums;
using PeoplesJukebox.Core.MediaItems.Bases;

namespace PeoplesJukebox.Core.MediaItems
{
    [DataContract]
    [KnownType(typeof(MediaItem))]
    public class Track : MediaItem
    {
        public Track() { }

        public Album Album
        {
            get
            {
                return Container.Catalogue.GetAlbum(this.ParentId);
            }
        }

        public Artist Artist
        {
            get
            {
                return this.Album.Artist;
            }
        }

        public override MediaItemType ItemType
        {
            get
            {
                return MediaItemType.Track;
            }
            // Any value set is discarded; ItemType stays Track.
            set
            {
                ;
            }
        }
    }
}
