/*
 * An artist item whose albums and tracks are not stored but fetched from Container.Catalogue by
 * its Id on each get, giving a new list each time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PeoplesJukebox.Core.Enums;
using PeoplesJukebox.Core.MediaItems.Bases;

namespace PeoplesJukebox.Core.MediaItems
{
    [DataContract]
    public class Artist : MediaItem
    {
        public Artist() { }

        public List<Album> Albums
        {
            get
            {
                return Container.Catalogue.GetAlbumsByArtist(this.Id);
            }
        }

        public List<Track> Tracks
        {
            get
            {
                return Container.Catalogue.GetTracksByArtist(this.Id);
            }
        }

        public override MediaItemType ItemType
        {
            get
            {
                return MediaItemType.Artist;
            }
            // The setter discards any value, so ItemType always reads Artist.
            set
            {
                ;
            }
        }
    }
}
