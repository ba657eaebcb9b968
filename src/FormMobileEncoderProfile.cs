/*
 * Edits an encoder profile's name, frame rate, bitrate and resolution, splitting the resolution
 * into width and height and joining them back with the separator it came with.
 */
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMobileEncoderProfile : Form
    {
        private readonly char _separator;

        /// <summary>
        /// Adding gives the stored resolution "W*H" and editing gives the shown one "WxH";
        /// Resolution returns the form given.
        /// </summary>
        public FormMobileEncoderProfile(string name, int frames, int bitrate, string resolution)
        {
            InitializeComponent();
            // Example: "640*480" keeps '*', so Resolution returns "640*480", while "640x480" uses
            // 'x'.
            _separator = resolution.Contains("*") ? '*' : 'x';
            string[] size = resolution.Split(_separator);
            txbName.Text = name;
            numericFrames.Value = frames;
            numericBitrate.Value = bitrate;
            numericWidth.Value = int.Parse(size[0]);
            numericHeight.Value = int.Parse(size[1]);
        }

        public string ProfileName { get { return txbName.Text; } }

        public int Frames { get { return (int)numericFrames.Value; } }

        public int Bitrate { get { return (int)numericBitrate.Value; } }

        /// <summary>
        /// The values are cast from decimal to int, so width 640 and height 480 give "640x480" with
        /// no decimal places.
        /// </summary>
        public string Resolution { get { return (int)numericWidth.Value + _separator.ToString() + (int)numericHeight.Value; } }
    }
}
