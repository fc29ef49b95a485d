/*
 * Holds process-wide state: the environment and the current project, raising ProjectChanged
 * whenever the project is assigned.
 */
using System;

namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// The application's environment and current project.
    /// </summary>
    public static class GDMApp
    {
        private static GDMProject _currentProject;

        public static event EventHandler ProjectChanged;

        public static GDMEnvironment Environment { get; set; }

        public static GDMProject CurrentProject
        {
            get { return _currentProject; }
            set
            {
                _currentProject = value;
                // Raised on every assignment, even of the same project or null, with a null
                // sender.
                if (ProjectChanged != null)
                    ProjectChanged(null, new EventArgs());
            }
        }
    }
}
