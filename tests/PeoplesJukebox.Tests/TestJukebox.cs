using System;
using System.IO;
using System.Linq;
using System.Text;
using PeoplesJukebox.Core;
using PeoplesJukebox.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeoplesJukebox.Tests
{
    /// <summary>
    /// Makes the music tree that App.config's rootDirectory names, beside the tests, before the
    /// Container loads it, and starts each test from a reset jukebox.
    /// </summary>
    public static class TestJukebox
    {
        private static readonly Lazy<Uri> Host = new Lazy<Uri>(() =>
            {
                Program.OpenHosts();
                return Program.BaseAddress;
            });

        static TestJukebox()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (Directory.Exists("Music"))
            {
                Directory.Delete("Music", true);
            }

            WriteWave("Music/Alpha Band/First Album/01_Hey Jude.wav", 2500);
            WriteWave("Music/Alpha Band/First Album/02. Help.wav", 2500);
            File.WriteAllText("Music/Alpha Band/First Album/notes.txt", "not a track");
            WriteWave("Music/Alpha Band/Second Album/Yellow Submarine.wav", 30000);
            File.WriteAllText("Music/Alpha Band/Second Album/Changes.mp3", string.Empty);
            WriteWave("Music/Beta Singer/Heroes/01_Heroes.wav", 30000);
            for (int i = 1; i <= 10; i++)
            {
                WriteWave(string.Format("Music/Gamma Group/Fillers/Filler {0:00}.wav", i), 30000);
            }
        }

        public static void Reset()
        {
            PeoplesJukeboxService.Reset();
        }

        /// <summary>
        /// Opens the host's services once, at the baseAddress of App.config, and gives that address.
        /// </summary>
        public static Uri OpenHost()
        {
            return Host.Value;
        }

        public static int TrackId(string name)
        {
            return Container.Catalogue.Tracks.Single(t => t.Name == name).Id;
        }

        /// <summary>
        /// A silent PCM .wav file: mono, 1000 samples a second of 8 bits, so one byte a millisecond.
        /// </summary>
        private static void WriteWave(string path, int milliseconds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + milliseconds);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short) 1);
                writer.Write((short) 1);
                writer.Write(1000);
                writer.Write(1000);
                writer.Write((short) 1);
                writer.Write((short) 8);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(milliseconds);
                writer.Write(new byte[milliseconds]);
            }
        }
    }
}
