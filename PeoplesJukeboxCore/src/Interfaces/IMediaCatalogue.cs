/*
 * Read access to a catalogue of artists, albums and tracks: full lists, search over all items or
 * one item type, lookups by id, child lists by parent id, and a random track. Artist and Track
 * reach it through Container.Catalogue.
 */
using System.Collections.Generic;
using PeoplesJukebox.Core.Enums;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.MediaItems.Bases;

namespace PeoplesJukebox.Core.Interfaces
{
    public interface IMediaCatalogue
    {
        List<Artist> Artists { get; }
        List<Album> Albums { get; }
        List<Track> Tracks { get; }

        List<MediaItem> Search(string searchTerm);
        List<MediaItem> Search(string searchTerm, MediaItemType itemType);

        Artist GetArtist(int artistId);
        List<Album> GetAlbumsByArtist(int artistId);
        Album GetAlbum(int albumId);
        List<Track> GetTracksByAlbum(int albumId);
        List<Track> GetTracksByArtist(int artistId);

        Track GetRandomTrack();
        Track GetTrack(int trackId);
    }
}
