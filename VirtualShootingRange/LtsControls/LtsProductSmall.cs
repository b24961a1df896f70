/*
 * A small row control for one product: when loaded it shows the product's logo and name.
 * ModuleRegistered sets the product-key text and the Activate button from the user's registration,
 * the product's version info and the license, and clicking Activate opens the registration dialog
 * for this product.
 */
using System;
using System.Drawing;

namespace VirtualShootingRange.LtsControls
{
    public partial class LtsProductSmall : LtsUserControl
    {
        private HiProduct mProductInfo { get; }

        public string ModuleName { set; get; }
        public int ProductID;
        /// <summary>
        /// Write-only; it only toggles the Activate button's Enabled state, which a later
        /// ModuleRegistered call can overwrite.
        /// </summary>
        public bool ModuleAvailable { set => btnRegister.Enabled = value; }

        public LtsProductSmall(HiProduct product, int index = 0)
        {
            InitializeComponent();
            mProductInfo = product;
            ModuleName = mProductInfo.ShortName;
            ProductID = mProductInfo.ID;
        }

        private void InitProduct()
        {
            // Any failure while decoding the logo leaves the picture box empty rather than
            // propagating.
            try
            {
                var imageData = mProductInfo.LogoData;
                Image image = null;
                // The logo is copied, because an image read from a stream needs that stream for
                // its lifetime.
                using (var ms = new System.IO.MemoryStream(imageData))
                using (var logo = Image.FromStream(ms))
                {
                    image = new Bitmap(logo);
                }
                picModuleLogo.Image = image;
            }
            catch
            {
                picModuleLogo.Image = null;
            }

            // The label shows the full Name, while ModuleName holds ShortName.
            lblModuleName.Text = mProductInfo.Name;
        }

        /// <summary>
        /// The checks run in order and the first match wins. An unregistered user gets a grey
        /// button and no key text. Missing version info shows "Not Available". Otherwise a missing
        /// or inactive license shows the green Activate button, and an active license shows its
        /// serial number and hides the button.
        /// </summary>
        public void ModuleRegistered(AlraDor.API.LicenseDto lic)
        {
            if (!NormetixUser.RegisteredUser)
            {
                lblProductKey.Text = string.Empty;
                btnRegister.Enabled = false;
                btnRegister.BackColor = Color.Gray;
                return;
            }
            if (mProductInfo.VersionInfo == null)
            {
                lblProductKey.Text = "Not Available";
                btnRegister.Enabled = false;
                btnRegister.BackColor = Color.Gray;
                return;
            }
            if (lic == null || !lic.Active)
            {
                lblProductKey.Text = "";
                btnRegister.Visible = true;
                btnRegister.Enabled = true;
                btnRegister.BackColor = Color.ForestGreen;
            }
            else
            {
                lblProductKey.Text = lic.SerialNumber;

                btnRegister.Visible = false;
                btnRegister.Enabled = false;
                btnRegister.BackColor = Color.Gray;
            }
        }


        private void LtsProductSmall_Load(object sender, EventArgs e)
        {
            InitProduct();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes; this row's key text is not refreshed
            // here.
            VirtualShootingRange.Forms.frmRegister frm = new VirtualShootingRange.Forms.frmRegister(mProductInfo);
            frm.ShowDialog();
        }
    }
}
