// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Catalog and ESRI.ArcGIS.CatalogUI): the catalog browse
// dialog is a plain WinForms file chooser; a .gdb folder is chosen by its workspace.json.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;

namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterWorkspacesClass : IGxObjectFilter
    {
        public string Name => "Workspaces";
    }

    internal class GxObject : IGxObject
    {
        internal GxObject(string fullName)
        {
            FullName = fullName;
        }

        public string Name => Path.GetFileName(FullName);
        public string FullName { get; }
    }

    internal class EnumGxObject : IEnumGxObject
    {
        readonly List<IGxObject> _items;
        int _next;

        internal EnumGxObject(List<IGxObject> items)
        {
            _items = items;
        }

        public IGxObject Next() => _next < _items.Count ? _items[_next++] : null;
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    /// <summary>
    /// Lets the user pick a .mdb or .sde file, or a .gdb folder through its workspace.json, and
    /// returns one object whose FullName is the workspace path.
    /// </summary>
    public class GxDialogClass : IGxDialog
    {
        public bool AllowMultiSelect { get; set; }
        public IGxObjectFilter ObjectFilter { get; set; }

        public bool DoModalOpen(int parentWindow, out IEnumGxObject Selection)
        {
            Selection = null;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Choose a geodatabase";
                dialog.Filter = "Geodatabases (workspace.json in a .gdb folder, *.mdb, *.sde)|workspace.json;*.mdb;*.sde|All files (*.*)|*.*";
                dialog.Multiselect = AllowMultiSelect;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                var items = new List<IGxObject>();
                foreach (string file in dialog.FileNames)
                {
                    bool inGdb = Path.GetFileName(file).ToLower() == "workspace.json";
                    items.Add(new GxObject(inGdb ? Path.GetDirectoryName(file) : file));
                }
                Selection = new EnumGxObject(items);
                return true;
            }
        }
    }
}
