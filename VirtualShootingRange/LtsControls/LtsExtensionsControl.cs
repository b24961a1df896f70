/*
 * Shows one product as a row with a logo, a name, the installed and available versions, a status,
 * and Start, Install/Uninstall and Update buttons. The constructor picks a shade from the row
 * index and disables every button. The Load event then calls InitProduct, which reads the install
 * record from HiModuleManager and the activation state from NormetixUser, fills the labels and
 * enables whichever buttons apply. Install, uninstall and update all go through InstallModule,
 * which hands an encrypted payload file to an external installer, waits for it to exit and acts on
 * its exit code. Start launches the module's executable and closes the parent form.
 */
using AlraDor.API.Endpoints;
using AlraDor.Security;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VirtualShootingRange.Forms.Modules;
using static LaserTrainingSystem.LtsGlobal;

namespace VirtualShootingRange.LtsControls
{
  public partial class LtsExtensionsControl : LtsUserControl
  {
    /// <summary>
    /// Chosen once in the constructor and read only by SetControls.
    /// </summary>
    private ColorTheme _ColorTheme;

    /// <summary>
    /// Write-only; it toggles Enabled on the Start button but leaves its color alone, and the next
    /// InitProduct call overrides it.
    /// </summary>
    public bool ModuleAvailable
    {
      set
      {
        this.btnStart.Enabled = value;
      }
    }

    /// <summary>
    /// Get-only, so the product can be assigned only in the constructor; every method below reads
    /// it.
    /// </summary>
    private HiProduct _ProductInfo { get; }

    public string ModuleName { get; set; }

    /// <summary>
    /// The getter reads the panel, and the setter paints both the panel and the control itself so
    /// no edge of a different color shows around the docked panel.
    /// </summary>
    public Color ControlBackColor
    {
      get
      {
        return this.pnlMain.BackColor;
      }
      set
      {
        this.pnlMain.BackColor = value;
        this.BackColor = value;
      }
    }

    public LtsExtensionsControl(HiProduct product, int index = 0)
    {
      this.InitializeComponent();
      this._ProductInfo = product;
      this.ModuleName = this._ProductInfo.ShortName;
      // Alternates shades by index parity: index 3 gives 3 % 2 = 1, which is DarkGray, and index 4
      // gives Gray; a negative odd index such as -1 also lands on DarkGray.
      if (index % 2 != 0)
        this._ColorTheme = ColorTheme.DarkGray;
      else
        this._ColorTheme = ColorTheme.Gray;
      this.SetControls();
    }

    /// <summary>
    /// Gives the panel the theme's back color and its labels a contrasting fore color. It disables
    /// and greys every button, so nothing is clickable until InitProduct runs on Load.
    /// </summary>
    private void SetControls()
    {
      Color backColor = this._ColorTheme == ColorTheme.DarkGray ? Color.DarkGray : Color.Gray;
      // Dark text on the DarkGray shade and WhiteSmoke text on Gray, to keep the labels readable.
      Color color = this._ColorTheme == ColorTheme.DarkGray ? Color.Black : Color.WhiteSmoke;
      this.pnlMain.BackColor = backColor;
      // Only direct children of the panel are visited; every label and button here is added
      // straight to the panel.
      foreach (Control control in this.pnlMain.Controls)
      {
        if (control is Label)
          control.ForeColor = color;
        else if (control is Button)
        {
          control.Enabled = false;
          control.BackColor = Color.DimGray;
        }
      }
    }

