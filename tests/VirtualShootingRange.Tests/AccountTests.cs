/*
 * Drives the account and registration forms by setting their private text boxes and invoking their
 * private click handlers through reflection. Each test talks to a service process started on a
 * free loopback port. The constructor gives every test a fresh license file in its own temporary
 * folder, new license and product objects, and a base address pointing at that port. Dispose kills
 * the process, restores the license file path and deletes the folder. CloseDialogs runs code that
 * opens modal dialogs, closes them from a form timer and returns their captions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlraDor;
using AlraDor.API;
using VirtualShootingRange.Forms;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// My Account and product registration against the web-service stand-in, through the forms'
    /// own handlers.
    /// </summary>
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance. xUnit creates a new instance for each test, so tests never
        /// share a license file.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-acc-" + Guid.NewGuid().ToString("N"));
        private readonly Process mService;
        /// <summary>
        /// Captured before the constructor overrides the global path, so that Dispose can put it
        /// back.
        /// </summary>
        private readonly string mLicenseFile = TelmelinGlobal.LicenseFile;

        public AccountTests()
        {
            Directory.CreateDirectory(mFolder);
            TelmelinGlobal.LicenseFile = Path.Combine(mFolder, "hsrlts.lic");
            TelmelinGlobal.Hi_License = new HiLicense(TelmelinGlobal.LicenseFile);
            TelmelinGlobal.Hi_Products = new HiProducts();
            NormetixUser.UpdateProductList();
            // The base address is set before the service starts and before any form sends a
            // request, so every call goes to this test's process.
            int port = StartUpTests.FreePort();
            URIBuilder.BaseAddress = $"http://127.0.0.1:{port}/";
            mService = StartUpTests.StartService(port);
        }

        public void Dispose()
        {
            // xUnit disposes the instance even after a failed test, so the process started here is
            // always ended.
            mService.Kill();
            TelmelinGlobal.LicenseFile = mLicenseFile;
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void SignUpVerifyLogInAndLogOut()
        {
            frmMyAccount form = new frmMyAccount();
            Set(form, "txtEmail", "ann@example.org");
            Set(form, "txtUserName", "ann");
            Set(form, "txtPassword", "abc123");
            Click(form, "btnSignUp");
            // PasswordAdvisor scores abc123 as Weak and it is refused here, while Secret123
            // (Strong) is accepted next. So the form's threshold lies between those two scores.
            Assert.StartsWith("Password too weak", Get(form, "lblMessage"));

            Set(form, "txtPassword", "Secret123");
            Click(form, "btnSignUp");
            Assert.Equal("[200] User added.", Get(form, "lblMessage"));
            Click(form, "btnResendCode");
            // Resending puts the code into the message. The regex takes the digits after "code "
            // and types them into the code box before Verify.
            Set(form, "txtCode", Regex.Match(Get(form, "lblMessage"), @"code (\d+)").Groups[1].Value);
            Click(form, "btnVerify");
            Assert.StartsWith("[200]", Get(form, "lblMessage"));

            Click(form, "btnLogin");
            Assert.True(NormetixUser.LoggedIn);
            Assert.Equal("ann", NormetixUser.UserName);
            Assert.True(NormetixUser.EmailVerified);
            // A new HiLicense reads the file again, so these checks prove that login wrote the
            // email and the logged-in flag to disk, not only to memory.
            HiLicenseDetail saved = new HiLicense(TelmelinGlobal.LicenseFile).LicenseDetail;
            Assert.Equal("ann@example.org", saved.UserEmail);
            Assert.True(saved.LoggedIn);

            Click(form, "btnLogout");
            Assert.False(NormetixUser.LoggedIn);
            Assert.Equal(string.Empty, new HiLicense(TelmelinGlobal.LicenseFile).LicenseDetail.UserEmail);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndStateKept()
        {
            // The in-memory license is marked as logged in before the form is built, so the test
            // can check that a refused login leaves that state alone.
            TelmelinGlobal.Hi_License.LicenseDetail.UserName = "bob";
            TelmelinGlobal.Hi_License.LicenseDetail.LoggedIn = true;
            frmMyAccount form = new frmMyAccount();
            Set(form, "txtEmail", "bob@example.org");
            Set(form, "txtPassword", "Wrong123");

            Click(form, "btnLogin");

            Assert.Equal("[400] Wrong email or password.", Get(form, "lblMessage"));
            Assert.Equal("bob", NormetixUser.UserName);
            Assert.True(NormetixUser.LoggedIn);
            // No license file exists afterwards, so the refused login wrote nothing to disk.
            Assert.False(File.Exists(TelmelinGlobal.LicenseFile));
        }

        [Fact]
        public void RefusedActivationLeavesProductUnregistered()
        {
            frmRegister form = new frmRegister(new HiProduct { ID = 1, Name = "Hub" });
            Set(form, "txtKey", "ABCD-EFGH-IJKL-MNOP");

            Click(form, "btnActivate");

            Assert.StartsWith("[403]", Get(form, "lblMessage"));
            Assert.False(NormetixUser.ProductActivated(1));
            Assert.False(TelmelinGlobal.Hi_License.Verified);
            // Besides the 403 message, the license is unchanged: nothing activated, not verified,
            // and no product entries.
            Assert.Empty(TelmelinGlobal.Hi_License.LicenseDetail.Products);
        }

        /// <summary>
        /// In these cases, "-" and "_" leave Secret12-_ at Strong, the same as Secret123, while "!"
        /// lifts Secret123! to VeryStrong. The longer LongSecret123! reaches Excellent.
        /// </summary>
        [Theory]
        [InlineData("", PasswordScore.Blank)]
        [InlineData("aB1", PasswordScore.VeryWeak)]
        [InlineData("abc123", PasswordScore.Weak)]
        [InlineData("abcdefg1", PasswordScore.Medium)]
        [InlineData("Secret123", PasswordScore.Strong)]
        [InlineData("Secret12-_", PasswordScore.Strong)]
        [InlineData("Secret123!", PasswordScore.VeryStrong)]
        [InlineData("LongSecret123!", PasswordScore.Excellent)]
        public void PasswordAdvisorScores(string password, PasswordScore score)
        {
            Assert.Equal(score, PasswordAdvisor.CheckStrength(password));
        }

        /// <summary>
        /// Looks up the control as a private instance field named after the designer control. A
        /// wrong name makes GetField return null, and the cast-and-set then fails with
        /// NullReferenceException.
        /// </summary>
        internal static void Set(Control form, string name, string text)
        {
            ((Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = text;
        }

        internal static string Get(Control form, string name)
        {
            // Reads Text the same way, so it sees whatever the handlers last wrote, for example
            // into lblMessage.
            return ((Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
        }

        internal static void Click(Control form, string button)
        {
            // Invokes the private handler named button plus "_Click" synchronously on the test
            // thread, with a null sender and EventArgs.Empty. An exception thrown by the handler
            // arrives wrapped in TargetInvocationException.
            form.GetType().GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action, closing the dialogs it shows; returns their captions.
        /// </summary>
        internal static List<string> CloseDialogs(Action action)
        {
            List<string> dialogs = new List<string>();
            // A Windows Forms timer ticks only while a message loop runs. A modal ShowDialog
            // inside the action runs such a loop, so the tick finds the dialog, records its
            // caption and closes it, and the action can continue.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a form changes
                    // Application.OpenForms while the loop is running.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        dialogs.Add(f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return dialogs;
        }
    }
}
