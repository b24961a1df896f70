/*
 * Lets the user install a module package for one HiProduct, either by downloading it through the
 * shared HiSystemManager.Hi_FileDownloaderHT or by picking a local zip file. The form subscribes
 * to the downloader's events on Load and unsubscribes on FormClosing, so download progress drives
 * the progress bar and status labels. When a download completes, the parameterless Unzip asks for
 * a target folder, extracts the temporary file there, records the installation through
 * HiModuleManager and then deletes that temporary file. The manual path runs the same extraction
 * on the chosen file after checking that its name matches the product's package.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using AlraDor;

namespace VirtualShootingRange.Forms.Modules
{
	public class frmModuleInstallation : Form
	{
		private const string DefaultText = "Please select one of the options.";

		private const string Header = "Install/Update NORMETIX Module";

		/// <summary>
		/// Product being installed; the constructor sets it and Load, ShowComment and both install
		/// paths read it, so it must not be null.
		/// </summary>
		private HiProduct _HiProduct;

		/// <summary>
		/// Temporary file that the current download is written into. InstallModule sets it and the
		/// parameterless Unzip extracts and then deletes it.
		/// </summary>
		private string _TempDownloadFile = string.Empty;

		private IContainer components;

		private ProgressBar progressBar;

		private Panel panel1;

		private Button btnInstallModule;

		private Button btnInstallManually;

		private Panel panel2;

		private Label lblHeader;

		private Button btnEmptyTop;

		private Label lblStatus;

		private Label lblComment;

		private Button btnClose;

		private Label lblName;

		private Label lblPct;

		public frmModuleInstallation(HiProduct product)
		{
			InitializeComponent();
			// Replaces the designer's placeholder "label2" with the default prompt.
			lblComment.Text = "Please select one of the options.";
			_HiProduct = product;
		}

		private void frmModuleInstallation_Load(object sender, EventArgs e)
		{
			lblName.Text = _HiProduct.Name + " " + _HiProduct.Version;
			// The downloader is shared, so these handlers must be removed again on close, or
			// events from later downloads would reach this closed form.
			SignInOutEvents();
		}

		private void frmModuleInstallation_FormClosing(object sender, FormClosingEventArgs e)
		{
			// An active download is stopped before the handlers are removed.
			if (HiSystemManager.Hi_FileDownloaderHT.Working)
			{
				HiSystemManager.Hi_FileDownloaderHT.StopDownload();
			}
			SignInOutEvents(signIn: false);
		}

		private void SignInOutEvents(bool signIn = true)
		{
			if (signIn)
			{
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent += Hi_FileDownloaderHT_OnDownloadProgressChangedEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent += Hi_FileDownloaderHT_OnDownloadCompletedEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadCanceledEvent += Hi_FileDownloaderHT_OnDownloadCanceledEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadStartedEvent += Hi_FileDownloaderHT_OnDownloadStartedEvent;
			}
			else
			{
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent -= Hi_FileDownloaderHT_OnDownloadProgressChangedEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent -= Hi_FileDownloaderHT_OnDownloadCompletedEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadCanceledEvent -= Hi_FileDownloaderHT_OnDownloadCanceledEvent;
				HiSystemManager.Hi_FileDownloaderHT.OnDownloadStartedEvent -= Hi_FileDownloaderHT_OnDownloadStartedEvent;
			}
		}

		private void Hi_FileDownloaderHT_OnDownloadStartedEvent(object sender, DownloadStartedEventArgs e)
		{
			_ = e.FileLength;
		}

		private void Hi_FileDownloaderHT_OnDownloadCanceledEvent(object sender, EventArgs e)
		{
			lblStatus.Text = "Download Canceled!";
			progressBar.Value = 0;
			lblPct.Text = "0%";
			base.Cursor = Cursors.Default;
			AllowAll(allow: true);
		}

		private void Hi_FileDownloaderHT_OnDownloadProgressChangedEvent(object sender, DownloadProgressEventArgs e)
		{
			// ProgressBar accepts values only within its Minimum..Maximum range (0..100 by
			// default). The cast drops any fraction for the bar, while the label shows e.Progress
			// as given.
			progressBar.Value = (int)e.Progress;
			lblPct.Text = $"{e.Progress}%";
		}

		private void Hi_FileDownloaderHT_OnDownloadCompletedEvent(object sender, AsyncCompletedEventArgs e)
		{
			// Completion leads straight into extraction of _TempDownloadFile.
			progressBar.Value = 100;
			lblStatus.Text = "Download Completed!";
			Thread.Sleep(3000);
			Unzip();
			AllowAll(allow: true);
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Both install buttons are disabled while a download or install runs, so a second download
		/// cannot start into the same temp file. Completion, cancel and start errors turn them back
		/// on.
		/// </summary>
		private void AllowAll(bool allow = true)
		{
			btnInstallModule.Enabled = allow;
			btnInstallManually.Enabled = allow;
		}

		private void ButtonMouseEnterEvent(object sender, EventArgs e)
		{
			ButtonMouseEnter(sender, enter: true);
		}

		private void ButtonMouseLeaveEvent(object sender, EventArgs e)
		{
			ButtonMouseEnter(sender, enter: false);
			// Leaving a button restores the default prompt and header that hovering replaced.
			lblComment.Text = "Please select one of the options.";
			lblHeader.Text = "Install/Update NORMETIX Module";
		}

		private void ButtonMouseEnter(object bt, bool enter = true)
		{
			// Buttons are told apart by their Name string, so renaming a button in the designer
			// stops its hover text from showing.
			if (!(bt is Button button))
			{
				return;
			}
			if (button.Name == "btnInstallModule")
			{
				ShowComment(1);
			}
			else if (button.Name == "btnInstallManually")
			{
				ShowComment(2);
			}
			if (button != null)
			{
				button.ForeColor = (enter ? Color.SpringGreen : Color.WhiteSmoke);
			}
		}

		private void ShowComment(int i)
		{
			if (i == 1)
			{
				lblComment.Text = "Click to install module to your system.";
			}
			if (i == 2)
			{
				lblComment.Text = $"Click to locate installation file\r\n{Path.GetFileName(_HiProduct.VersionInfo.DownloadLink)}\r\non your local disk.";
			}
			if (i == 3)
			{
				lblComment.Text = "Click to download the most supported camera drivers. When downloaded proceed to instalation.";
			}
		}

		private void btnInstallModule_Click(object sender, EventArgs e)
		{
			InstallModule();
		}

		private void InstallModule()
		{
			base.Cursor = Cursors.WaitCursor;
			progressBar.Value = 0;
			try
			{
				AllowAll(allow: false);
				string downloadLink = _HiProduct.DownloadLink;
				// GetTempFileName creates a new, empty, uniquely named file for the downloader to
				// fill.
				_TempDownloadFile = Path.GetTempFileName();
				// The download runs asynchronously. This catch only sees errors thrown while
				// starting it, and its outcome arrives through the completed or canceled handler.
				HiSystemManager.Hi_FileDownloaderHT.DownloadFileAsync(downloadLink, _TempDownloadFile);
				lblStatus.Text = "Downloading " + Path.GetFileName(downloadLink) + "....";
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				lblStatus.Text = "Download Failed!";
				AllowAll(allow: true);
				base.Cursor = Cursors.Default;
			}
		}

		private void Unzip()
		{
			base.Cursor = Cursors.WaitCursor;
			try
			{
				lblStatus.Text = "Installing " + _HiProduct.Name + " " + _HiProduct.Version + " ...";
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				folderBrowserDialog.ShowNewFolderButton = true;
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
				folderBrowserDialog.SelectedPath = TelmelinGlobal.ModulesFolder;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					// Example: a chosen path C:\Modules with ModuleFolder "ModA" gives
					// C:\Modules\ModA.
					string installFolder = folderBrowserDialog.SelectedPath + "\\" + _HiProduct.VersionInfo.ModuleFolder;
					// Nine steps of one second each set the bar to 0, 10, …, 80. DoEvents lets the
					// form repaint between them, and the bar is set to 100 only after extraction.
					for (int i = 0; i < 9; i++)
					{
						Thread.Sleep(1000);
						progressBar.Value = i * 10;
						lblPct.Text = $"{progressBar.Value}%";
						Application.DoEvents();
					}
					WinSupport.ExtractReplacing(_TempDownloadFile, installFolder);
					progressBar.Value = 100;
					lblPct.Text = $"{progressBar.Value}%";
					lblStatus.Text = _HiProduct.Name + " installed successfully...";
					// The installation is recorded only when extraction returned without throwing.
					HiModuleManager.AddModuleInstalledInfo(_HiProduct, installFolder);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Extracting file:" + ex.Message, "Extract Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The finally block deletes the temp file even if the folder dialog was cancelled
				// or extraction failed. A failed delete is ignored so that the cursor is still
				// reset.
				try
				{
					File.Delete(_TempDownloadFile);
				}
				catch
				{
				}
				base.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Same flow as the parameterless Unzip, but the file is the user's own and is never
		/// deleted.
		/// </summary>
		private void Unzip(string fileToExtract)
		{
			base.Cursor = Cursors.WaitCursor;
			try
			{
				lblStatus.Text = "Installing " + _HiProduct.Name + " " + _HiProduct.Version + " ...";
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				folderBrowserDialog.ShowNewFolderButton = true;
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
				folderBrowserDialog.SelectedPath = TelmelinGlobal.ModulesFolder;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					string installFolder = folderBrowserDialog.SelectedPath + "\\" + _HiProduct.VersionInfo.ModuleFolder;
					for (int i = 0; i < 9; i++)
					{
						Thread.Sleep(1000);
						progressBar.Value = i * 10;
						lblPct.Text = $"{progressBar.Value}%";
						Application.DoEvents();
					}
					WinSupport.ExtractReplacing(fileToExtract, installFolder);
					progressBar.Value = 100;
					lblPct.Text = $"{progressBar.Value}%";
					lblStatus.Text = _HiProduct.Name + " installed successfully...";
					HiModuleManager.AddModuleInstalledInfo(_HiProduct, installFolder);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Extracting file:" + ex.Message, "Extract Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				base.Cursor = Cursors.Default;
			}
		}

		private void btnInstallManually_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.Multiselect = false;
				openFileDialog.InitialDirectory = TelmelinGlobal.ModulesFolder;
				openFileDialog.Filter = "Zip files (*.zip)|*.zip|All files (*.*)|*.*";
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Both names are upper-cased, so "module.zip" matches a link ending in
					// "MODULE.ZIP". Only the file name is compared, not its folder or contents.
					string selectedName = Path.GetFileName(openFileDialog.FileName).ToUpper();
					string packageName = Path.GetFileName(_HiProduct.DownloadLink).ToUpper();
					if (selectedName != packageName)
					{
						MessageBox.Show("Wrong file selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						Unzip(openFileDialog.FileName);
					}
				}
			}
			catch
			{
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Standard designer disposal of the components container before the base Form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The three panel1 buttons are docked Top, and the control added last docks first. That
		/// gives btnEmptyTop at y=0 (31 px high), btnInstallModule at y=31 and btnInstallManually
		/// at y=91, matching their Locations.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnInstallManually = new System.Windows.Forms.Button();
			this.btnInstallModule = new System.Windows.Forms.Button();
			this.btnEmptyTop = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblPct = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblComment = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			base.SuspendLayout();
			this.progressBar.Location = new System.Drawing.Point(17, 242);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(270, 23);
			this.progressBar.TabIndex = 2;
			this.panel1.BackColor = System.Drawing.Color.DimGray;
			this.panel1.Controls.Add(this.btnInstallManually);
			this.panel1.Controls.Add(this.btnInstallModule);
			this.panel1.Controls.Add(this.btnEmptyTop);
			this.panel1.Font = new System.Drawing.Font("Calibri", 12.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 290);
			this.panel1.TabIndex = 3;
			this.btnInstallManually.BackColor = System.Drawing.Color.DimGray;
			this.btnInstallManually.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnInstallManually.FlatAppearance.BorderSize = 0;
			this.btnInstallManually.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInstallManually.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnInstallManually.Location = new System.Drawing.Point(0, 91);
			this.btnInstallManually.Margin = new System.Windows.Forms.Padding(0);
			this.btnInstallManually.Name = "btnInstallManually";
			this.btnInstallManually.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.btnInstallManually.Size = new System.Drawing.Size(240, 60);
			this.btnInstallManually.TabIndex = 2;
			this.btnInstallManually.Text = "Install Module Manually";
			this.btnInstallManually.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnInstallManually.UseVisualStyleBackColor = true;
			this.btnInstallManually.Click += new System.EventHandler(btnInstallManually_Click);
			this.btnInstallManually.MouseEnter += new System.EventHandler(ButtonMouseEnterEvent);
			this.btnInstallManually.MouseLeave += new System.EventHandler(ButtonMouseLeaveEvent);
			this.btnInstallModule.BackColor = System.Drawing.Color.DimGray;
			this.btnInstallModule.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnInstallModule.FlatAppearance.BorderSize = 0;
			this.btnInstallModule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInstallModule.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnInstallModule.Location = new System.Drawing.Point(0, 31);
			this.btnInstallModule.Margin = new System.Windows.Forms.Padding(0);
			this.btnInstallModule.Name = "btnInstallModule";
			this.btnInstallModule.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.btnInstallModule.Size = new System.Drawing.Size(240, 60);
			this.btnInstallModule.TabIndex = 1;
			this.btnInstallModule.Text = "Install Module";
			this.btnInstallModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnInstallModule.UseVisualStyleBackColor = true;
			this.btnInstallModule.Click += new System.EventHandler(btnInstallModule_Click);
			this.btnInstallModule.MouseEnter += new System.EventHandler(ButtonMouseEnterEvent);
			this.btnInstallModule.MouseLeave += new System.EventHandler(ButtonMouseLeaveEvent);
			this.btnEmptyTop.BackColor = System.Drawing.Color.DimGray;
			this.btnEmptyTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnEmptyTop.FlatAppearance.BorderSize = 0;
			this.btnEmptyTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEmptyTop.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnEmptyTop.Location = new System.Drawing.Point(0, 0);
			this.btnEmptyTop.Margin = new System.Windows.Forms.Padding(0);
			this.btnEmptyTop.Name = "btnEmptyTop";
			this.btnEmptyTop.Size = new System.Drawing.Size(240, 31);
			this.btnEmptyTop.TabIndex = 4;
			this.btnEmptyTop.UseVisualStyleBackColor = true;
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.lblPct);
			this.panel2.Controls.Add(this.lblName);
			this.panel2.Controls.Add(this.lblComment);
			this.panel2.Controls.Add(this.progressBar);
			this.panel2.Controls.Add(this.lblStatus);
			this.panel2.Controls.Add(this.lblHeader);
			this.panel2.Location = new System.Drawing.Point(255, 12);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(343, 290);
			this.panel2.TabIndex = 4;
			this.lblPct.AutoSize = true;
			this.lblPct.Font = new System.Drawing.Font("Calibri", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.lblPct.Location = new System.Drawing.Point(293, 246);
			this.lblPct.Name = "lblPct";
			this.lblPct.Size = new System.Drawing.Size(26, 15);
			this.lblPct.TabIndex = 7;
			this.lblPct.Text = "0 %";
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Calibri", 12.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			this.lblName.ForeColor = System.Drawing.Color.DodgerBlue;
			this.lblName.Location = new System.Drawing.Point(29, 50);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(65, 21);
			this.lblName.TabIndex = 6;
			this.lblName.Text = "Module";
			this.lblComment.Font = new System.Drawing.Font("Calibri", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.lblComment.Location = new System.Drawing.Point(30, 82);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(270, 101);
			this.lblComment.TabIndex = 5;
			this.lblComment.Text = "label2";
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new System.Drawing.Font("Calibri", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.lblStatus.Location = new System.Drawing.Point(14, 224);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(41, 15);
			this.lblStatus.TabIndex = 4;
			this.lblStatus.Text = "Status";
			this.lblHeader.AutoSize = true;
			this.lblHeader.Font = new System.Drawing.Font("Calibri", 12.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			this.lblHeader.Location = new System.Drawing.Point(29, 20);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(227, 21);
			this.lblHeader.TabIndex = 3;
			this.lblHeader.Text = "Install/Update NORMETIX Module";
			this.btnClose.AutoSize = true;
			this.btnClose.BackColor = System.Drawing.Color.White;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.btnClose.Location = new System.Drawing.Point(500, 313);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(98, 30);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(612, 355);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			base.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "frmModuleInstallation";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NORMETIX - Module Installation";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmModuleInstallation_FormClosing);
			base.Load += new System.EventHandler(frmModuleInstallation_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