    /// <summary>
    /// Rebuilds the row from scratch: logo, versions, status and buttons. It runs on Load and again
    /// after each install, uninstall or update, so every state it may leave behind is reset first.
    /// </summary>
    private void InitProduct()
    {
      string sku = this._ProductInfo.SKU;
      bool flag = NormetixUser.ProductActivated(this._ProductInfo.ID);
      this.lblName.Text = this._ProductInfo.Name;
      try
      {
        byte[] logoData = this._ProductInfo.LogoData;
        Image image = null;
        // The logo is copied, because an image read from a stream needs that stream for its
        // lifetime.
        using (MemoryStream memoryStream = new MemoryStream(logoData))
        using (Image logo = Image.FromStream(memoryStream))
          image = new Bitmap(logo);
        this.picModuleLogo.Image = image;
      }
      catch
      {
        this.picModuleLogo.Image = null;
      }
      // Starts from the two-button layout; the installed branch below switches to three buttons
      // when the versions differ.
      this.UpdateAvailable(false);
      this.lblAvailableVersion.Text = this._ProductInfo.Version == string.Empty ? "..." : this._ProductInfo.Version;
      this.lblInstalledVersion.Text = "...";
      this.btnStart.Enabled = false;
      this.btnStart.BackColor = Color.DimGray;
      this.btnAction.Enabled = false;
      this.btnAction.BackColor = Color.DimGray;
      // There are three cases. An installed module is startable and uninstallable (Tag 0). A
      // product without VersionInfo only shows Not Available and keeps both buttons disabled. Any
      // other product is installable (Tag 1). The click handler unboxes Tag as an int, so the int
      // values stored here are the ones it reads.
      if (HiModuleManager.IsInstalled(this._ProductInfo.ID))
      {
        ModuleInfo module = HiModuleManager.Modules[this._ProductInfo.ID];
        this.lblInstalledVersion.Text = module.Version;
        this.lblStatus.Text = "DEMO";
        this.btnStart.Text = flag ? "Start" : "DEMO";
        if (flag)
          this.lblStatus.Text = "Full Version";
        this.btnStart.Enabled = true;
        this.btnStart.BackColor = Color.ForestGreen;
        this.btnAction.Enabled = true;
        this.btnAction.Text = "UnInstall Module";
        this.btnAction.Tag = 0;
        this.btnAction.BackColor = Color.DodgerBlue;
        // This is a plain string comparison, so any textual difference, such as "1.0" against
        // "1.0.0", shows the Update button.
        if (module.Version != this._ProductInfo.Version)
          this.UpdateAvailable(true);
      }
      else if (this._ProductInfo.VersionInfo == null)
      {
        this.lblStatus.Text = "Not Available";
      }
      else
      {
        this.lblStatus.Text = "Not Installed";
        this.btnAction.Text = "Install";
        this.btnAction.Enabled = true;
        this.btnAction.Tag = 1;
        this.btnAction.BackColor = Color.DodgerBlue;
      }
      // For an unregistered user, every button is disabled again at the end, overriding whatever
      // the branches above enabled, including Update.
      if (NormetixUser.RegisteredUser)
        return;
      this.btnStart.Enabled = false;
      this.btnStart.BackColor = Color.DimGray;
      this.btnAction.Enabled = false;
      this.btnAction.BackColor = Color.DimGray;
      this.btnUpdateModule.Enabled = false;
      this.btnUpdateModule.BackColor = Color.DimGray;
    }

    /// <summary>
    /// Both layouts fit the panel. Two buttons of 50 px sit at 30 and 105. Three buttons of 45 px
    /// sit at 20, 75 and 130, each gap being 10 px.
    /// </summary>
    private void UpdateAvailable(bool isAvailable)
    {
      int twoButtonHeight = 50;
      int threeButtonHeight = 45;
      this.btnUpdateModule.Visible = false;
      this.btnUpdateModule.Height = twoButtonHeight;
      this.btnStart.Height = twoButtonHeight;
      this.btnStart.Top = 30;
      this.btnAction.Height = twoButtonHeight;
      this.btnAction.Top = 105;
      this.btnUpdateModule.Visible = false;
      if (!isAvailable)
        return;
      this.btnStart.Height = threeButtonHeight;
      this.btnStart.Top = 20;
      this.btnAction.Height = threeButtonHeight;
      this.btnAction.Top = 75;
      this.btnUpdateModule.BackColor = Color.SandyBrown;
      this.btnUpdateModule.Enabled = true;
      this.btnUpdateModule.Visible = true;
      this.btnUpdateModule.Top = 130;
      this.btnUpdateModule.Height = threeButtonHeight;
    }

    private void LtsExtensionsControl_Load(object sender, EventArgs e) => this.InitProduct();

    private void btnAction_Click(object sender, EventArgs e)
    {
      // Tag holds the action id set by InitProduct: 0 uninstalls, 1 installs.
      this.InstallModule((int)this.btnAction.Tag);
    }

