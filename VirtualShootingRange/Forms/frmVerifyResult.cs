/*
 * Dialog showing the licence type, key and expiry date, with the expiry marked when the licence
 * has run out, plus a fixed note on registering; OK closes it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace VirtualShootingRange
{
    /// <summary>
    /// Shown at start when the licence is not verified: the licence state and how to proceed.
    /// </summary>
    public class frmVerifyResult : Form
    {
        private Label lblLicense;
        private Label lblProceed;
        private Button btnOK;

        public frmVerifyResult()
        {
            InitializeComponent();
            AlraDor.HiLicenseDetail detail = TelmelinGlobal.Hi_License.LicenseDetail;
            // Built once after InitializeComponent, so the text does not follow later licence
            // changes; the date uses the current culture's short format.
            lblLicense.Text = $"License Type: {NormetixUser.NormetixLicenseTypeTxt}\r\n"
                + $"License Key: {NormetixUser.NormetixKey}\r\n"
                + $"Expiration Date: {detail.ExpirationDate.ToShortDateString()}"
                + (detail.LicenseExpired ? " (Expired)" : string.Empty);
        }

        private void InitializeComponent()
        {
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblProceed = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblLicense.Font = new System.Drawing.Font("Calibri", 12.75f, System.Drawing.FontStyle.Bold);
            this.lblLicense.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLicense.Location = new System.Drawing.Point(12, 12);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(436, 70);
            this.lblProceed.Font = new System.Drawing.Font("Calibri", 11.25f);
            this.lblProceed.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblProceed.Location = new System.Drawing.Point(12, 90);
            this.lblProceed.Name = "lblProceed";
            this.lblProceed.Size = new System.Drawing.Size(436, 60);
            this.lblProceed.Text = "This copy of NORMETIX HUB is not registered.\r\n"
                + "Open My Account (user button) to log in, or create an account and register your product key.";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnOK.Location = new System.Drawing.Point(348, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(460, 200);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.lblProceed);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVerifyResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NORMETIX HUB License";
            this.ResumeLayout(false);
        }
    }
}
