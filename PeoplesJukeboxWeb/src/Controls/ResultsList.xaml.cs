using System.Collections;
using System.Windows.Controls;
using PeoplesJukebox.Web.Entities;

namespace PeoplesJukebox.Web.Controls
{
    /// <summary>
    /// Lists the tracks that a search found; picking one raises TrackSelected.
    /// </summary>
    public partial class ResultsList : UserControl
    {
        public delegate void TrackSelectedEventHandler(MediaItem track);

        public event TrackSelectedEventHandler TrackSelected;

        public ResultsList()
        {
            InitializeComponent();
        }

        public IEnumerable Results
        {
            get { return resultsListBox.ItemsSource; }
            set { resultsListBox.ItemsSource = value; }
        }

        public void Clear()
        {
            resultsListBox.ItemsSource = null;
        }

        /// <summary>
        /// The selection is cleared after each pick, so the same track can be picked again.
        /// </summary>
        private void resultsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var track = resultsListBox.SelectedItem as MediaItem;

            if (track != null)
            {
                resultsListBox.SelectedIndex = -1;

                if (TrackSelected != null)
                {
                    TrackSelected(track);
                }
            }
        }
    }
}
