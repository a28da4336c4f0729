/*
 * Checks the catalogue that Container loads from the test library. The tests cover which artists,
 * albums and tracks loading finds, how Search matches names, and how the browse methods follow
 * parent ids from artist to album to track.
 */
using System.Linq;
using PeoplesJukebox.Core;
using PeoplesJukebox.Core.Enums;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class CatalogueTests
    {
        public CatalogueTests()
        {
            // xUnit creates a new instance for every test, so each test starts from a freshly
            // reset jukebox.
            TestJukebox.Reset();
        }

        [Fact]
        public void Loading_ReadsArtistsAlbumsAndTracksWithTheirParents()
        {
            var catalogue = Container.Catalogue;
            var alpha = catalogue.Artists.Single(a => a.Name == "Alpha Band");
            var firstAlbum = catalogue.Albums.Single(a => a.Name == "First Album");

            Assert.Equal(new[] { "Alpha Band", "Beta Singer", "Gamma Group" }, catalogue.Artists.Select(a => a.Name).OrderBy(n => n));
            // Four albums shared among the three artists.
            Assert.Equal(4, catalogue.Albums.Count);
            // An album's ParentId is the Id of its artist.
            Assert.Equal(alpha.Id, firstAlbum.ParentId);
            // "01_" and "02. " are stripped, the .mp3 is kept and notes.txt is not
            Assert.Equal(new[] { "Help", "Hey Jude" }, catalogue.Tracks.Where(t => t.ParentId == firstAlbum.Id).Select(t => t.Name).OrderBy(n => n));
            Assert.Contains(catalogue.Tracks, t => t.Name == "Changes" && t.ArtistName == "Alpha Band" && t.AlbumName == "Second Album");
            Assert.Equal(15, catalogue.Tracks.Count);
        }

        [Fact]
        public void Search_MatchesNamesThatStartWithTheTermInAnyCase()
        {
            // With no type given, Search returns every kind of item. Here "he" finds two tracks
            // and both the album and the track named "Heroes".
            var all = Container.Catalogue.Search("he");

            Assert.Equal(new[] { "Help", "Heroes", "Heroes", "Hey Jude" }, all.Select(i => i.Name).OrderBy(n => n));
            Assert.Contains(all, i => i.Name == "Heroes" && i.ItemType == MediaItemType.Album);
            // Only the start of a name matches, so "jude" finds nothing even though "Hey Jude"
            // contains it.
            Assert.Empty(Container.Catalogue.Search("jude"));

            // Limiting the search to tracks leaves only the track out of the two items named
            // "Heroes".
            var tracks = Container.Catalogue.Search("HEROES", MediaItemType.Track);
            Assert.Equal(MediaItemType.Track, Assert.Single(tracks).ItemType);
        }

        [Fact]
        public void Browsing_FollowsArtistsAlbumsAndTracks()
        {
            var catalogue = Container.Catalogue;
            var alpha = catalogue.Artists.Single(a => a.Name == "Alpha Band");
            var firstAlbum = catalogue.Albums.Single(a => a.Name == "First Album");

            Assert.Equal(new[] { "First Album", "Second Album" }, catalogue.GetAlbumsByArtist(alpha.Id).Select(a => a.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Help", "Hey Jude" }, catalogue.GetTracksByAlbum(firstAlbum.Id).Select(t => t.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Changes", "Help", "Hey Jude", "Yellow Submarine" },
                catalogue.GetTracksByArtist(alpha.Id).Select(t => t.Name).OrderBy(n => n));

            // GetTrack returns the track with its Album and Artist objects already filled in.
            var help = catalogue.GetTrack(TestJukebox.TrackId("Help"));
            Assert.Equal("Help", help.Name);
            Assert.Equal("First Album", help.Album.Name);
            Assert.Equal("Alpha Band", help.Artist.Name);
        }
    }
}
