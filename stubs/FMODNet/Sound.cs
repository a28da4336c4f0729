// A stand-in for FMODNet's Sound: the native FMOD sound library is not on these machines. It plays
// no sound. Its length comes from a PCM .wav file's header, Play starts its clock, and callbacks
// fire on timers when the play position reaches them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace FMODNet
{
    /// <summary>
    /// Called once when the play position of the sound reaches the position, in milliseconds.
    /// </summary>
    public delegate void SoundCallback(Sound sound, uint position);

    /// <summary>
    /// Stand-in for a sound opened by the SoundDevice: only the members that the Core's player calls.
    /// </summary>
    public class Sound
    {
        private readonly Stopwatch _clock = new Stopwatch();
        private readonly List<Timer> _timers = new List<Timer>();
        private readonly object _syncLock = new object();

        internal Sound(string uri)
        {
            Length = ReadWaveLength(uri);
        }

        /// <summary>
        /// The length of the sound in milliseconds.
        /// </summary>
        public uint Length { get; private set; }

        /// <summary>
        /// Starts the sound's clock from the beginning.
        /// </summary>
        public void Play()
        {
            _clock.Restart();
        }

        /// <summary>
        /// Stops the clock and cancels the callbacks that have not fired.
        /// </summary>
        public void Stop()
        {
            lock (_syncLock)
            {
                _clock.Stop();
                _timers.ForEach(timer => timer.Dispose());
                _timers.Clear();
            }
        }

        /// <summary>
        /// The callback fires once, on a timer thread, when the play position reaches the position;
        /// a position past the end is never reached.
        /// </summary>
        public void AddCallback(uint position, SoundCallback callback)
        {
            if (position > Length)
            {
                return;
            }

            lock (_syncLock)
            {
                Timer timer = null;
                timer = new Timer(state =>
                    {
                        lock (_syncLock)
                        {
                            // A timer that Stop has cancelled may still run once; it is no longer listed.
                            if (!_timers.Remove(timer))
                            {
                                return;
                            }

                            timer.Dispose();
                        }

                        callback(this, position);
                    });
                _timers.Add(timer);
                timer.Change(Math.Max(0, position - _clock.ElapsedMilliseconds), Timeout.Infinite);
            }
        }

        /// <summary>
        /// Reads the length in milliseconds from a PCM .wav file's fmt and data chunks.
        /// </summary>
        private static uint ReadWaveLength(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                string riff = ReadId(reader);
                // the size of the RIFF chunk
                reader.ReadUInt32();

                if (riff != "RIFF" || ReadId(reader) != "WAVE")
                {
                    throw new NotSupportedException("The FMODNet stand-in opens PCM .wav files only: " + path);
                }

                uint byteRate = 0;

                while (true)
                {
                    string chunkId = ReadId(reader);
                    uint chunkSize = reader.ReadUInt32();

                    if (chunkId == "data")
                    {
                        return (uint) (chunkSize * 1000L / byteRate);
                    }

                    long skip = chunkSize + chunkSize % 2;

                    if (chunkId == "fmt ")
                    {
                        if (reader.ReadUInt16() != 1)
                        {
                            throw new NotSupportedException("The FMODNet stand-in opens PCM .wav files only: " + path);
                        }

                        // channels (2 bytes), sample rate (4), then the bytes per second
                        reader.ReadBytes(6);
                        byteRate = reader.ReadUInt32();
                        skip -= 12;
                    }

                    reader.BaseStream.Seek(skip, SeekOrigin.Current);
                }
            }
        }

        private static string ReadId(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }
    }
}
