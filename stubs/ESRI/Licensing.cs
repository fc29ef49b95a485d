// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.esriSystem licensing and the runtime binding in
// ESRI.ArcGIS): no ArcGIS licence can be had here, so every product is unavailable and
// initialising refuses.
namespace ESRI.ArcGIS.esriSystem
{
    public class AoInitializeClass : IAoInitialize
    {
        public esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode ProductCode)
        {
            return esriLicenseStatus.esriLicenseUnavailable;
        }

        public esriLicenseStatus Initialize(esriLicenseProductCode ProductCode)
        {
            return esriLicenseStatus.esriLicenseNotLicensed;
        }

        public void Shutdown()
        {
        }
    }
}

namespace ESRI.ArcGIS
{
    public enum ProductCode { Engine, Desktop, Server }

    public class RuntimeInfo
    {
        public ProductCode Product { get; internal set; }
        public string Version { get; internal set; }
    }

    /// <summary>Records the bound product; the runtime version here is 10.8.</summary>
    public static class RuntimeManager
    {
        /// <summary>The bound runtime, or null before Bind.</summary>
        public static RuntimeInfo ActiveRuntime { get; private set; }

        public static bool Bind(ProductCode productCode)
        {
            ActiveRuntime = new RuntimeInfo { Product = productCode, Version = "10.8" };
            return true;
        }
    }
}
