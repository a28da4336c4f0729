/*
 * Static entry point that ties the player and the track lists together. The player calls
 * GetNextTrack, which asks each list in Container.TrackLists order and takes the first track
 * offered. It keeps that track as a SelectedTrack with the list's ChosenByText, so GetCurrentTrack
 * can report who chose it. Reset reloads every track list; Start, Stop and Skip pass through to
 * Container.Player.
 */
using PeoplesJukebox.Core.Interfaces;
using PeoplesJukebox.Core.MediaItems;

namespace PeoplesJukebox.Core
{
    public static class PeoplesJukeboxService
    {
        private static SelectedTrack CurrentTrack { get; set; }

        public static Track GetNextTrack()
        {
            Track nextTrack = null;

            // The track lists have built-in priorities

            foreach (ITrackList trackList in Container.TrackLists)
            {
                nextTrack = trackList.GetNextTrack();

                // The first non-null track wins; when no list offers one, null is returned and
                // CurrentTrack keeps the previous selection.
                if (nextTrack != null)
                {
                    CurrentTrack = new SelectedTrack();
                    CurrentTrack.Title = nextTrack.Name;
                    CurrentTrack.AlbumTitle = nextTrack.AlbumName;
                    CurrentTrack.ArtistName = nextTrack.ArtistName;
                    CurrentTrack.ChosenBy = trackList.ChosenByText;
                    break;
                }
            }

            return nextTrack;
        }

        public static void Reset()
        {
            foreach (ITrackList trackList in Container.TrackLists)
            {
                trackList.Load();
            }
        }

        public static void Start()
        {
            // Stops any current sound before the player begins again.
            Stop();
            Container.Player.Start();
        }

        public static void Stop()
        {
            Container.Player.Stop();
        }

        public static void Skip()
        {
            Container.Player.Skip();
        }

        public static bool AddSelectedTrack(int trackId)
        {
            return Container.SelectedTrackList.AddTrack(trackId);
        }

        public static SelectedTrack GetCurrentTrack()
        {
            return CurrentTrack;
        }
    }
}
