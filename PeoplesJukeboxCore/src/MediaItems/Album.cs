/*
 * An album item whose type is fixed. Its artist and tracks are looked up on each access from the
 * catalogue held by Container, by ParentId and by Id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PeoplesJukebox.Core.MediaItems.Bases;
using PeoplesJukebox.Core.Enums;


namespace PeoplesJukebox.Core.MediaItems
{
    [DataContract]
    public class Album : MediaItem
    {
        public override MediaItemType ItemType
        {
            get { return MediaItemType.Album; }
            // Assigned values are discarded so ItemType stays Album, which GetItems relies on to
            // pick albums.
            set
            {
                // Ignore
            }
        }

        public Artist Artist
        {
            get { return Container.Catalogue.GetArtist(ParentId); }
        }

        public List<Track> Tracks
        {
            get { return Container.Catalogue.GetTracksByAlbum(Id); }
        }
    }
}
