/*
 * Drives the running host over real HTTP, using a WebClient aimed at the address that TestJukebox
 * opens. The tests check the XML that the services send, and that the base address serves files
 * from ClientBin.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using PeoplesJukebox.Core;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Data contract namespaces in XName's {namespace}name form. MediaItem's members sit in its
        /// base class's namespace, while SelectedTrack's sit in MediaItems'.
        /// </summary>
        private const string Bases = "{http://schemas.datacontract.org/2004/07/PeoplesJukebox.Core.MediaItems.Bases}";
        private const string MediaItems = "{http://schemas.datacontract.org/2004/07/PeoplesJukebox.Core.MediaItems}";

        private readonly WebClient _client = new WebClient();

        public HostTests()
        {
            TestJukebox.Reset();
            _client.BaseAddress = TestJukebox.OpenHost().ToString();
        }

        [Fact]
        public void Search_ReturnsTheMediaItemsThatTheClientReads()
        {
            var item = Assert.Single(XDocument.Parse(_client.DownloadString("CatalogueService/Search/hey")).Descendants(Bases + "MediaItem"));

            // ItemType arrives as the enum member's name, "Track", and the other fields arrive as
            // text.
            Assert.Equal(new[] { TestJukebox.TrackId("Hey Jude").ToString(), "Hey Jude", "First Album", "Alpha Band", "Track" },
                new[] { "Id", "Name", "AlbumName", "ArtistName", "ItemType" }.Select(name => (string) item.Element(Bases + name)));
        }

        [Fact]
        public void AddSelectedTrack_ThenSkip_PlaysThatTrack()
        {
            try
            {
                // The bool reply's body contains "true" when the track is accepted.
                Assert.Contains("true", _client.DownloadString("PlayerService/AddSelectedTrack/" + TestJukebox.TrackId("Yellow Submarine")));
                _client.DownloadString("PlayerService/Skip");

                var current = XDocument.Parse(_client.DownloadString("PlayerService/GetCurrentTrack")).Root;
                Assert.Equal("Yellow Submarine", (string) current.Element(MediaItems + "Title"));
                Assert.Equal("Requested by a listener", (string) current.Element(MediaItems + "ChosenBy"));
            }
            finally
            {
                // Stopping in finally keeps the playback that Skip started from running into later
                // tests.
                PeoplesJukeboxService.Stop();
            }
        }

        [Fact]
        public void TheBaseAddress_HandsOutTheFilesOfClientBin()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientBin");
            // The test writes the page itself, so it does not depend on a built client being
            // present.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "TestPage.html"), "<html>The People's Jukebox</html>");

            Assert.Equal("<html>The People's Jukebox</html>", _client.DownloadString("TestPage.html"));
        }
    }
}
