using ESRI.ArcGIS.esriSystem;

namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// What a run works in: the licence, the settings, the logger and the chosen mode and sources.
    /// </summary>
    public class GDMEnvironment
    {
        public GDMEnvironment(bool supportsArcFM, esriLicenseProductCode license, GDMSettings settings)
        {
            SupportsArcFM = supportsArcFM;
            License = license;
            Settings = settings;
        }

        public bool SupportsArcFM { get; private set; }
        public esriLicenseProductCode License { get; private set; }
        public GDMSettings Settings { get; private set; }
        public ILogger Logger { get; set; }
        public ApplicationMode Mode { get; set; }
        public string Spreadsheet { get; set; }
        public GDMProject SecondaryDB { get; set; }
    }
}
