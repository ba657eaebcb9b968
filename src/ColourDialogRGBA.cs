/*
 * Lets the user build a colour from four spin boxes of 0 to 255, one per channel including alpha,
 * with a swatch that follows each change and the result read through SelectedColour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class ColourDialogRGBA : Form
    {
        public ColourDialogRGBA(Color initial)
        {
            InitializeComponent();
            numericRed.Value = initial.R;
            numericGreen.Value = initial.G;
            numericBlue.Value = initial.B;
            numericAlpha.Value = initial.A;
            panelSwatch.BackColor = initial;
        }

        public Color SelectedColour
        {
            // Rebuilt from the spin boxes on every read, so it gives their current values, not the
            // initial colour.
            get { return Color.FromArgb((int)numericAlpha.Value, (int)numericRed.Value, (int)numericGreen.Value, (int)numericBlue.Value); }
        }

        private void numericColour_ValueChanged(object sender, EventArgs e)
        {
            panelSwatch.BackColor = SelectedColour;
        }
    }
}
