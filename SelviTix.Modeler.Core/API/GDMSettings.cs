/*
 * Loads the settings from settings.json in GDMProject.StorageFolder the first time CurrentInstance
 * is read, or starts empty settings when that file is absent, and hands back that same object on
 * every later read. Save writes this object back as indented JSON, so edits to CurrentInstance
 * last only once Save is called.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SelviTix.Modeler.Core.Config;

namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// The user's settings, kept as JSON beside the projects.
    /// </summary>
    public class GDMSettings
    {
        private static GDMSettings _currentInstance;

        public List<ExtensionSetting> Extensions { get; set; } = new List<ExtensionSetting>();

        public static string SettingsFile
        {
            get { return Path.Combine(GDMProject.StorageFolder, "settings.json"); }
        }

        public static GDMSettings CurrentInstance
        {
            get
            {
                if (_currentInstance == null)
                {
                    _currentInstance = File.Exists(SettingsFile)
                        ? JsonConvert.DeserializeObject<GDMSettings>(File.ReadAllText(SettingsFile))
                        : new GDMSettings();
                }
                return _currentInstance;
            }
        }

        public void Save()
        {
            // The storage folder may not exist yet on a first save, and CreateDirectory does
            // nothing when it already does.
            Directory.CreateDirectory(GDMProject.StorageFolder);
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
