/*
 * Starts a desktop modeling application after it gets an ArcGIS license, and runs its schema read,
 * compare, report and update work on a worker thread. Main shows a splash screen and installs
 * global exception handlers that log to the Windows event log, show a dialog and close the
 * application. It then tries an optional second license through a separately loaded assembly and
 * opens the main form with the result. The form passes WorkerArguments to a Worker, which reads
 * the primary geodatabase into a DBRep model and may merge a spreadsheet or second database into
 * it. It then runs either output processors or action processors over that model and reports done,
 * cancelled or failed through events.
 */
namespace SelviTix.GeoDataModeler
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using ESRI.ArcGIS.Geodatabase;
    using Modeler.Core;
    using Modeler.Core.API;
    using Modeler.Core.Readers;
    using Modeler.Core.Representations;
    using MMInterfaces;

    /// <summary>
    /// Holds license key strings as const fields; const values are copied into any assembly that
    /// references them, so changing them means rebuilding those callers too.
    /// </summary>
    internal class Keys
    {
        internal const string NetworkLicenseKey = "YOUR_NETWORK_LICENSE_KEY";
        internal const string StandaloneLicenseKey = "YOUR_STANDALONE_LICENSE_KEY";
    }

    /// <summary>
    /// Main Entry
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Shared by Main for start-up and both shutdown paths, and its InitializedProduct is
        /// handed to the main form.
        /// </summary>
        static License.LicenseInitializer m_AOLicenseInitializer = new License.LicenseInitializer();
        /// <summary>
        /// Set once the first exception has been handled, so later exceptions raised while the
        /// application closes show no further dialogs.
        /// </summary>
        static bool isExiting = false;

        /// <summary>
        /// Static Main
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Shows the splash image before the license checks, which can take a while;
                // passing true lets the splash close itself with no explicit Close call.
                System.Windows.SplashScreen splashScreen = new System.Windows.SplashScreen("/Resources/geodata-modeler-dark-splash-620x300.png"); 
                splashScreen.Show(true); 

                Application.ThreadException += new
  System.Threading.ThreadExceptionEventHandler(ApplicationThreadExceptionHandler);
                // Routes UI-thread exceptions to the ThreadException handler instead of the
                // default dialog; this must be set before any window is created.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

                // Both rendering settings must be applied before the first control is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Without an ArcGIS license the application can't read geodatabases, so it shows
                // the license message, releases what was initialized and returns before any form
                // opens.
                if (!m_AOLicenseInitializer.InitializeApplication())
                {
                    MessageBox.Show(m_AOLicenseInitializer.LicenseMessage() + "\n\nThis application could not initialize with the correct ArcGIS license and will shutdown.", "ArcGIS License Failure");
                    m_AOLicenseInitializer.ShutdownApplication();
                    Application.Exit();
                    return;
                }

                bool arcFmEnabled = false;
                // A failure here is swallowed on purpose, so arcFmEnabled stays false and the
                // application continues with only the ArcGIS license.
                try
                {
                    arcFmEnabled = InitializeArcFmLicense();
                }
                catch (Exception) { }

                SelviTix.GeoDataModeler.Views.frmModeler m = new GeoDataModeler.Views.frmModeler(arcFmEnabled, m_AOLicenseInitializer.InitializedProduct);
                 
                // Blocks until the main form closes; the license is released only after that, when
                // no geodatabase work is left on the UI thread.
                Application.Run(m);
                m_AOLicenseInitializer.ShutdownApplication();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so this detaches the handlers added at the start.
            Application.ThreadException -= new
                 System.Threading.ThreadExceptionEventHandler(ApplicationThreadExceptionHandler);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
        }
        private static void form_VisibleChanged(object sender, EventArgs e)
        {
            if(sender is Form)
            {
                if (((Form)sender).Visible == true)
                {
                    
                }
            }
        }


        /// <summary>
        /// Attempt to initialize the ArcFM license.  We look for a special dll that interacts with ArcFM
        /// This code requires that the MMFunctions dll is available in the bin folder.
        /// </summary>
        /// <returns>True if we initialized a license, false otherwise</returns>
        public static bool InitializeArcFmLicense()
        {
            try
            {
                // Loads the companion assembly from the executable's own folder, not the working
                // directory, so the lookup doesn't depend on how the program was started.
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SelviTix.MMFunctions.dll"));
                // If the assembly lacks this type, GetType returns null and CreateInstance throws,
                // which ends up in the catch below.
                Type initializerType = assembly.GetType("SelviTix.MMFunctions.ArcFmLicenseInitializer");
                // The as cast yields null when the type doesn't implement ILicenseInitializer, and
                // the method then returns false instead of throwing.
                ILicenseInitializer initializer = Activator.CreateInstance(initializerType) as ILicenseInitializer;
                if (initializer != null)
                {
                    if (initializer.Initialize())
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps any load or initialization error in a new exception that carries only the
                // original message; Main catches it and treats it as no license.
                throw new Exception("An exception occurred while determining ArcFM license: " + e.Message);
            }

            return false;
        }

        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e) 
        {
            // ExceptionObject is typed as object, and the cast assumes the thrown value is an
            // Exception.
            HandleException((Exception)e.ExceptionObject);
        }

        private static void ApplicationThreadExceptionHandler(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }
        /// <summary>
        /// Handle the exception
        /// </summary>
        /// <param name="e">Exception</param>
        private static void HandleException(Exception e)
        {
            // Only the first exception is reported; the finally below sets isExiting, so any later
            // call does nothing.
            if (!isExiting)
            {
                try
                {
                    //first make sure the error is logged
                    try
                    {
                        throw new System.Threading.AbandonedMutexException();
                    }
                    catch
                    {
                        // Writes the full details, including the inner exception's message and
                        // stack when present, to the Windows event log, creating the source first
                        // if needed. Any failure here, such as lacking rights to create a source,
                        // is swallowed so the dialog below still appears.
                        try
                        {
                            if (!EventLog.SourceExists("HandleException"))
                            {
                                EventLog.CreateEventSource("HandleException", Properties.Resources.Program_Name);
                            }

                            string message = string.Format("Application Exception: {0} \n\nStack Trace:{1}\n\nInner Exception: {2}\n\nStack Trace:{3}\n",
                                e.Message, e.StackTrace,
                                e.InnerException != null ? e.InnerException.Message : string.Empty, e.InnerException != null ? e.InnerException.StackTrace : string.Empty);
                            EventLog eventLog = new EventLog();
                            eventLog.Source = "HandleException";
                            eventLog.WriteEntry(message, EventLogEntryType.Error);
                        }
                        catch
                        {
                        }
                    }

                    // LhException messages are shown as they are; any other exception also shows
                    // its stack trace and says the application must close.
                    if (e is Modeler.Core.LhException)
                    {
                        MessageBox.Show(e.Message, Properties.Resources.Program_HandleException_Failure, MessageBoxButtons.OK);
                    }
                    else
                    {
                        String message = string.Format(
@"An application error occurred. Please contact the adminstrator with the following information:

{0}

Stack Trace:
 {1}.

 The application will need to be closed.", e.Message, e.StackTrace);
                        MessageBox.Show(message, Properties.Resources.Program_HandleException_Failure, MessageBoxButtons.OK);
                    }
                }
                finally
                {
                    //I thought about trying to restart the app, but I felt that it was safer to kill
                    //the app and require a restart. This prevents multiple sessions of the same app.
                    isExiting = true;
                    // Runs even if showing the dialog throws, so every reported exception ends the
                    // message loop.
                    Application.Exit();
                }
            }
        }
    }

    /// <summary>
    /// Arguments for the Worker Class
    /// </summary>
    public class WorkerArguments
    {
        /// <summary>
        /// Picks the branch that Worker.Run takes: the update modes run actions, while Report and
        /// the compare modes run output processors.
        /// </summary>
        public ApplicationMode mode { get; set; }
        public GDMProject project { get; set; }
        public string spreadsheet { get; set; }
        /// <summary>
        /// Used only by the database modes, and only when its DatabaseConnectionPath is non-empty.
        /// </summary>
        public GDMProject secondaryDB { get; set; }
        public GDMEnvironment environment { get; set; }
        public IEnumerable<IDAActionProcessor> actions { get; set; }
        public IEnumerable<IDAOutputProcessor> options { get; set; }
    }

    /// <summary>
    /// Works on a thread
    /// </summary>
    public class Worker
    {
        /// <summary>
        /// DONE SIGNAL
        /// </summary>
        public event EventHandler WorkerDone;

        /// <summary>
        /// CANCEL SIGNAL
        /// </summary>
        public event EventHandler WorkerCancelled;

        /// <summary>
        /// FAILED SIGNAL
        /// </summary>
        public event EventHandler WorkerFailed;

        /// <summary>
        /// BUSY
        /// </summary>
        private bool _isBusy = true;
        /// <summary>
        /// When true, RunWorker runs Run on a new thread; otherwise Run blocks the caller.
        /// </summary>
        private bool _doMultiThreaded = true;

        /// <summary>
        /// Arguements
        /// </summary>
        private WorkerArguments _args;

        /// <summary>
        /// Thread used for worker
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args">Args</param>
        public Worker(WorkerArguments args)
        {
            // The arguments are only stored here; nothing is read or checked until Run starts.
            _args = args;
        }

        /// <summary>
        /// Run the work
        /// </summary>
        public void RunWorker()
        {
            if (_doMultiThreaded)
            {
                _thread = new System.Threading.Thread(Run);
                // The thread uses STA because Run shows message boxes and works with COM
                // geodatabase objects such as IWorkspace.
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Start();
            }
            else
                Run();
        }

        /// <summary>
        /// Cancel the work
        /// </summary>
        public void Cancel()
        {
            // Aborting raises ThreadAbortException inside Run, whose catch clears the busy flag
            // and raises WorkerCancelled.
            _thread.Abort();
        }

        /// <summary>
        /// Gets if work is busy
        /// </summary>
        public bool IsBusy
        {
            // Reads true from construction until Run finishes in any way, including an early
            // return, because the finally in Run clears it.
            get { return _isBusy; }
        }

        /// <summary>
        /// Runs the process
        /// </summary>
        /// <param name="args">Args</param>
        /// <returns>Worker</returns>
        public static Worker RunProcess(WorkerArguments args)
        {
            // Returns a Worker that isn't started yet; the caller must attach its event handlers
            // and then call RunWorker.
            return new Worker(args);
        }

        /// <summary>
        /// Work
        /// </summary>
        public void Run()
        {
            // All three events are raised on the thread that runs this method, so handlers that
            // touch the UI must marshal to the UI thread.
            ILogger logger = _args.environment.Logger;

            //SET THE ENVIRONMENT VALUES.
            _args.environment.Mode = _args.mode;
            _args.environment.Spreadsheet = _args.spreadsheet;
            _args.environment.SecondaryDB = _args.secondaryDB;

            try
            {
                GDMProject project = _args.project;
                bool useArcFM = false;

                // The owner check and every confirmation prompt happen before any database is
                // read, so a refusal or a No costs no work. One No cancels the whole run, even if
                // earlier actions were confirmed.
                if (_args.mode == ApplicationMode.UpdateGDBDatabase || _args.mode == ApplicationMode.UpdateGDBSpreadsheet)
                {
                    // Only the schema owner may modify data objects in the feature dataset.
                    if (!Modeler.Core.Utilities.GDBUtils.IsSchemaOwner(project.Owner, project.DatabaseConnection))
                    {
                        System.Windows.Forms.MessageBox.Show("You must be the schema owner to perform update actions", "Schema Owner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        logger.AddError("You must be the schema owner to perform update actions", null);
                        if (WorkerFailed != null)
                            WorkerFailed(this, new EventArgs());
                        return;
                    }

                    IEnumerable<IDAActionProcessor> actions = _args.actions;
                    foreach (IDAActionProcessor p in actions)
                    {
                        if (p.UsesArcFM == true)
                            useArcFM = true;

                        if (p.Confirm)
                        {
                            if (MessageBox.Show(p.ConfirmMesssage, p.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                if (WorkerCancelled != null)
                                    WorkerCancelled(this, new EventArgs());
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // In the other modes only the output processors decide whether the
                    // ArcFM-specific read is needed.
                    foreach (IDAOutputProcessor p in _args.options)
                    {
                        if (p.UsesArcFM == true)
                            useArcFM = true;
                    }
                }

                // The ArcFM read is attempted only when the environment supports it and at least
                // one selected processor uses it.
                bool arcfmAttempt = _args.environment.SupportsArcFM && useArcFM;

                logger.ClearLog();
                logger.AddMessage(Properties.Resources.MSG_STARTINGPROC);
                logger.AddCategoryHeader(Properties.Resources.MSG_STARTINGPROC);

                DBRep model = new DBRep();
                IWorkspace currentWorkspace = null;
                logger.AddMessage(Properties.Resources.MSG_READINGGDB);
                logger.AddCategoryHeader(Properties.Resources.MSG_READINGGDB);

                // The elapsed time starts here, after the prompts, so it covers reading, comparing
                // and processing but not the time a user spends answering dialogs.
                DateTime beginTime = DateTime.Now;

                // Fills the model with the primary geodatabase schema; the later comparison steps
                // merge into this same model.
                GDBReader.ReadGDB(model, logger, project.DatabaseConnection, project.Owner, true, out currentWorkspace, arcfmAttempt, true);

                IWorkspace targetWorkspace = null;

                //GC
                GC.Collect();

                // With an empty spreadsheet path the compare is skipped and the processors below
                // see only the primary schema.
                if ((_args.mode == ApplicationMode.CompareSpreadsheet || _args.mode == ApplicationMode.UpdateGDBSpreadsheet)
                    && !String.IsNullOrEmpty(_args.spreadsheet))
                {
                    model.ModelFileName = _args.spreadsheet;
                    logger.AddMessage(Properties.Resources.MSG_COMPARINGDOMAINS);
                    logger.AddCategoryHeader(Properties.Resources.MSG_COMPARINGDOMAINS);
                    // Domains are merged before the schema, and both readers may replace the model
                    // through ref.
                    DataDomainModsReader.Process(_args.environment.Logger, ref model, _args.spreadsheet, "Domains", "Domain Values");
                    logger.AddMessage(Properties.Resources.MSG_COMPARINGSCHEMA);
                    logger.AddCategoryHeader(Properties.Resources.MSG_COMPARINGSCHEMA);
                    DataModsReader.Process(_args.environment.Logger, ref model, _args.spreadsheet, _args.environment.SupportsArcFM);
                }
                else if ((_args.mode == ApplicationMode.CompareDatabase || _args.mode == ApplicationMode.UpdateGDBDatabase)
                    && !String.IsNullOrEmpty(_args.secondaryDB.DatabaseConnectionPath))
                {
                    model.ModelFileName = _args.secondaryDB.DatabaseConnectionPath;
                    logger.AddMessage(Properties.Resources.MSG_COMPARINGSECONDARY);
                    logger.AddCategoryHeader(Properties.Resources.MSG_COMPARINGSECONDARY);
                    // The secondary database goes into the same model with its own owner, and
                    // false is passed where the primary read passed true.
                    GDBReader.ReadGDB(model, logger, _args.secondaryDB.DatabaseConnection, _args.secondaryDB.Owner, false, out targetWorkspace, _args.environment.SupportsArcFM, true);
                }

                // The report and compare modes only write outputs.
                if (_args.mode == ApplicationMode.Report || _args.mode == ApplicationMode.CompareDatabase || _args.mode == ApplicationMode.CompareSpreadsheet)
                {
                    foreach (IDAOutputProcessor p in _args.options)
                    {
                        GC.Collect();
                        logger.AddMessage(string.Format(Properties.Resources.MSG_GENERATINGOUTPUT, p.Name));
                        logger.AddCategoryHeader(string.Format(Properties.Resources.MSG_GENERATINGOUTPUT, p.Name));
                        // A failed processor only logs MSG_FAILED and a blank line, and the loop
                        // goes on to the next processor.
                        OutputProcessorResult result = p.Process(model, project, _args.environment);
                        if (result.Result == ProcessorResult.Success)
                        {
                            // A successful result may carry no file list, so the null check avoids
                            // an exception.
                            if (result.OutputFiles != null)
                            {
                                foreach (OutputFile file in result.OutputFiles)
                                {
                                    logger.AddMessage(string.Format(Properties.Resources.MSG_OUTPUTLOCATION, file.Name, file.Path));
                                }
                            }
                        }
                        else
                        {
                            logger.AddMessage(Properties.Resources.MSG_FAILED);
                            logger.AddMessage("");
                        }
                    }
                }
                else if (_args.mode == ApplicationMode.UpdateGDBSpreadsheet || _args.mode == ApplicationMode.UpdateGDBDatabase)
                {
                    IEnumerable<IDAActionProcessor> actions = _args.actions;
                    foreach (IDAActionProcessor p in actions)
                    {
                        GC.Collect();
                        logger.AddMessage(string.Format(Properties.Resources.MSG_RUNNINGACTION, p.Name));
                        logger.AddCategoryHeader(string.Format(Properties.Resources.MSG_RUNNINGACTION, p.Name));
                        // The action results aren't checked; an exception from any action stops
                        // the remaining ones and is reported through WorkerFailed.
                        p.Process(model, project, _args.environment);
                    }
                }

                GC.Collect();

                DateTime endTime = DateTime.Now;
                TimeSpan difference = endTime - beginTime;

                logger.AddMessage("");
                // TimeSpan.ToString gives the constant format, for example a 90.5 second run
                // becomes 00:01:30.5000000.
                logger.AddMessage(string.Format(Properties.Resources.MSG_PROCCOMPLETED, difference.ToString()));
                logger.AddMessage("");
                logger.SetValueToMax();
                logger.AddCategoryHeader("");

                if (WorkerDone != null)
                    WorkerDone(this, new EventArgs());
            }
            catch (ThreadAbortException)
            {
                // The finally block clears the busy flag as well; setting it here first means it
                // already reads false when WorkerCancelled handlers run.
                _isBusy = false;
                if (WorkerCancelled != null)
                    WorkerCancelled(this, new EventArgs());
            }
            catch (Exception ex)
            {
                logger.AddError(ex.Message, ex);
                if (WorkerFailed != null)
                    WorkerFailed(this, new EventArgs());
            }
            finally
            {
                // Runs after every path, including the early returns for the owner check and a
                // declined confirmation.
                logger.AddCategoryHeader("");
                _isBusy = false;
            }
        }
    }
}
