// A stand-in for FMODNet's SoundDevice: the native FMOD sound library is not on these machines.
// It drives no sound device; it opens the sounds that the player times its work by.
using System;

namespace FMODNet
{
    /// <summary>
    /// Stand-in for the sound device: only the members that the Core's player calls.
    /// </summary>
    public class SoundDevice
    {
        private bool _initialized;

        /// <summary>
        /// Opens the device; sounds can be created only after this.
        /// </summary>
        public void Initialize()
        {
            _initialized = true;
        }

        /// <summary>
        /// Opens the PCM .wav file at the uri, a file path, as a sound that has not started.
        /// </summary>
        public Sound CreateSound(string uri)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("The sound device has not been initialized");
            }

            return new Sound(uri);
        }
    }
}
