/*
 * Main window that runs the chosen workflow. The constructor builds an OutputViewModel, hands it
 * to the two option panels, places a progress bar in the status strip and creates the environment
 * and logger. On load, licensing is resolved first; a license failure disposes the form. After
 * that the window title is set, projects are loaded, Report mode is chosen and PropertiesUpdated
 * is subscribed, so the Run button tracks what the view model holds. Run either cancels the busy
 * worker or checks the output folder and starts a Worker; the worker's completion events restore
 * the idle UI through runModeDelegate and Invoke.
 */
using ESRI.ArcGIS.esriSystem;
using SelviTix.GeoData.License;
using SelviTix.GeoDataModeler.Logging;
using SelviTix.GeoDataModeler.Properties;
using SelviTix.GeoDataModeler.ViewModels;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Config;
using SelviTix.Modeler.Core.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace SelviTix.GeoDataModeler.Views
{
    public partial class frmModeler : Form
    {
        /// <summary>
        /// The active worker. While it is non-null and busy, both cmdRun_Click and cmdClose_Click
        /// request a cancel instead of starting a run or closing. Each of the worker's done,
        /// cancelled and failed handlers sets it back to null.
        /// </summary>
        private Worker _currentWorker = null;
        /// <summary>
        /// Caption format; frmMain_Load fills {0} with the licensed ProductType, or Unlicensed if
        /// that lookup throws.
        /// </summary>
        private const string Title = "GeoData Modeler - {0}";

        /// <summary>
        /// Set only when an enterprise license file validates. When it stays null, KeyManager
        /// licensing is in use, and UninitializeLicensing then unregisters. AboutForm receives it
        /// either way.
        /// </summary>
        private static EnterpriseLicenseStatus _enterpriseLicenseStatus;

        /// <summary>
        /// Single view model shared by outputOptions, reportOutputs and this form; it is the source
        /// of every run argument and of the Run button state.
        /// </summary>
        private OutputViewModel _viewModel = null;
        /// <summary>
        /// Handed to the logger for progress updates; it is visible only between SetRunMode(true)
        /// and SetRunMode(false).
        /// </summary>
        private NewProgressBar _progressBar = new NewProgressBar();

        /// <summary>
        /// Outcome of checking one license file. LoadLicenseFile sets at most one failure flag and
        /// returns at once, and it sets Valid only after every check passes.
        /// </summary>
        public class EnterpriseLicenseStatus
        {
            public DateTime? ExpiryDate { get; set; }
            public bool Expired { get; set; }
            public bool Valid { get; set; }
            public bool WrongProduct { get; set; }
            public bool InvalidVersion { get; set; }
            public string MaxAllowedVersion { get; set; }
            public bool InvalidDomains { get; set; }
        }

        /// <summary>
        /// InitializeComponent has to run first because it creates the panels, text boxes and
        /// status strip that the later lines use. The environment must exist before its Logger is
        /// assigned.
        /// </summary>
        public frmModeler(bool supportsArcFM, esriLicenseProductCode initializedLicense)
        {
            InitializeComponent();

            _viewModel = new OutputViewModel(supportsArcFM);

            outputOptions.SetViewModel(this._viewModel);
            reportOutputs.SetViewModel(this._viewModel);

            // A status strip only holds ToolStripItems, so the progress bar control is wrapped in
            // a ToolStripControlHost.
            ToolStripControlHost host = new ToolStripControlHost(_progressBar);
            _progressBar.Width = 500;
            _progressBar.Value = 0;

            statusStrip1.SuspendLayout();
            statusStrip1.Items.Add(host);
            statusStrip1.ResumeLayout();
            // Spring makes the status text take up whatever width the 500-pixel progress bar
            // leaves.
            statusText.Spring = true;

            _progressBar.Visible = false;

            GDMApp.Environment = new GDMEnvironment(supportsArcFM, initializedLicense, GDMSettings.CurrentInstance);

            GDMApp.Environment.Logger = new MultiLoggerNew2(txtErrors, txtMessages, _progressBar, statusText);

            // With the Basic product code, both upgrade mode buttons are disabled and only the
            // Report and Compare modes can be selected.
            if (initializedLicense == esriLicenseProductCode.esriLicenseProductCodeBasic)
            {
                this.rboUpgradeDB.Enabled = this.rboUpgradeSS.Enabled = false;
            }

            // Clears the "DEBUG INFO" text set in the designer.
            lblDebugInfo.Text = "";

            // Reparenting puts the logo on top of the message box, so its location and
            // bottom-right anchoring now refer to txtMessages rather than the tab page.
            pictureBox1.Parent = txtMessages;
        }

        #region License
        /// <summary>
        /// A null result means no .lhl file could be loaded, either because none exist or because
        /// every one threw. In that case KeyManager is configured from settings and registered. A
        /// valid enterprise result is stored. An invalid result shows at most one message, in the
        /// order version, expiry, domain, and then throws; a WrongProduct result throws with no
        /// message. frmMain_Load catches the LhLicenseException.
        /// </summary>
        private void InitializeLicensing()
        {
            var result = CheckEnterpriseLicense();

            if (result == null)
            {
                // Personal Use License
                KeyManager.ExecutablePath = Application.ExecutablePath;
                KeyManager.LicenseServerPort = Settings.Default.LicenseServerPort;
                // The configured server address is trimmed, so stray whitespace in settings does
                // not reach KeyManager.
                KeyManager.LicenseServerAddress = Settings.Default.LicenseServerAddress.Trim();
                KeyManager.StandaloneLicenseKey = "<STANDALONE_LICENSE_KEY>";
                KeyManager.NetworkLicenseKey = "<NETWORK_LICENSE_KEY>";
                KeyManager.ProgramId = 3;
                KeyManager.ModuleId = 0;
                KeyManager.Register();
            }
            else
            {
                if (result.Valid)
                {
                    _enterpriseLicenseStatus = result;
                }
                else
                {
                    if (result.InvalidVersion)
                    {
                        MessageBox.Show("Your enterprise license only allows up to version " + result.MaxAllowedVersion + " of the software. Please contact your administrator.");
                    }
                    else if (result.Expired)
                    {
                        // Expired is set only after ExpiryDate is assigned, so the date is present
                        // here and is shown as year-month-day.
                        MessageBox.Show("Your enterprise license expired on " + result.ExpiryDate?.ToString("yyyy-MM-dd") + ". Please contact your administrator.");
                    }
                    else if (result.InvalidDomains)
                    {
                        MessageBox.Show("Enterprise license does not have the correct domain");
                    }

                    throw new LhLicenseException("Invalid License");
                }
            }
        }

        /// <summary>
        /// Reads the file, decrypts it with AES under a fixed key and deserializes the JSON into a
        /// LicenseModel. The checks run in a fixed order (product, expiry, version, host domain),
        /// and the first one that fails returns with its flag. Read, decrypt and parse errors are
        /// not caught here; CheckEnterpriseLicense swallows them.
        /// </summary>
        private static EnterpriseLicenseStatus LoadLicenseFile(string path)
        {
            var status = new EnterpriseLicenseStatus();

            var text = File.ReadAllText(path);

            var key = "<LICENSE_FILE_KEY>";

            var decrypted = GeoData.Common.Encryption.DecryptStringAES(text, key);

            var license = JsonConvert.DeserializeObject<LicenseModel>(decrypted);
            // The product name must match exactly, including case.
            if (license.Product != "Modeler")
            {
                status.WrongProduct = true;
                return status;
            }

            // An empty or unparseable expiry date skips the expiry check entirely. TryParse uses
            // the current culture.
            if (!string.IsNullOrEmpty(license.ExpiryDate))
            {
                if (DateTime.TryParse(license.ExpiryDate, out DateTime date))
                {
                    status.ExpiryDate = date;
                    // A license that expires today still passes, because only dates strictly
                    // before today count as expired.
                    if (date < DateTime.Today)
                    {
                        status.Expired = true;
                        return status;
                    }
                }
            }

            // Example: a limit of 2.3 with assembly version 2.4 fails on minor (3 < 4); assembly
            // 3.0 fails on major (2 < 3); assembly 1.9 passes. If MaxMinorVersion is null, the
            // lifted comparison is false, so any minor of the same major passes, although the
            // message shows the limit as "2.0".
            if (license.MaxMajorVersion != null)
            {
                var v = Assembly.GetExecutingAssembly().GetName().Version;
                var major = v.Major;
                var minor = v.Minor;

                status.MaxAllowedVersion = $"{license.MaxMajorVersion}.{license.MaxMinorVersion.GetValueOrDefault()}";
                if ((license.MaxMajorVersion) < major)
                {
                    status.InvalidVersion = true;
                    return status;
                }
                else if ((license.MaxMajorVersion) == major && (license.MaxMinorVersion) < minor)
                {
                    status.InvalidVersion = true;
                    return status;
                }
            }

            // Gets the local machine's host name from DNS. A license domain entry matches when
            // this name ends with it, ignoring case.
            var hostName = Dns.GetHostEntry("").HostName;

            var found = false;
            foreach (var item in license.Domains)
            {
                if (hostName.ToUpper().EndsWith(item.ToUpper()))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                status.InvalidDomains = true;
                return status;
            }

            status.Valid = true;
            return status;
        }


        /// <summary>
        /// Shape of the decrypted JSON. The nullable version fields allow a license to leave out
        /// the version limit.
        /// </summary>
        private class LicenseModel
        {
            public string Product { get; set; }
            public string ExpiryDate { get; set; }
            public int? MaxMajorVersion { get; set; }
            public int? MaxMinorVersion { get; set; }
            public string[] Domains { get; set; }
        }

        /// <summary>
        /// Scans the executable's folder for .lhl files; the Where clause makes the extension test
        /// case-insensitive. It keeps the status of the most recently loaded file and stops at the
        /// first valid one. Files that throw are skipped, so the result is null when none load.
        /// </summary>
        private static EnterpriseLicenseStatus CheckEnterpriseLicense()
        {
            var thisExePath = Assembly.GetExecutingAssembly().Location;

            var exeDirectory = Path.GetDirectoryName(thisExePath);

            var lhls = Directory.EnumerateFiles(exeDirectory, "*.lhl").Where(x => Path.GetExtension(x).ToUpper() == ".LHL");

            EnterpriseLicenseStatus worstStatus = null;
            foreach (var lhl in lhls)
            {
                try
                {
                    var status = LoadLicenseFile(lhl);

                    worstStatus = status;

                    if (status.Valid)
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    // No op
                }
            }

            return worstStatus;
        }

        /// <summary>
        /// Unregisters only when no enterprise license was stored, which is the path on which
        /// InitializeLicensing called KeyManager.Register.
        /// </summary>
        private static void UninitializeLicensing()
        {
            if (_enterpriseLicenseStatus == null)
                KeyManager.UnRegister();
        }
        #endregion

        /// <summary>
        /// Handler for PropertiesUpdated. It also publishes the selected project to
        /// GDMApp.CurrentProject. Run is disabled by the first matching rule: no project; a
        /// spreadsheet mode without an existing file; a database mode without a valid secondary
        /// workspace; a report or compare mode with no outputs selected; or an update mode with no
        /// actions selected. Example: CompareSpreadsheet with a project and a valid file but no
        /// outputs is disabled by the fourth rule.
        /// </summary>
        private void outputOptions_PropertiesUpdated(object sender, EventArgs e)
        {
            bool ready = _viewModel.Project != null;
            GDMApp.CurrentProject = _viewModel.Project;

            bool hasExcel = !string.IsNullOrEmpty(_viewModel.Spreadsheet) && File.Exists(_viewModel.Spreadsheet);
            // The secondary project counts only if GDBUtils accepts its connection path as a
            // workspace.
            bool hasSecondary = _viewModel.SecondaryProject != null && GDBUtils.ValidWorkspacePath(_viewModel.SecondaryProject.DatabaseConnectionPath);
            bool hasOutputs = _viewModel.SelectedOutputs.Count() > 0;
            bool hasActions = _viewModel.SelectedActions.Count() > 0;

            bool runEnabled = true;
            var mode = _viewModel.ApplicationMode;


            if (!ready)
                runEnabled = false;
            else if ((mode == ApplicationMode.CompareSpreadsheet || mode == ApplicationMode.UpdateGDBSpreadsheet) && !hasExcel)
                runEnabled = false;
            else if ((mode == ApplicationMode.CompareDatabase || mode == ApplicationMode.UpdateGDBDatabase) && !hasSecondary)
                runEnabled = false;
            else if ((mode == ApplicationMode.Report || mode == ApplicationMode.CompareSpreadsheet || mode == ApplicationMode.CompareDatabase) && !hasOutputs)
                runEnabled = false;
            else if ((mode == ApplicationMode.UpdateGDBDatabase || mode == ApplicationMode.UpdateGDBSpreadsheet) && !hasActions)
                runEnabled = false;

            cmdRun.Enabled = runEnabled;
        }

        private IEnumerable<GDMProject> LoadProjects()
        {
            return GDMProject.Projects;
        }

        /// <summary>
        /// Opens the project dialog. On OK, outputOptions reloads its list and selects the new
        /// project by name. Unlike menuNewProject_Click_1, it does not refresh the view model.
        /// </summary>
        private void menuNewProject_Click(object sender, EventArgs e)
        {
            frmProjectProperties frm = new frmProjectProperties();
            GDMProject p = null;
            if (frm.NewProject(out p) == DialogResult.OK)
            {
                outputOptions.RefreshProjects(p.Name);
            }
        }

        private void compareDBToSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void createReportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void SetMode(ApplicationMode mode)
        {
            _viewModel.ApplicationMode = mode;
        }

        private void compareDBToDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void updateDBUsingSpreadsheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void updateDBUsingAnotherDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The same button starts and cancels runs. When a worker is busy, a click only asks it to
        /// cancel; the UI is reset later by the worker's cancelled event.
        /// </summary>
        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (_currentWorker != null && _currentWorker.IsBusy)
            {
                _currentWorker.Cancel();
                GDMApp.Environment.Logger.AddMessage("Cancelling...");
            }
            else
            {
                try
                {
                    var project = _viewModel.Project;

                    var outputs = project.OutputFolder;

                    // Declining to create the folder returns before any UI state has changed, so
                    // nothing needs resetting.
                    if (!Directory.Exists(outputs))
                    {
                        if (MessageBox.Show($"Output folder {project.OutputFolder} does not exist, would you like to create it to continue, or stop?", "Create folder", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            Directory.CreateDirectory(outputs);
                        }
                        else
                            return;
                    }

                    // Run mode is entered before the worker is built, so any exception below must
                    // be followed by SetRunMode(false) in the catch block.
                    SetRunMode(true);
                    var workerArgs = new WorkerArguments()
                    {
                        mode = _viewModel.ApplicationMode,
                        project = project,
                        spreadsheet = _viewModel.Spreadsheet,
                        secondaryDB = _viewModel.SecondaryProject,
                        actions = _viewModel.SelectedActions,
                        environment = GDMApp.Environment,
                        options = _viewModel.SelectedOutputs
                    };

                    _currentWorker = new Worker(workerArgs);
                    // Each completion handler goes through Invoke with runModeDelegate, so
                    // SetRunMode runs on the form's UI thread and finishes before _currentWorker
                    // is cleared. runModeDelegate is assigned in frmMain_Load.
                    _currentWorker.WorkerDone += (a, b) =>
                    {
                        this.Invoke(runModeDelegate, new object[] { false });
                        _currentWorker = null;
                    };
                    _currentWorker.WorkerCancelled += (a, b) =>
                    {
                        GDMApp.Environment.Logger.AddMessage("Cancelled!");
                        this.Invoke(runModeDelegate, new object[] { false });
                        _currentWorker = null;
                    };
                    _currentWorker.WorkerFailed += (a, b) =>
                    {
                        GDMApp.Environment.Logger.AddMessage("Failed - Please see Errors tab for more details");
                        this.Invoke(runModeDelegate, new object[] { false });
                        _currentWorker = null;
                    };
                    _currentWorker.RunWorker();
                }
                catch (Exception ex)
                {
                    // Errors from creating the folder or starting the worker are shown, and the
                    // idle UI is restored.
                    MessageBox.Show("Error: " + ex.Message);
                    SetRunMode(false);
                }
            }
        }

        private void CleanUpWorkspaces(WorkerArguments args)
        {
        }

        /// <summary>
        /// Signature used with Control.Invoke to call SetRunMode from the worker's completion
        /// events.
        /// </summary>
        public delegate void SetRunModeDelegate(bool running);
        /// <summary>
        /// Stays null until frmMain_Load finishes successfully.
        /// </summary>
        public SetRunModeDelegate runModeDelegate = null;

        /// <summary>
        /// While running, the menu and mode toolbar are disabled so the mode and project cannot
        /// change mid-run, and cmdRun turns into Cancel. Idle mode reverses this and sets the
        /// progress bar back to 0 before hiding it.
        /// </summary>
        private void SetRunMode(bool running)
        {
            _viewModel.Running = running;
            if (running)
            {
                cmdRun.Text = "Cancel";
                menuStrip1.Enabled = false;
                _progressBar.Visible = true;
                panelToolbar.Enabled = false;
                cmdRun.Image = Resources.cross_light_small;
            }
            else
            {
                cmdRun.Text = "Run";
                menuStrip1.Enabled = true;
                _progressBar.Value = 0;
                _progressBar.Visible = false;
                panelToolbar.Enabled = true;
                cmdRun.Image = Resources.check_light_small;
            }
        }

        /// <summary>
        /// Uses the same cancel-first rule as Run: the form closes only when no worker is busy.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (_currentWorker != null && _currentWorker.IsBusy)
            {
                _currentWorker.Cancel();
                GDMApp.Environment.Logger.AddMessage("Cancelling...");
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Licensing has to succeed before anything else is set up. If KeyManager.Product throws,
        /// the title falls back to Unlicensed. A license exception shows a message, logs it through
        /// the logger from the constructor and disposes the form.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                InitializeLicensing();
                var product = ProductType.Unlicensed;
                try
                {
                    product = _enterpriseLicenseStatus != null ? ProductType.Enterprise : KeyManager.Product;
                }
                catch (Exception)
                {
                    // NoOp
                }

                this.Text = string.Format(Title, product);

                outputOptions.Initialize();
                reportOutputs.Initialize();

                var projects = new List<GDMProject>(LoadProjects());

                _viewModel.Projects = projects;

                // Report matches rboReport, which the designer creates already checked.
                SetMode(ApplicationMode.Report);

                _viewModel.PropertiesUpdated += outputOptions_PropertiesUpdated;

                // Subscribing does not fire the handler, so it is called directly once to set the
                // Run button's initial state.
                outputOptions_PropertiesUpdated(this, new EventArgs());

                runModeDelegate = new SetRunModeDelegate(SetRunMode);
            }
            catch (LhLicenseException ex)
            {
                ShowErrorMessage(ex.Message);
                GDMApp.Environment.Logger.AddError(ex.Message, ex);
                Dispose();
                return;
            }

        }

        private void ShowErrorMessage(string message)
        {
            MessageBox.Show(this, message, "GeoData Modeler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void menuManageProjects_Click(object sender, EventArgs e)
        {
            ManageProjectsForm manager = new ManageProjectsForm();
            if (manager.ShowDialog() == DialogResult.OK)
            {
                _viewModel.RefreshProjects();
            }
        }

        /// <summary>
        /// Passes the enterprise status, which is null under KeyManager licensing.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm frmAbout = new AboutForm(_enterpriseLicenseStatus);
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Builds the help path from the executing assembly's folder, while helpProvider in the
        /// designer uses Application.StartupPath.
        /// </summary>
        private void userGuideMenuItem_Click(object sender, EventArgs e)
        {
            var runningPath = Assembly.GetExecutingAssembly().Location;
            var dir = Path.GetDirectoryName(runningPath);
            var helpFile = Path.Combine(dir, @"Help\Help.chm");
            Help.ShowHelp(this, helpFile);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSettings settings = new frmSettings();
            settings.ShowDialog();
        }

        /// <summary>
        /// If a run is in progress, OK sends a cancel through cmdRun_Click and lets the close go
        /// ahead without waiting for the worker; Cancel keeps the window open. Licensing is
        /// released only when the close is not cancelled.
        /// </summary>
        private void frmModeler_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_viewModel.Running)
            {
                if (MessageBox.Show("Do you want to abort the process?", "Abort?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    cmdRun_Click(this, new EventArgs());
                }
                else
                {
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                UninitializeLicensing();
            }
        }

        /// <summary>
        /// This does not test Checked, so it also runs when the button is unchecked. The mode ends
        /// on whichever toolbar button's event is raised last; the four handlers below work the
        /// same way.
        /// </summary>
        private void rboReport_CheckedChanged(object sender, EventArgs e)
        {
            SetMode(ApplicationMode.Report);
        }

        private void rboCompareSS_CheckedChanged(object sender, EventArgs e)
        {
            SetMode(ApplicationMode.CompareSpreadsheet);
        }

        private void rboCompareDB_CheckedChanged(object sender, EventArgs e)
        {
            SetMode(ApplicationMode.CompareDatabase);
        }

        private void rboUpgradeSS_CheckedChanged(object sender, EventArgs e)
        {
            SetMode(ApplicationMode.UpdateGDBSpreadsheet);
        }

        private void rboUpgradeDB_CheckedChanged(object sender, EventArgs e)
        {
            SetMode(ApplicationMode.UpdateGDBDatabase);
        }

        /// <summary>
        /// Same steps as menuNewProject_Click: the dialog, then outputOptions selects the new
        /// project by name.
        /// </summary>
        private void btnCreateProject_Click(object sender, EventArgs e)
        {
            frmProjectProperties frm = new frmProjectProperties();
            GDMProject p = null;
            if (frm.NewProject(out p) == DialogResult.OK)
            {
                outputOptions.RefreshProjects(p.Name);
            }
        }

        private void txtMessages_LinkClicked(object sender, LinkClickedEventArgs e)
        {

        }

        private void frmModeler_Resize(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The handler wired to the New Project menu item. The view model's project list is
        /// reloaded before outputOptions selects the new project by name.
        /// </summary>
        private void menuNewProject_Click_1(object sender, EventArgs e)
        {
            frmProjectProperties frm = new frmProjectProperties();
            GDMProject p = null;
            if (frm.NewProject(out p) == DialogResult.OK)
            {
                _viewModel.RefreshProjects();

                outputOptions.RefreshProjects(p.Name);
            }
        }

        /// <summary>
        /// The handler wired to Manage Projects. The project list is reloaded only when the dialog
        /// returns OK.
        /// </summary>
        private void menuManageProjects_Click_1(object sender, EventArgs e)
        {
            ManageProjectsForm manager = new ManageProjectsForm();
            if (manager.ShowDialog() == DialogResult.OK)
            {
                _viewModel.RefreshProjects();
            }
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Applies one setting to both message boxes. The designer creates chkScroll hidden, so
        /// both start with AutoScroll on.
        /// </summary>
        private void chkScroll_CheckedChanged(object sender, EventArgs e)
        {
            txtMessages.AutoScroll = chkScroll.Checked;
            txtErrors.AutoScroll = chkScroll.Checked;
        }

        /// <summary>
        /// The handler wired to the visible About item. It opens the same dialog as
        /// aboutToolStripMenuItem_Click.
        /// </summary>
        private void aboutNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm frmAbout = new AboutForm(_enterpriseLicenseStatus);
            frmAbout.ShowDialog();
        }

        public void EnableProductFeatures()
        {
            if (ProductManager.Instance.DatabasePersonalOnly)
            {
            }

            if (ProductManager.Instance.Report)
            {
                return;
            }

            if (ProductManager.Instance.Compare)
            {
                return;
            }

            if (ProductManager.Instance.Update)
            {
            }
        }
        /// <summary>
        /// Disposes the designer's component container when it exists, then lets Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
