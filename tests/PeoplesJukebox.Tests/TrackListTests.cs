/*
 * Exercises how the jukebox picks its next track: listener requests first, then the running order,
 * then random unplayed tracks with must-haves in between. Each test drives the static
 * PeoplesJukeboxService and Container, so all tests share one state, and the constructor's reset
 * gives each a fresh start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PeoplesJukebox.Core;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class TrackListTests
    {
        public TrackListTests()
        {
            // xUnit builds a new instance for every test, and parallel runs are off, so this reset
            // runs before each test in turn.
            TestJukebox.Reset();
        }

        [Fact]
        public void NextTrack_IsARequestedTrackFirst_TheMostRequestedBeforeTheRest()
        {
            PeoplesJukeboxService.AddSelectedTrack(TestJukebox.TrackId("Heroes"));
            PeoplesJukeboxService.AddSelectedTrack(TestJukebox.TrackId("Changes"));
            // Changes is asked for twice, after Heroes, so the next assertion shows request count
            // outranks request order.
            PeoplesJukeboxService.AddSelectedTrack(TestJukebox.TrackId("Changes"));

            Assert.Equal("Changes", PeoplesJukeboxService.GetNextTrack().Name);
            Assert.Equal("Heroes", PeoplesJukeboxService.GetNextTrack().Name);

            var current = PeoplesJukeboxService.GetCurrentTrack();
            Assert.Equal(new[] { "Heroes", "Heroes", "Beta Singer", "Requested by a listener" },
                new[] { current.Title, current.AlbumTitle, current.ArtistName, current.ChosenBy });
        }

        [Fact]
        public void NextTrack_WithoutRequests_FollowsTheConfiguredRunningOrder()
        {
            Assert.Equal("Hey Jude", PeoplesJukeboxService.GetNextTrack().Name);
            Assert.Equal("Help", PeoplesJukeboxService.GetNextTrack().Name);
            Assert.Equal("The running order", PeoplesJukeboxService.GetCurrentTrack().ChosenBy);

            // This third track comes after the two running-order tracks, so it should be chosen by
            // the jukebox itself.
            PeoplesJukeboxService.GetNextTrack();
            Assert.Equal("The People's Jukebox", PeoplesJukeboxService.GetCurrentTrack().ChosenBy);
        }

        [Fact]
        public void NextTrack_AfterTheRunningOrder_IsRandomWithoutRepeats_AndAMustHaveAfterEachRandomOne_AgainAfterAReset()
        {
            // Random picks differ per run, so three rounds also check that a reset restores the
            // running order and unplayed set.
            for (int round = 0; round < 3; round++)
            {
                TestJukebox.Reset();
                PeoplesJukeboxService.GetNextTrack();
                PeoplesJukeboxService.GetNextTrack();

                var random = new List<string>();
                for (var track = PeoplesJukeboxService.GetNextTrack(); track != null; track = PeoplesJukeboxService.GetNextTrack())
                {
                    random.Add(track.Name);
                }

                // every other track once, when the catalogue has run out
                Assert.Equal(Container.Catalogue.Tracks.Select(t => t.Name).Except(new[] { "Hey Jude", "Help" }).OrderBy(n => n),
                    random.OrderBy(n => n));
                // mustHaveTrackFrequency is 1: a must-have comes after one random track at most
                Assert.InRange(random.IndexOf("Heroes"), 0, 1);
                // With at most one random track before each must-have, Heroes lands at index 0 or
                // 1 and Changes at index 3 at the latest.
                Assert.InRange(random.IndexOf("Changes"), 0, 3);
            }
        }

        [Fact]
        public void RandomUnplayedTracks_AskedForMoreThanAreLeft_GivesEachUnplayedTrackOnce()
        {
            PeoplesJukeboxService.GetNextTrack();

            // The call runs on a task so a loop waiting for tracks that are not left fails the
            // test after ten seconds instead of hanging it.
            var batch = Task.Run(() => Container.RandomTrackList.GetRandomUnplayedTracks(99));

            Assert.True(batch.Wait(10000), "GetRandomUnplayedTracks didn't return");
            Assert.Equal(Container.Catalogue.Tracks.Select(t => t.Name).Where(n => n != "Hey Jude").OrderBy(n => n),
                batch.Result.Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void NextTrack_AfterARepeatedRequest_StillBringsEveryOtherTrackOnce()
        {
            // This plays Hey Jude from the running order, so the request that follows repeats an
            // already played track.
            PeoplesJukeboxService.GetNextTrack();
            PeoplesJukeboxService.AddSelectedTrack(TestJukebox.TrackId("Hey Jude"));
            Assert.Equal("Hey Jude", PeoplesJukeboxService.GetNextTrack().Name);

            var played = new List<string>();
            for (var track = PeoplesJukeboxService.GetNextTrack(); track != null; track = PeoplesJukeboxService.GetNextTrack())
            {
                played.Add(track.Name);
            }

            Assert.Equal(Container.Catalogue.Tracks.Select(t => t.Name).Where(n => n != "Hey Jude").OrderBy(n => n),
                played.OrderBy(n => n));
        }
    }
}
