/*
 * Holds the state behind the output screen: mode, running flag, project list, primary and
 * secondary project, spreadsheet path, and the selected action and output processors. Each setter
 * stores its value and then raises its own event, without checking whether the value changed.
 * Project, SecondaryProject, Spreadsheet and any Add or Remove on either selected list all raise
 * PropertiesUpdated. The constructor finds concrete IDAOutputProcessor and IDAActionProcessor
 * classes by reflection over assemblies already loaded plus DLLs listed in GDMSettings.
 */
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using SelviTix.Modeler.Core.Config;


namespace SelviTix.GeoDataModeler.ViewModels
{
    public class OutputViewModel
    {
        private ApplicationMode _mode;
        private string _spreadsheet;
        private System.Collections.Generic.IEnumerable<GDMProject> _projects;
        private GDMProject _proj;
        private GDMProject _secondaryProj;
        private bool _running = false;
        public event EventHandler ApplicationModeChanged;
        public event EventHandler RunningChanged;
        public event EventHandler PropertiesUpdated;
        public event EventHandler ProjectCollectionChanged;

        public OutputViewModel(bool supportsArcFM)
        {
            SupportsArcFM = supportsArcFM;
            SelectedActions = new EventList<IDAActionProcessor>();
            // Both selected lists share this handler, so the view hears one PropertiesUpdated
            // event for any selection change.
            SelectedActions.ListChanged += Selected_ListChanged;
            SelectedOutputs = new EventList<IDAOutputProcessor>();
            SelectedOutputs.ListChanged += Selected_ListChanged;
            // Discovery runs here, inside the constructor, so its cost and the set of assemblies
            // loaded at that moment fix the available processors for this instance.
            OutputProcessors = LoadExtensions<IDAOutputProcessor>();
            ActionProcessors = LoadExtensions<IDAActionProcessor>();
        }

        private void Selected_ListChanged(object sender, EventArgs e)
        {
            if (PropertiesUpdated != null)
                PropertiesUpdated(this, new EventArgs());
        }

        /// <summary>
        /// The bool is true for processors found in a DLL listed in settings and false for those
        /// found in assemblies already loaded in the AppDomain.
        /// </summary>
        public IDictionary<IDAOutputProcessor, bool> OutputProcessors { get; private set; }
        public IDictionary<IDAActionProcessor, bool> ActionProcessors { get; private set; }

        public bool Running
        {
            get { return _running; }
            set
            {
                _running = value;
                if (RunningChanged != null)
                    RunningChanged(this, new EventArgs());
            }
        }

        public IEnumerable<GDMProject> Projects
        {
            get { return _projects; }
            set
            {
                _projects = value;
                if (ProjectCollectionChanged != null)
                    ProjectCollectionChanged(this, new EventArgs());
            }
        }
        public ApplicationMode ApplicationMode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                if (ApplicationModeChanged != null)
                    ApplicationModeChanged(this, new EventArgs());
            }
        }

        public EventList<IDAActionProcessor> SelectedActions { get; set; }

        public EventList<IDAOutputProcessor> SelectedOutputs { get; set; }

        public bool SupportsArcFM { get; set; }

        public string Spreadsheet
        {
            get { return _spreadsheet; }
            set
            {
                _spreadsheet = value;
                if (PropertiesUpdated != null)
                    PropertiesUpdated(this, new EventArgs());
            }
        }

        public GDMProject Project
        {
            get { return _proj; }
            set
            {
                _proj = value;
                if (PropertiesUpdated != null)
                    PropertiesUpdated(this, new EventArgs());
            }
        }

        public GDMProject SecondaryProject
        {
            get { return _secondaryProj; }
            set
            {
                _secondaryProj = value;
                if (PropertiesUpdated != null)
                    PropertiesUpdated(this, new EventArgs());
            }
        }

        public void RefreshProjects()
        {
           // Goes through the Projects setter, so ProjectCollectionChanged fires even if the same
           // collection comes back.
           Projects = GDMProject.Projects;
        }



        private IEnumerable<T> LoadExtensions<T>(Assembly assembly)
        {
            List<T> extensions = new List<T>();
            try
            {
                var objectType = typeof(T);

                // Only concrete, non-abstract classes assignable to T are kept. If GetTypes
                // throws, the outer catch returns an empty list for the whole assembly.
                var processorsInAssembly = assembly.GetTypes().Where(p => objectType.IsAssignableFrom(p) && p.IsClass && !p.IsAbstract);
                foreach (var p in processorsInAssembly)
                {
                    try
                    {
                        // Activator.CreateInstance needs a public parameterless constructor. Any
                        // type that fails to construct is skipped silently, and the others are
                        // still loaded.
                        T processor = (T)Activator.CreateInstance(p);
                        if (processor != null)
                        {
                            extensions.Add(processor);
                        }
                    }
                    catch (Exception) { }
                }

            }
            catch (Exception) { }

            return extensions;
        }

        private IDictionary<T, bool> LoadExtensions<T>()
        {
            // Only assemblies already loaded into the AppDomain at this moment are scanned.
            // Assemblies loaded later are not seen.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            var dict = new Dictionary<T, bool>();
            foreach (var a in assemblies)
            {
                var exts = LoadExtensions<T>(a);
                foreach (var ex in exts)
                    dict.Add(ex, false);
            }
            ///get exts from settings, store them as true (was user added)
            var settings = GDMSettings.CurrentInstance;
            foreach (var ext in settings.Extensions)
            {
                // Paths that do not exist are skipped without notice. If a listed DLL fails to
                // load or scan, only that DLL is skipped.
                if (File.Exists(ext.DLLPath))
                {
                    try
                    {
                        // FileInfo turns a relative DLLPath into a full path, since
                        // Assembly.LoadFile needs an absolute path.
                        var asm = Assembly.LoadFile(new FileInfo(ext.DLLPath).FullName);
                        var exts = LoadExtensions<T>(asm);
                        foreach (var ex in exts)
                            dict.Add(ex, true);
                    }
                    catch (Exception) { }
                }
            }
            return dict;
        }

    }
}