    /// <summary>
    /// idAction 0 uninstalls, 1 installs and 2 updates. All three go through the external
    /// installer, and the exit code decides what is recorded afterwards.
    /// </summary>
    private void InstallModule(int idAction)
    {
      try
      {
        if (idAction == 0 || idAction == 1 || idAction == 2)
        {
          string keyword = "MODULE";
          // The check comes before any temp file is created, so this early return leaves no files
          // behind.
          if (!File.Exists(TelmelinGlobal.ModuleInstaller))
          {
            MessageBox.Show("Module Installer not found!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
          // An install targets the shared modules folder, while an update or uninstall targets the
          // module's recorded install path.
          string moduleFolder = TelmelinGlobal.ModulesFolder;
          if (idAction == 2)
            moduleFolder = HiModuleManager.GetInstalledPath(this._ProductInfo.ID);
          if (idAction == 0)
          {
            keyword = "UNINSTMODULE";
            moduleFolder = HiModuleManager.GetInstalledPath(this._ProductInfo.ID);
          }
          // The installer gets this empty temp file's path in the payload. After exit code 1 it is
          // read back as the installed-module info, and it is deleted, with the payload file,
          // once the exit code has been handled.
          string resultFile = Path.GetTempFileName();
          // The fields are joined with '*' in this order: keyword, action, product id, name, new
          // version, target folder, module folder, download link, executable and result file. An
          // install of product 7 thus begins "MODULE*1*7*". With a null VersionInfo, the ?.
          // operands add nothing, leaving those fields empty.
          string payload = keyword + string.Format("*{0}", idAction) + string.Format("*{0}", this._ProductInfo.ID) + "*" + this._ProductInfo.Name.ToString() + "*" + this._ProductInfo.VersionInfo?.NewVersion + "*" + moduleFolder + "*" + this._ProductInfo.VersionInfo?.ModuleFolder + "*" + this._ProductInfo.VersionInfo?.DownloadLink + "*" + this._ProductInfo.VersionInfo?.ExecutableFile + "*" + resultFile;
          string payloadFile = Path.GetTempFileName();
          HiSecurity.SaveEncryptedDataDefault(payloadFile, payload);
          Process process = new Process();
          process.StartInfo.FileName = TelmelinGlobal.ModuleInstaller ?? "";
          // The payload path is quoted so that a temp path containing spaces stays one argument.
          process.StartInfo.Arguments = "\"" + payloadFile + "\"";
          process.Start();
          // Blocks the UI thread until the installer exits.
          process.WaitForExit();
          // Exit code 1 means installed or updated, so the result file is read for the install
          // path and the download is reported. Exit code 2 means removed, so only the record is
          // dropped. Exit code 3 asks the user to install by hand and pick the executable. Any
          // other code changes nothing and goes straight to cleanup.
          if (process.ExitCode == 1)
          {
            string installedPath = HiSecurity.ReadEncryptedDataDefault(resultFile);
            HiModuleManager.AddModuleInstalledInfo(this._ProductInfo, installedPath);
            this.InitProduct();
            ProductsEndpoints.ProductDownloaded(this._ProductInfo.ID);
            MessageBox.Show("Module installed successfully", "Module Instalation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          else if (process.ExitCode == 2)
          {
            HiModuleManager.RemoveInstalledModule(this._ProductInfo.ID);
            this.InitProduct();
            MessageBox.Show("Module UnInstalled successfully", "Module UnInstalation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          else if (process.ExitCode == 3)
          {
            string executableFile = this._ProductInfo.VersionInfo.ExecutableFile;
            string installPath = string.Empty;
            MessageBox.Show("1 - Download Module File [" + this._ProductInfo.VersionInfo.ModuleFolder + "] from www.vendor.example/download\r\n2 - Extract package on to your disk\r\n3 - Locate " + executableFile + " file", "Module Instalation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.InitialDirectory = moduleFolder;
            openFileDialog.Filter = "Exe files (*.exe)|*.exe";
            openFileDialog.FileName = executableFile;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
              string executableName = Path.GetFileName(openFileDialog.FileName).ToUpper();
              installPath = Path.GetDirectoryName(openFileDialog.FileName);
              // The picked file's parent folder name, uppercased, becomes the module folder; for a
              // file at X\Mod\run.exe it is "MOD".
              string name = Directory.GetParent(openFileDialog.FileName).Name;
              this._ProductInfo.VersionInfo.ModuleFolder = name.ToUpper();
              this._ProductInfo.VersionInfo.ExecutableFile = executableName;
              string newVersion = this._ProductInfo.VersionInfo.NewVersion;
              // NewVersion is "0.0.1" only while AddModuleInstalledInfo runs, then the real value
              // is restored, so that call sees 0.0.1 while the product keeps its actual new
              // version.
              this._ProductInfo.VersionInfo.NewVersion = "0.0.1";
              HiModuleManager.AddModuleInstalledInfo(this._ProductInfo, installPath);
              this._ProductInfo.VersionInfo.NewVersion = newVersion;
              this.InitProduct();
              ProductsEndpoints.ProductDownloaded(this._ProductInfo.ID);
              MessageBox.Show("Module installed successfully", "Module Instalation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
          }
          process.Dispose();
          File.Delete(resultFile);
          File.Delete(payloadFile);
        }
        else
        {
          if (idAction != 0)
            return;
          frmModuleRemove frmModuleRemove = new frmModuleRemove(this._ProductInfo);
          frmModuleRemove.ShowDialog(this);
          if (!frmModuleRemove.Success)
            return;
          MessageBox.Show("Module uninstalled successfully", "Uninstall", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          this.InitProduct();
        }
      }
      catch (Exception)
      {
        MessageBox.Show("Unexpected Error during Module installation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void btnStart_Click(object sender, EventArgs e) => this.OpenModuleNormetix();

    /// <summary>
    /// Refuses to start a second copy, and asks for the executable when its recorded path is
    /// missing. After launching the module, it tells the bridge that it started, turns off plug-in
    /// mode and sound, and closes the hosting form.
    /// </summary>
    private void OpenModuleNormetix()
    {
      try
      {
        // Packs the two-digit year, month and day into a single integer, taken before launch and
        // sent after it.
        int today = int.Parse(DateTime.Now.ToString("yyMMdd"));
        LaserTrainingSystem.LtsGlobal.HiBridge.GetModuleStartInfo();
        string executablePath = HiModuleManager.Modules[this._ProductInfo.ID].ExecutablePath;
        string processName = Path.GetFileNameWithoutExtension(executablePath);
        // The check matches by the executable's file name without extension, so any running
        // process with that name blocks the start.
        if (Process.GetProcessesByName(processName).Length != 0)
        {
          MessageBox.Show(processName + " is already running...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if (!File.Exists(executablePath))
        {
          OpenFileDialog openFileDialog = new OpenFileDialog();
          openFileDialog.Multiselect = false;
          openFileDialog.CheckFileExists = true;
          openFileDialog.InitialDirectory = HiModuleManager.Modules[this._ProductInfo.ID].InstallPath;
          if (openFileDialog.ShowDialog() == DialogResult.OK)
          {
            string pickedName = Path.GetFileName(openFileDialog.FileName).ToUpper();
            string recordedName = Path.GetFileName(HiModuleManager.Modules[this._ProductInfo.ID].ExecutablePath).ToUpper();
            // The names are compared after ToUpper, so only the folder may differ from the record.
            // If the dialog is cancelled, the recorded path is kept and the start below proceeds
            // with it.
            if (pickedName != recordedName)
            {
              MessageBox.Show("Wrong Executable File Selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              return;
            }
            executablePath = openFileDialog.FileName;
            HiModuleManager.Modules[this._ProductInfo.ID].ExecutablePath = executablePath;
          }
        }
        new Process()
        {
          StartInfo = {
            FileName = executablePath
          }
        }.Start();
        LaserTrainingSystem.LtsGlobal.HiBridge.SendModuleStartInfo(today);
        TelmelinGlobal.PlugInMode = false;
        TelmelinGlobal.SoundEnabled = false;
        // A name is added at most once, even across repeated starts.
        if (!TelmelinGlobal.RunningModules.Contains(processName))
          TelmelinGlobal.RunningModules.Add(processName);
        this.ParentForm.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Starting NORMETIX Error..\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private bool UnInstallModule(HiProduct prod)
    {
      this.Cursor = Cursors.WaitCursor;
      try
      {
        System.Threading.Thread.Sleep(1000);
        _ = HiModuleManager.Modules[this._ProductInfo.ID].InstallPath;
        string processName = Path.GetFileNameWithoutExtension(HiModuleManager.Modules[this._ProductInfo.ID].ExecutablePath);
        if (Process.GetProcessesByName(processName).Length != 0)
        {
          MessageBox.Show(processName + " is running.\r\nModule cannot be uninstalled.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return false;
        }
        System.Threading.Thread.Sleep(2000);
        if (Directory.Exists(HiModuleManager.Modules[this._ProductInfo.ID].InstallPath))
        {
          System.Threading.Thread.Sleep(2000);
          Directory.Delete(HiModuleManager.Modules[this._ProductInfo.ID].InstallPath, true);
        }
        HiModuleManager.RemoveInstalledModule(prod.ID);
        System.Threading.Thread.Sleep(2000);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show("Module Uninstall Error.\r\n" + ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Passes 2 directly rather than reading a Tag, so Update always runs the installer against the
    /// installed path.
    /// </summary>
    private void btnUpdateModule_Click(object sender, EventArgs e) => this.InstallModule(2);
  }
}
