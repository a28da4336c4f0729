/*
 * Keeps a queue of requested track ids in which a repeated request raises that track's count
 * instead of adding it again. GetNextTrackId removes and returns the most requested track, with
 * ties going to the earliest first request. Adds, removals, resets and the ordering query run
 * under syncLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeoplesJukebox.Core.TrackLists.Bases;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.Configuration;

namespace PeoplesJukebox.Core.TrackLists
{
    public class SelectedTrackList : TrackListBase
    {
        private class SelectedTrack
        {
            public int TrackId { get; set; }
            public DateTime SelectedTime { get; set; }
            public int SelectedCount { get; set; }
        }

        private List<SelectedTrack> TrackList { get; set; }
        private object syncLock = new object();

        public SelectedTrackList()
        {
            this.Reset();
        }

        public override string Name
        {
            get { return "Selected"; }
        }

        public void Reset()
        {
            lock (syncLock)
            {
                this.TrackList = new List<SelectedTrack>();
            }
        }
        /// <summary>
        /// A second request for the same id keeps its first SelectedTime, so only its count moves
        /// it ahead; the method returns true in every case.
        /// </summary>
        public bool AddTrack(int trackId)
        {
            lock (syncLock)
            {
                SelectedTrack track = this.TrackList.Find(t => t.TrackId == trackId);
                if (track != null)
                {
                    track.SelectedCount++;
                }
                else
                {
                    track = new SelectedTrack();
                    track.TrackId = trackId;
                    track.SelectedCount = 1;
                    track.SelectedTime = DateTime.Now;
                    this.TrackList.Add(track);
                }
            }

            return true;
        }


        public int GetQueueSize()
        {
            return this.TrackList.Count;
        }

        protected override int GetNextTrackId()
        {
            int nextTrackId = -1;
            // The query is not run here but when First enumerates it inside the lock. With B
            // requested once at 9:59 and A twice from 10:00, A comes first, as count outranks
            // time.
            var orderedTracks = from track in this.TrackList
                                orderby track.SelectedCount descending, track.SelectedTime
                                select track.TrackId;

            lock (syncLock)
            {
                nextTrackId = orderedTracks.First();
            }

            // remove the track from the list
            if (nextTrackId > -1)
            {
                lock (syncLock)
                {
                    // AddTrack keeps one entry per id, so this removes the whole request.
                    this.TrackList.Remove(this.TrackList.Find(t => t.TrackId == nextTrackId));
                }
            }

            return nextTrackId;
        }

        public override bool HasTracks
        {
            get
            {
                return this.TrackList.Count > 0;
            }
        }

        public override bool AllowsRepeatPlay
        {
            get
            {
                return true;
            }
        }
    }
}
