/*
 * Holds one chosen track's title, album, artist and chooser as settable strings, marked for
 * data-contract serialization as a single record.
 */
namespace PeoplesJukebox.Core.MediaItems
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Under DataContract only the four DataMember properties are serialized; the private backing
    /// fields carry no attribute and are skipped.
    /// </summary>
    [DataContract]
    public class SelectedTrack
    {
        private string trackTitle;
        private string albumTitle;
        private string artistName;
        private string chosenBy;

        public SelectedTrack()
        {
        }

        [DataMember]
        public string Title
        {
            get => this.trackTitle;
            set => this.trackTitle = value;
        }

        [DataMember]
        public string AlbumTitle
        {
            get => this.albumTitle;
            set => this.albumTitle = value;
        }

        [DataMember]
        public string ArtistName
        {
            get => this.artistName;
            set => this.artistName = value;
        }

        [DataMember]
        public string ChosenBy
        {
            get => this.chosenBy;
            set => this.chosenBy = value;
        }
    }
}
