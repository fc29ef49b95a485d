/*
 * Stores each project as indented JSON at StorageFolder/Name.project.json, where the file name
 * comes from Name alone. Projects reads every such file and sorts the results by name.
 * OutputFolder and DatabaseConnection are computed from the stored values and are not serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using Newtonsoft.Json;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// A named geodatabase connection, saved as one JSON file under the user's application data.
    /// </summary>
    public class GDMProject
    {
        private const string Extension = ".project.json";

        public string Name { get; set; }
        public string DatabaseConnectionPath { get; set; }
        public string Owner { get; set; }

        public static string StorageFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GeoData Modeler"); }
        }

        [JsonIgnore]
        public string OutputFolder
        {
            // Under Documents, one folder per project name, e.g. "GeoData Modeler\Parcels" for
            // Name "Parcels"; the folder is not created here.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "GeoData Modeler", Name); }
        }

        [JsonIgnore]
        public IWorkspaceName DatabaseConnection
        {
            get { return GDBUtils.GetWorkspaceName(DatabaseConnectionPath); }
        }

        private string FileName
        {
            // Changing Name and saving writes a new file; the file under the old name stays until
            // Delete is called while the old name is still set.
            get { return Path.Combine(StorageFolder, Name + Extension); }
        }

        public static IEnumerable<GDMProject> Projects
        {
            get
            {
                // With no storage folder yet, returns an empty list instead of failing.
                if (!Directory.Exists(StorageFolder))
                    return new List<GDMProject>();
                // Sorted by name, ignoring case under the current culture; ToList reads every file
                // at once, on each access of the property.
                return Directory.GetFiles(StorageFolder, "*" + Extension)
                    .Select(f => JsonConvert.DeserializeObject<GDMProject>(File.ReadAllText(f)))
                    .OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase)
                    .ToList();
            }
        }

        public void Save()
        {
            // Creates the folder on first save, and does nothing if it already exists.
            Directory.CreateDirectory(StorageFolder);
            // Overwrites any existing file with the same name.
            File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public void Delete()
        {
            if (File.Exists(FileName))
                File.Delete(FileName);
        }

        public override string ToString()
        {
            // The name is what list controls show, since they display items through ToString.
            return Name;
        }
    }
}
