/*
 * Stacks one LtsExtensionsControl per product in the global catalogue in a scrolling, non-wrapping
 * top-down panel that fills the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualShootingRange.LtsControls;

namespace VirtualShootingRange
{
    /// <summary>
    /// One LtsExtensionsControl row per catalogue product: install, update, uninstall and start
    /// modules.
    /// </summary>
    public partial class frmModules : Form
    {
        private FlowLayoutPanel pnlModules;

        public frmModules()
        {
            InitializeComponent();
            int i = 0;
            foreach (HiProduct p in TelmelinGlobal.Hi_Products.Values)
            {
                // Each row gets its position: 0 for the first product enumerated, 1 for the next,
                // and so on.
                pnlModules.Controls.Add(new LtsExtensionsControl(p, i++));
            }
        }

        private void InitializeComponent()
        {
            pnlModules = new FlowLayoutPanel();
            SuspendLayout();
            pnlModules.AutoScroll = true;
            pnlModules.Dock = DockStyle.Fill;
            pnlModules.FlowDirection = FlowDirection.TopDown;
            pnlModules.WrapContents = false;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1100, 640);
            Controls.Add(pnlModules);
            Font = new Font("Calibri", 11.25F);
            Name = "frmModules";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modules";
            ResumeLayout(false);
        }
    }
}
