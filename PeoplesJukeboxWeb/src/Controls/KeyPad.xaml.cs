/*
 * Builds an on-screen keyboard when constructed: one row of single-character keys for each string
 * in Rows, then a row of Space, Delete and Clear. Each key's click edits the Text of the TextBox
 * set on the control, so TextBox must be set before any key is pressed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PeoplesJukebox.Web.Controls
{
    /// <summary>
    /// An on-screen keyboard for the touch screen; its keys type into the TextBox set on it.
    /// </summary>
    public partial class KeyPad : UserControl
    {
        public delegate void KeypadClearedEventHandler();

        private const string SpaceKey = "Space";
        private const string DeleteKey = "Delete";
        private const string ClearKey = "Clear";

        /// <summary>
        /// Each character becomes its own key, so there are four rows of 10, 10, 9 and 7 keys, with
        /// the digits on top.
        /// </summary>
        private static readonly string[] Rows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM" };

        /// <summary>
        /// Raised after the clear key has emptied the TextBox.
        /// </summary>
        public event KeypadClearedEventHandler KeypadCleared;

        public TextBox TextBox { get; set; }

        public KeyPad()
        {
            InitializeComponent();

            foreach (string row in Rows)
            {
                // Cast<object> yields the string's chars boxed as objects, so AddRow can take them
                // alongside the word labels.
                AddRow(row.Cast<object>().ToArray());
            }

            AddRow(SpaceKey, DeleteKey, ClearKey);
        }

        private void AddRow(params object[] labels)
        {
            var row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };

            foreach (object label in labels)
            {
                // Content holds the label as a string, which Key_Click reads back to tell the keys
                // apart.
                var key = new Button { Content = label.ToString(), FontSize = 24, MinWidth = 56, Height = 56, Margin = new Thickness(2) };
                key.Click += Key_Click;
                row.Children.Add(key);
            }

            keys.Children.Add(row);
        }

        private void Key_Click(object sender, RoutedEventArgs e)
        {
            string key = (string) ((Button) sender).Content;

            switch (key)
            {
                case SpaceKey:
                    TextBox.Text += " ";
                    break;
                case DeleteKey:
                    // The length check makes Delete on an empty box do nothing, because
                    // Substring(0, -1) would throw.
                    if (TextBox.Text.Length > 0)
                    {
                        TextBox.Text = TextBox.Text.Substring(0, TextBox.Text.Length - 1);
                    }
                    break;
                case ClearKey:
                    TextBox.Text = string.Empty;
                    // Only Clear raises the event; Delete emptying the box does not.
                    if (KeypadCleared != null)
                    {
                        KeypadCleared();
                    }
                    break;
                default:
                    // A character key appends its label, so Q pressed after "HE" gives "HEQ".
                    TextBox.Text += key;
                    break;
            }
        }
    }
}
