/*
 * A source of tracks that Container loads, labels with ChosenByText and keeps.
 */
using PeoplesJukebox.Core.MediaItems;

namespace PeoplesJukebox.Core.Interfaces
{
    public interface ITrackList
    {
        string Name { get; }
        bool HasTracks { get; }
        bool AllowsRepeatPlay { get; }
        string ChosenByText { get; set; }
        Track GetNextTrack();
        void Load();
    }
}
