/*
 * Sends a product key and the shared user's email to the licence server. On a 200 reply, it
 * updates NormetixUser, re-checks the global licence file and closes. With no reply or any other
 * status, the dialog stays open and shows the status in its message line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraDor.API.Endpoints;

namespace VirtualShootingRange.Forms
{
    /// <summary>
    /// Activates a product key for the logged-in user. The product is registered only when the
    /// server accepts the key.
    /// </summary>
    public partial class frmRegister : Form
    {
        private HiProduct _Product;
        private Label lblProduct;
        private TextBox txtKey;
        private Button btnActivate;
        private Button btnClose;
        private Label lblMessage;

        public frmRegister(HiProduct product)
        {
            _Product = product;
            InitializeComponent();
            lblProduct.Text = "Product key for " + _Product.Name;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string key = txtKey.Text.Trim();
            // The key is trimmed; the email comes from the shared NormetixUser.
            var result = LicenseEndpoints.ActivateLicense(key, NormetixUser.Email, _Product.ID);
            if (result == null || result.StatusCode != 200)
            {
                lblMessage.Text = result == null ? "No answer from server" : $"[{result.StatusCode}] {result.Message}";
                return;
            }
            // If the reply carries user data, the stored user is refreshed from it with a null
            // token; otherwise the product and key are recorded on the user directly.
            if (result.User != null)
                NormetixUser.UpdateUserInfo(result.User, null);
            else
                NormetixUser.AddRegisteredProduct(_Product.ID, key, true);
            // The licence file is re-checked only after the user data has been updated.
            TelmelinGlobal.Hi_License.VerifyLicense(TelmelinGlobal.LicenseFile);
            MessageBox.Show(_Product.Name + " registered successfully", "Register", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblProduct = new Label();
            txtKey = new TextBox();
            btnActivate = new Button();
            btnClose = new Button();
            lblMessage = new Label();
            SuspendLayout();
            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(12, 15);
            txtKey.Location = new Point(12, 45);
            txtKey.Size = new Size(300, 26);
            btnActivate.Location = new Point(12, 85);
            btnActivate.Size = new Size(140, 32);
            btnActivate.Text = "Activate";
            btnActivate.Click += btnActivate_Click;
            btnClose.Location = new Point(172, 85);
            btnClose.Size = new Size(140, 32);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            lblMessage.Location = new Point(12, 130);
            lblMessage.Size = new Size(400, 45);
            lblMessage.ForeColor = Color.DarkRed;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(424, 185);
            Controls.Add(lblProduct);
            Controls.Add(txtKey);
            Controls.Add(btnActivate);
            Controls.Add(btnClose);
            Controls.Add(lblMessage);
            Font = new Font("Calibri", 11.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRegister";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Register Product";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
