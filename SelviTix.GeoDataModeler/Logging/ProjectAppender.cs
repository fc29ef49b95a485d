/*
 * A log4net file appender whose target follows the current project: each time the project changes
 * it writes to a Logs folder under the project's output folder, in a file named with the current
 * date in yyyyMMdd form.
 */
using System;
using System.IO;
using log4net.Appender;
using log4net.Core;

namespace SelviTix.GeoDataModeler.Logging
{
    public class ProjectAppender : FileAppender
    {
        public ProjectAppender()
        {
            Modeler.Core.API.GDMApp.ProjectChanged += GDMApp_ProjectChanged;
            // MinimalLock holds the file open only while each event is written.
            this.LockingModel = new MinimalLock();
        }

        private void GDMApp_ProjectChanged(object sender, EventArgs e)
        {
            if (Modeler.Core.API.GDMApp.CurrentProject != null)
            {
                this.File =
                    Path.Combine(
                        Path.Combine(Modeler.Core.API.GDMApp.CurrentProject.OutputFolder, "Logs"),
                        String.Format("log{0}.txt", DateTime.Now.ToString("yyyyMMdd")));

                // Reopens the appender so the new File path takes effect.
                this.ActivateOptions();
            }
        }

        /// <summary>
        /// A closed appender stops following the project, so a reconfigured log leaves it to be collected.
        /// </summary>
        protected override void OnClose()
        {
            Modeler.Core.API.GDMApp.ProjectChanged -= GDMApp_ProjectChanged;
            base.OnClose();
        }

        protected override void OpenFile(string fileName, bool append)
        {
            // Until a project exists no file is opened, so events logged before then are not
            // written to disk.
            if (Modeler.Core.API.GDMApp.CurrentProject != null)
            {
                base.OpenFile(File, append);
            }
        }
    }
}
