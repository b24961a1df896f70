using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    /// <summary>
    /// Shows the stored hit images (frames in which a laser was detected) by frame id, and the
    /// session's error log.
    /// </summary>
    public partial class frmDiagnostics : Form
    {
        private Dictionary<long, Bitmap> mHitImages;

        public frmDiagnostics(Dictionary<long, Bitmap> hitImages)
        {
            InitializeComponent();
            mHitImages = hitImages;
            // The camera thread keeps adding and removing images, so the ids are read once.
            foreach (var id in mHitImages.Keys.ToList())
            {
                lstFrames.Items.Add(id);
            }
            txtLog.Text = LtsErrorLog.LogToString();
            if (lstFrames.Items.Count > 0)
            {
                lstFrames.SelectedIndex = lstFrames.Items.Count - 1;
            }
        }

        private void lstFrames_SelectedIndexChanged(object sender, EventArgs e)
        {
            picHitImage.Image?.Dispose();
            picHitImage.Image = null;
            lblFrame.Text = string.Empty;
            if (lstFrames.SelectedItem is long id && mHitImages.TryGetValue(id, out Bitmap bmp) && bmp != null)
            {
                picHitImage.Image = (Bitmap)bmp.Clone();
                lblFrame.Text = string.Format("Frame {0} ({1} x {2})", id, bmp.Width, bmp.Height);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
