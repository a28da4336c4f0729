/*
 * Holds every media item a catalogue loads in one flat list and answers lookups, parent-child
 * queries and searches over it. A derived class fills the list in its LoadItems override, which
 * the constructor calls, by calling AddItem once per artist, album or track. The Artists, Albums
 * and Tracks views are built by filtering that list on item type. Parent ids link albums to
 * artists and tracks to albums, and the ByParent queries follow those links. Searches compare an
 * upper-cased term against each item's upper-cased SearchName, using the rule set by
 * PeoplesJukeboxConfiguration.Current.SearchMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.Extensions;
using PeoplesJukebox.Core.Interfaces;
using PeoplesJukebox.Core.Logging;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.MediaItems.Bases;
using PeoplesJukebox.Core.Enums;
using Track = PeoplesJukebox.Core.MediaItems.Track;

namespace PeoplesJukebox.Core.Catalogues.Bases
{
    public abstract class CatalogueBase : IMediaCatalogue
    {
        #region Private Fields

        private List<MediaItem> _allItems;
        private List<Artist> _artists;
        private List<Album> _albums;
        private List<Track> _tracks;

        #endregion

        #region Private Properties

        /// <summary>
        /// Master list that AddItem appends to and that every typed view and search filters. The
        /// factory handed to LazyLoad makes it as an empty list.
        /// </summary>
        protected List<MediaItem> AllItems
        {
            get { return this.LazyLoad(ref _allItems, () => new List<MediaItem>()); }
        }

        #endregion

        #region IMediaCatalogue Properties

        public List<Artist> Artists
        {
            get
            {
                // The factory keeps only entries of AllItems whose ItemType is Artist, so it
                // reflects only items added before it runs.
                return this.LazyLoad(ref _artists, delegate { return new List<Artist>(GetItems<Artist>(MediaItemType.Artist)); });
            }
        }

        public List<Album> Albums
        {
            get
            {
                return this.LazyLoad(ref _albums, delegate { return new List<Album>(GetItems<Album>(MediaItemType.Album)); });
            }
        }

        public List<Track> Tracks
        {
            get
            {
                return this.LazyLoad(ref _tracks, delegate { return new List<Track>(GetItems<Track>(MediaItemType.Track)); });
            }
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Supplies the id GetRandomTrack looks up; an id with no matching track makes
        /// GetRandomTrack return null.
        /// </summary>
        protected abstract int GetRandomTrackId();

        /// <summary>
        /// Called once from the constructor; implementations add every item through AddItem. It
        /// runs during base construction, so the derived class's field initializers have run but
        /// its constructor body has not.
        /// </summary>
        protected abstract void LoadItems();

        #endregion

        #region Private Methods

        private void CleanSearchTerm(string searchTerm)
        {
            searchTerm = searchTerm.ToUpper();
        }

        #endregion

        #region Protected Methods

        protected void AddItem(int id, int parentId, string name, 
            string albumName, string artistName,
            string uri, MediaItemType mediaItemType)
        {
            // mediaItemType must be Album, Artist or Track; for any other value GetMediaItem
            // returns null and the next assignment throws NullReferenceException.
            MediaItem item = GetMediaItem(mediaItemType);

            item.Id = id;
            item.ParentId = parentId;
            item.Name = name;
            item.AlbumName = albumName;
            item.ArtistName = artistName;
            // Trimmed and upper-cased once here so searches can compare it against an upper-case
            // term; a null name throws here.
            item.SearchName = name.Trim().ToUpper();
            item.Uri = uri;

            AllItems.Add(item);
        }

        /// <summary>
        /// Only the three item kinds are created; any other value falls through the switch and
        /// returns null.
        /// </summary>
        protected MediaItem GetMediaItem(MediaItemType mediaItemType)
        {
            MediaItem item = null;

            switch (mediaItemType)
            {
                case MediaItemType.Album:
                    item = new Album();
                    break;
                case MediaItemType.Artist:
                    item = new Artist();
                    break;
                case MediaItemType.Track:
                    item = new Track();
                    break;
            }

            return item;
        }

        protected List<T> GetItems<T>(MediaItemType itemType) where T : MediaItem
        {
            // Items are chosen by their ItemType value and then cast with as, so an item whose
            // ItemType matches but whose class isn't T comes back as null rather than throwing.
            return AllItems.FindAll(i => i.ItemType == itemType)
                .ConvertAll(i => i as T);
        }

        protected T GetItem<T>(int id, List<T> items) where T : MediaItem
        {
            // Find returns the first item with that id, or null when none matches.
            return items.Find(i => i.Id == id);
        }

        protected List<T> GetItemsByParent<T>(int parentId, List<T> items) where T : MediaItem
        {
            return items.FindAll(i => i.ParentId == parentId);
        }

        /// <summary>
        /// SearchName is upper-cased, so the term must already be upper case; both public Search
        /// overloads upper-case it before calling here.
        /// </summary>
        protected List<T> Search<T>(string searchTerm, List<T> items) where T : MediaItem
        {
            CleanSearchTerm(searchTerm);
            
            return items.FindAll(item =>
                                     {
                                         // SearchMode is read once for every item. In StartsWith
                                         // mode an item matches only when its whole SearchName
                                         // begins with the term.
                                         if (PeoplesJukeboxConfiguration.Current.SearchMode == SearchMode.StartsWith)
                                         {
                                             return item.SearchName.StartsWith(searchTerm);
                                         }

                                         // Otherwise the name is split on single spaces and any
                                         // word that begins with the term matches. For SearchName
                                         // "THE BLUE ROOM" and the term "BLUE", StartsWith mode
                                         // rejects the item but word mode accepts it.
                                         List<string> words = new List<string>(item.SearchName.Split(' '));

                                         return words.Any(s => s.StartsWith(searchTerm));
                                     });
        }

        #endregion

        #region Public Methods

        public CatalogueBase()
        {
            Log.Info("{0}: LoadItems started", GetType().Name);

            LoadItems();

            // Tracks is read after LoadItems, so the count covers the items just added.
            Log.Info("LoadItems completed. Loaded {0} tracks", Tracks.Count);
        }

        public List<MediaItem> Search(string searchTerm)
        {
            searchTerm = searchTerm.ToUpper();

            return Search(searchTerm, this.AllItems);
        }

        public List<MediaItem> Search(string searchTerm, MediaItemType itemType)
        {
            searchTerm = searchTerm.ToUpper();

            List<MediaItem> mediaItems = null;

            // Each typed list is widened to MediaItem so the shared Search<T> can return
            // List<MediaItem>; an itemType outside the three cases leaves mediaItems null.
            switch (itemType)
            {
                case MediaItemType.Track:
                    mediaItems = Tracks.ConvertAll(i => i as MediaItem);
                    break;
                case MediaItemType.Album:
                    mediaItems = Albums.ConvertAll(i => i as MediaItem);
                    break;
                case MediaItemType.Artist:
                    mediaItems = Artists.ConvertAll(i => i as MediaItem);
                    break;
            }

            return Search(searchTerm, mediaItems);
        }

        #region Items

        public List<Album> GetAlbumsByArtist(int artistId)
        {
            return GetItemsByParent(artistId, Albums);
        }

        public Track GetRandomTrack()
        {
            int trackId = GetRandomTrackId();

            return GetTrack(trackId);
        }

        public Track GetTrack(int trackId)
        {
            return GetItem(trackId, Tracks);
        }

        public List<Track> GetTracksByAlbum(int albumId)
        {
            return GetItemsByParent(albumId, Tracks);
        }

        /// <summary>
        /// Gathers tracks through each album's Tracks property, which resolves through
        /// Container.Catalogue. Only tracks whose parent is one of the artist's albums are
        /// included, in album order.
        /// </summary>
        public List<Track> GetTracksByArtist(int artistId)
        {
            var tracks = new List<Track>();

            foreach (var album in GetAlbumsByArtist(artistId))
            {
                tracks.AddRange(album.Tracks);
            }

            return tracks;
        }

        public Artist GetArtist(int artistId)
        {
            return GetItem(artistId, Artists);
        }

        public Album GetAlbum(int albumId)
        {
            return GetItem(albumId, Albums);
        }

        #endregion

        #endregion
    }
}
