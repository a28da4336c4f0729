using System;
using System.Diagnostics;
using System.Threading;
using PeoplesJukebox.Core;
using PeoplesJukebox.Core.Players;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class PlayerTests
    {
        public PlayerTests()
        {
            TestJukebox.Reset();
        }

        [Fact]
        public void Start_PlaysTheNextTrack_TheNextStartsTwoSecondsBeforeTheEnd_AndStopStopsIt()
        {
            try
            {
                // Help and Hey Jude last 2.5 seconds, so the next track starts after 0.5 seconds
                PeoplesJukeboxService.AddSelectedTrack(TestJukebox.TrackId("Help"));
                var clock = Stopwatch.StartNew();
                PeoplesJukeboxService.Start();
                Assert.Equal("Help", PeoplesJukeboxService.GetCurrentTrack().Title);

                // The player's own CurrentTrack changes only once the next sound is playing
                while (((FMODPlayer) Container.Player).CurrentTrack.Name == "Help" && clock.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(20);
                }

                // A 2.5 s track less the 2 s lead gives about 500 ms. The range allows for timer
                // delay and the 20 ms polling.
                Assert.InRange(clock.ElapsedMilliseconds, 400, 1500);
                Assert.Equal("Hey Jude", PeoplesJukeboxService.GetCurrentTrack().Title);

                PeoplesJukeboxService.Stop();
                // A second after Stop the title is unchanged, which shows that no further switch
                // happened.
                Thread.Sleep(1000);
                Assert.Equal("Hey Jude", PeoplesJukeboxService.GetCurrentTrack().Title);
            }
            finally
            {
                // Stop runs again in finally, in case an assertion failed while a track was
                // playing.
                PeoplesJukeboxService.Stop();
            }
        }
    }
}
