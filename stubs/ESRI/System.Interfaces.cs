// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.esriSystem and the runtime binding in ESRI.ArcGIS): the
// interfaces and enumerations that the project calls. AoInitializeClass (Licensing.cs) refuses.
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseProductCode
    {
        esriLicenseProductCodeEngine = 10, esriLicenseProductCodeEngineGeoDB = 20, esriLicenseProductCodeArcServer = 30,
        esriLicenseProductCodeBasic = 40, esriLicenseProductCodeStandard = 50, esriLicenseProductCodeAdvanced = 60
    }

    public enum esriLicenseStatus
    {
        esriLicenseAvailable = 10, esriLicenseNotLicensed = 20, esriLicenseUnavailable = 30, esriLicenseFailure = 40,
        esriLicenseAlreadyInitialized = 50, esriLicenseNotInitialized = 60, esriLicenseCheckedOut = 70, esriLicenseCheckedIn = 80
    }

    public enum esriUnits { esriUnknownUnits = 0, esriFeet = 3, esriMeters = 9 }

    public interface IAoInitialize
    {
        esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode ProductCode);
        esriLicenseStatus Initialize(esriLicenseProductCode ProductCode);
        void Shutdown();
    }

    public interface IPropertySet
    {
        object GetProperty(string Name);
    }
}
