/*
 * Playback control with start, skip and stop operations.
 */
namespace PeoplesJukebox.Core.Interfaces
{
    public interface IMediaPlayer
    {
        void Start();
        void Skip();
        void Stop();
    }
}
