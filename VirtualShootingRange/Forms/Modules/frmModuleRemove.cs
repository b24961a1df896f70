/*
 * Dialog that uninstalls one module as soon as it is shown. It looks the product up in
 * HiModuleManager.Modules, refuses while a process named after the module's executable runs,
 * deletes the install folder and then drops the record. Success turns true only when all of these
 * steps get through; any exception is shown in the status label instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VirtualShootingRange.Forms.Modules
{
    /// <summary>
    /// Removes an installed module: its folder and its HiModuleManager record.
    /// </summary>
    public partial class frmModuleRemove : Form
    {
        private HiProduct _Product;
        private Label lblStatus;
        private Button btnClose;

        public bool Success { get; private set; }

        public frmModuleRemove(HiProduct product)
        {
            _Product = product;
            InitializeComponent();
        }

        private void frmModuleRemove_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                ModuleInfo module = HiModuleManager.Modules[_Product.ID];
                string name = Path.GetFileNameWithoutExtension(module.ExecutablePath);
                // Matching is by process name alone, so a module whose executable is X.exe is
                // blocked by any running process named X, whatever folder it started from.
                if (Process.GetProcessesByName(name).Length != 0)
                {
                    lblStatus.Text = name + " is running.\r\nModule cannot be uninstalled.";
                    return;
                }
                // A folder that is already gone is not an error, so the record is still removed.
                if (Directory.Exists(module.InstallPath))
                    Directory.Delete(module.InstallPath, true);
                // Runs after the delete, so a failed delete keeps the record and leaves Success
                // false.
                HiModuleManager.RemoveInstalledModule(_Product.ID);
                Success = true;
                lblStatus.Text = _Product.Name + " removed.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Module Uninstall Error.\r\n" + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblStatus = new Label();
            btnClose = new Button();
            SuspendLayout();
            lblStatus.Location = new Point(12, 15);
            lblStatus.Size = new Size(380, 60);
            lblStatus.Text = "Removing " + _Product.Name + " ...";
            btnClose.Location = new Point(292, 85);
            btnClose.Size = new Size(100, 32);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(404, 129);
            Controls.Add(lblStatus);
            Controls.Add(btnClose);
            Font = new Font("Calibri", 11.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmModuleRemove";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Remove Module";
            Shown += frmModuleRemove_Shown;
            ResumeLayout(false);
        }
    }
}
