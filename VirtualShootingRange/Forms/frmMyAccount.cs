/*
 * Handles account actions for the shared NormetixUser and lists each catalogue product with its
 * licence. Each button handler makes one UserEndpoints call and hands the reply to ShowResult for
 * the message line. A successful login also stores the user, marks it logged in and re-verifies
 * the global licence file. ShowUser redraws the summary, the button states and every product row
 * from that shared state. It runs after construction, after login and logout, and whenever the
 * form is activated, which covers returning from frmRegister.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraDor.API;
using AlraDor.API.Endpoints;
using VirtualShootingRange.LtsControls;

namespace VirtualShootingRange
{
    /// <summary>
    /// User account: log in and out, sign up, email verification, password reset and the
    /// catalogue's products with their licences.
    /// </summary>
    public partial class frmMyAccount : Form
    {
        private Label lblUser;
        private Label lblEmailCaption;
        private TextBox txtEmail;
        private Label lblUserNameCaption;
        private TextBox txtUserName;
        private Label lblPasswordCaption;
        private TextBox txtPassword;
        private Label lblPasswordStrength;
        private Label lblCodeCaption;
        private TextBox txtCode;
        private Button btnLogin;
        private Button btnLogout;
        private Button btnSignUp;
        private Button btnVerify;
        private Button btnResendCode;
        private Button btnResetPassword;
        private Button btnSetPassword;
        private Button btnRegister;
        private Label lblMessage;
        private FlowLayoutPanel pnlProducts;

        public frmMyAccount()
        {
            InitializeComponent();
            int i = 0;
            foreach (HiProduct p in TelmelinGlobal.Hi_Products.Values)
            {
                pnlProducts.Controls.Add(new LtsProductSmall(p, i++));
            }
            ShowUser();
        }

        /// <summary>
        /// Shows the current user and each product row's licence.
        /// </summary>
        private void ShowUser()
        {
            if (NormetixUser.LoggedIn)
            {
                // The expiry date comes from the global licence object rather than NormetixUser
                // and uses the culture's short date pattern.
                lblUser.Text = $"User: {NormetixUser.UserName}\r\nEmail: {NormetixUser.Email}\r\n" +
                    $"Verified: {NormetixUser.EmailVerified}\r\nLicense: {NormetixUser.NormetixLicenseTypeTxt}\r\n" +
                    $"Key: {NormetixUser.NormetixKey}\r\n" +
                    $"Expires: {TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate:d}";
            }
            else
            {
                lblUser.Text = "Not logged in";
            }
            btnLogout.Enabled = NormetixUser.LoggedIn;
            // Register Product is enabled only for a logged-in user with a verified email who has
            // not yet activated product 1.
            btnRegister.Enabled = NormetixUser.LoggedIn && NormetixUser.EmailVerified && !NormetixUser.ProductActivated(1);
            // foreach casts every control in the panel to LtsProductSmall, so the panel must hold
            // only the rows the constructor adds.
            foreach (LtsProductSmall row in pnlProducts.Controls)
            {
                row.ModuleRegistered(NormetixUser.GetLicense(row.ProductID));
            }
        }

        private void ShowResult(ResultBase result)
        {
            // A null reply means the server did not answer; otherwise the line reads "[status]
            // message", such as "[200] ...".
            lblMessage.Text = result == null ? "No answer from server" : $"[{result.StatusCode}] {result.Message}";
        }

        /// <summary>
        /// Weak passwords are refused before anything is sent.
        /// </summary>
        private bool PasswordAccepted()
        {
            // Anything rated below Medium is refused with a hint, and the caller returns without a
            // request.
            if (PasswordAdvisor.CheckStrength(txtPassword.Text) < PasswordScore.Medium)
            {
                lblMessage.Text = "Password too weak: use 8 or more characters with upper and lower case letters, numbers or symbols.";
                return false;
            }
            return true;
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Shows the rating's enum name after every change to the password box.
            lblPasswordStrength.Text = PasswordAdvisor.CheckStrength(txtPassword.Text).ToString();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The email is trimmed but the password is sent as typed, so leading or trailing
            // spaces count.
            var login = UserEndpoints.Login(new LoginParams { Email = txtEmail.Text.Trim(), Password = txtPassword.Text });
            ShowResult(login);
            // Only status 200 counts as success; the message line shows the outcome either way.
            if (login != null && login.StatusCode == 200)
            {
                NormetixUser.UpdateUserInfo(login.User, login.JwtToken);
                NormetixUser.LoggedIn = true;
                TelmelinGlobal.Hi_License.VerifyLicense(TelmelinGlobal.LicenseFile);
                // The password box is cleared only after a successful login, so a failed attempt
                // can be retried.
                txtPassword.Text = string.Empty;
            }
            ShowUser();
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            // ShowUser then redraws from whatever state ClearUser leaves.
            NormetixUser.ClearUser();
            lblMessage.Text = "Logged out";
            ShowUser();
        }

        private void btnSignUp_Click(object sender, EventArgs e)
        {
            // Account creation and setting a new password pass the strength check first; login
            // does not.
            if (!PasswordAccepted())
                return;
            ShowResult(UserEndpoints.AddUser(new AddUserParams { Email = txtEmail.Text.Trim(), Username = txtUserName.Text.Trim(), Pwd = txtPassword.Text }));
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            // The code must parse as an int, so input like "12a4" stops here without a request.
            if (!int.TryParse(txtCode.Text.Trim(), out int code))
            {
                lblMessage.Text = "Enter the code from the email";
                return;
            }
            ShowResult(UserEndpoints.VerifyUser(txtEmail.Text.Trim(), code));
        }

        private void btnResendCode_Click(object sender, EventArgs e)
        {
            ShowResult(UserEndpoints.ResendVerificationToken(txtEmail.Text.Trim()));
        }

        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            ShowResult(UserEndpoints.ResetPassword(txtEmail.Text.Trim()));
        }

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            if (!PasswordAccepted())
                return;
            // Here the code is sent as trimmed text, together with the email and the new password;
            // Verify Email parses it to an int instead.
            ShowResult(UserEndpoints.VerifyPasswordReset(txtEmail.Text.Trim(), txtCode.Text.Trim(), txtPassword.Text));
        }

        /// <summary>
        /// The product rows offer registration only to registered users, so the program itself
        /// (product 1) is registered from here.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until frmRegister closes; this form is then activated again, and
            // the Activated handler refreshes the rows.
            new Forms.frmRegister(TelmelinGlobal.Hi_Products.GetProductById(1)).ShowDialog();
        }

        private void frmMyAccount_Activated(object sender, EventArgs e)
        {
            // Back from frmRegister: a registered product changes the rows.
            ShowUser();
        }

        /// <summary>
        /// These helpers place a control directly on the form at the given pixel position and
        /// return it, so InitializeComponent can keep the field reference.
        /// </summary>
        private Label AddLabel(string text, int x, int y)
        {
            var label = new Label { Text = text, Location = new Point(x, y), AutoSize = true };
            Controls.Add(label);
            return label;
        }

        private TextBox AddTextBox(int x, int y)
        {
            var textBox = new TextBox { Location = new Point(x, y), Size = new Size(300, 26) };
            Controls.Add(textBox);
            return textBox;
        }

        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            var button = new Button { Text = text, Location = new Point(x, y), Size = new Size(150, 32) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The layout is built entirely in code; click handlers are attached through AddButton, and
        /// Activated is hooked last.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            lblUser = AddLabel("", 12, 12);
            lblEmailCaption = AddLabel("Email", 12, 150);
            txtEmail = AddTextBox(130, 147);
            lblUserNameCaption = AddLabel("User Name", 12, 185);
            txtUserName = AddTextBox(130, 182);
            lblPasswordCaption = AddLabel("Password", 12, 220);
            txtPassword = AddTextBox(130, 217);
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.TextChanged += txtPassword_TextChanged;
            lblPasswordStrength = AddLabel("", 440, 220);
            lblCodeCaption = AddLabel("Code", 12, 255);
            txtCode = AddTextBox(130, 252);
            btnLogin = AddButton("Log In", 12, 295, btnLogin_Click);
            btnLogout = AddButton("Log Out", 170, 295, btnLogout_Click);
            btnSignUp = AddButton("Create Account", 328, 295, btnSignUp_Click);
            btnVerify = AddButton("Verify Email", 12, 335, btnVerify_Click);
            btnResendCode = AddButton("Resend Code", 170, 335, btnResendCode_Click);
            btnResetPassword = AddButton("Reset Password", 12, 375, btnResetPassword_Click);
            btnSetPassword = AddButton("Set New Password", 170, 375, btnSetPassword_Click);
            btnRegister = AddButton("Register Product", 328, 375, btnRegister_Click);
            lblMessage = new Label { Location = new Point(12, 415), Size = new Size(650, 40), ForeColor = Color.DarkRed };
            Controls.Add(lblMessage);
            pnlProducts = new FlowLayoutPanel
            {
                Location = new Point(12, 460),
                Size = new Size(700, 300),
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false
            };
            Controls.Add(pnlProducts);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(724, 772);
            Font = new Font("Calibri", 11.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMyAccount";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "My Account";
            Activated += frmMyAccount_Activated;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
