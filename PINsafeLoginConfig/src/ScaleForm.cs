/*
 * Dialog for picking image scale percentages, as one shared scale or as separate width and height.
 * The property setters fill the spin boxes, then call KeepAspectRatio to match the checkbox, the
 * height controls' visibility and the width label. The changing flag keeps the checkbox handler
 * from repeating that work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PINsafeLoginConfig
{
    public partial class ScaleForm : Form
    {
        /// <summary>
        /// True only while KeepAspectRatio sets the checkbox, so the CheckedChanged event this
        /// raises is ignored.
        /// </summary>
        private bool changing;

        public ScaleForm()
        {
            InitializeComponent();
        }

        public int ImageWidthScale
        {
            get { return (int) numWidthScale.Value; }
            set
            {
                // NumericUpDown throws for values outside the 25 to 400 range set in the designer.
                numWidthScale.Value = value;
                KeepAspectRatio(false);
            }
        }

        public int ImageHeightScale
        {
            get
            {
                // When the ratio is kept, height follows width: a width of 150 gives 150, whatever
                // the hidden height box holds.
                return (int) (chkAspectRatio.Checked
                    ? numWidthScale.Value
                    : numHeightScale.Value);
            }
            set
            {
                numHeightScale.Value = value;
                KeepAspectRatio(false);
            }
        }

        public int ImageScale
        {
            get { return (int) numWidthScale.Value; }
            set
            {
                numWidthScale.Value = value;
                numHeightScale.Value = value;
                KeepAspectRatio(true);
            }
        }

        private void KeepAspectRatio (bool keep)
        {
            changing = true;
            chkAspectRatio.Checked = keep;

            numHeightScale.Visible = !keep;
            lblHeightScale.Visible = !keep;
            lblWidthScale.Text = keep ? "Image Scale (%)" : "Image Width Scale (%)";

            changing = false;
        }

        private void chkAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (!changing)
                KeepAspectRatio(chkAspectRatio.Checked);
        }
    }
}
