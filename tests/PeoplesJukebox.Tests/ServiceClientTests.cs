/*
 * Runs the web client's service clients against the live host. Each request goes through Call,
 * which subscribes to SearchComplete, makes the call and waits for the parsed results. Each test
 * then checks those results against the catalogue or against the player facade's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using PeoplesJukebox.Core;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.Enums;
using PeoplesJukebox.Web.ServiceClients;
using PeoplesJukebox.Web.ServiceClients.Bases;
using Xunit;

namespace PeoplesJukebox.Tests
{
    /// <summary>
    /// The web client's service clients against the host. Silverlight takes the WebClient's base
    /// address from the .xap's; these subclasses set each WebClient's to the host's.
    /// </summary>
    public class ServiceClientTests
    {
        private class TestPlayerServiceClient : PlayerServiceClient
        {
            protected override void AddEventHandlers()
            {
                base.AddEventHandlers();
                // OpenHost is called for each client that is built, and the address is set after
                // the base's handlers are attached.
                Client.BaseAddress = TestJukebox.OpenHost().ToString();
            }
        }

        private class TestCatalogueServiceClient : CatalogueServiceClient
        {
            protected override void AddEventHandlers()
            {
                base.AddEventHandlers();
                Client.BaseAddress = TestJukebox.OpenHost().ToString();
            }
        }

        public ServiceClientTests()
        {
            // xUnit creates a new instance for every test, so each test starts from a reset
            // jukebox.
            TestJukebox.Reset();
        }

        [Fact]
        public void Search_GivesTracks()
        {
            var client = new TestCatalogueServiceClient();

            // Only one track starts with "hey".
            var track = (MediaItem) Assert.Single(Call(client, () => client.Search("hey")));

            Assert.Equal(new object[] { TestJukebox.TrackId("Hey Jude"), "Hey Jude", "Alpha Band", "First Album", ItemType.Track },
                new object[] { track.Id, track.Name, track.ArtistName, track.AlbumName, track.ItemType });

            // a second keystroke while the first search still runs
            var results = Call(client, () => { client.Search("Fill"); client.Search("Filler"); });
            // Two searches are started back to back, and the test expects the event to deliver one
            // list of 10 items.
            Assert.Equal(10, results.Count);
        }

        [Fact]
        public void GetCurrentTrack_GivesNoItemBeforeAnythingPlays_AndTheSelectedTrackAfter()
        {
            var client = new TestPlayerServiceClient();
            // as when the host has just started: the facade keeps the last chosen track
            typeof(PeoplesJukeboxService).GetProperty("CurrentTrack", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            // With CurrentTrack cleared by reflection, the service sends a nil SelectedTrack. The
            // parser drops it, so the list is empty.
            Assert.Empty(Call(client, client.GetCurrentTrack));

            // After GetNextTrack, the facade's current track is the first of the running order, as
            // the assertions below expect.
            PeoplesJukeboxService.GetNextTrack();
            var current = (SelectedTrack) Assert.Single(Call(client, client.GetCurrentTrack));
            Assert.Equal(new[] { "Hey Jude", "First Album", "Alpha Band", "The running order" },
                new[] { current.Title, current.AlbumTitle, current.ArtistName, current.ChosenBy });
        }

        [Fact]
        public void AddSelectedTrack_SendsTheTrackThatPlaysAfterASkip()
        {
            var client = new TestPlayerServiceClient();
            try
            {
                Call(client, () => client.AddSelectedTrack(TestJukebox.TrackId("Yellow Submarine")));
                // Skip is called on the facade directly, only after the client's request has been
                // answered.
                PeoplesJukeboxService.Skip();

                Assert.Equal("Yellow Submarine", PeoplesJukeboxService.GetCurrentTrack().Title);
            }
            finally
            {
                PeoplesJukeboxService.Stop();
            }
        }

        /// <summary>
        /// Makes the call and waits for the client's SearchComplete, and gives its results.
        /// </summary>
        private static List<object> Call(ServiceClientBase client, Action call)
        {
            var done = new ManualResetEvent(false);
            List<object> results = null;
            Exception error = null;
            client.SearchComplete += found =>
                {
                    try
                    {
                        // Copying here enumerates the lazy results, so a parse error in
                        // ParseDownloadResults is raised inside the handler. Keeping it in error
                        // lets it surface on the test thread.
                        results = found.Cast<object>().ToList();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }

                    // The event is set even when copying failed, so a parse error does not look
                    // like a timeout.
                    done.Set();
                };

            // The handler is attached before the call, so even a fast reply is caught.
            call();

            // A reply missing after five seconds fails the test with "no reply" instead of leaving
            // it hanging.
            Assert.True(done.WaitOne(5000), "no reply");
            Assert.Null(error);
            return results;
        }
    }
}
