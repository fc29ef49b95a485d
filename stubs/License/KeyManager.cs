// Stand-in for the maker's licence library (SelviTix.GeoData.License): no licence server can be had
// here, so registration always refuses. It opens no connection.
using System;

namespace SelviTix.GeoData.License
{
    public enum ProductType
    {
        Unlicensed,
        Personal,
        Standard,
        Enterprise
    }

    public class LhLicenseException : Exception
    {
        public LhLicenseException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Registers the program with the licence server named by the settings; here every
    /// registration is refused.
    /// </summary>
    public static class KeyManager
    {
        public static string ExecutablePath { get; set; }
        public static int LicenseServerPort { get; set; }
        public static string LicenseServerAddress { get; set; }
        public static string StandaloneLicenseKey { get; set; }
        public static string NetworkLicenseKey { get; set; }
        public static int ProgramId { get; set; }
        public static int ModuleId { get; set; }

        public static ProductType Product
        {
            get { return ProductType.Unlicensed; }
        }

        public static void Register()
        {
            throw new LhLicenseException(string.Format("The licence server {0}:{1} refused to register this program.", LicenseServerAddress, LicenseServerPort));
        }

        public static void UnRegister()
        {
        }
    }

    /// <summary>
    /// The features the licence allows: none here.
    /// </summary>
    public class ProductManager
    {
        public static ProductManager Instance { get; } = new ProductManager();

        public bool DatabasePersonalOnly { get { return false; } }
        public bool Report { get { return false; } }
        public bool Compare { get { return false; } }
        public bool Update { get { return false; } }
    }
}
