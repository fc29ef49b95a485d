// Stand-in for ArcFM's licence (Miner.Interop): no ArcFM licence can be had here, so every product
// is unavailable and initialising always refuses.
namespace Miner.Interop
{
    public enum mmLicensedProductCode
    {
        mmLPArcFM = 5,
        mmLPDesigner = 6
    }

    public enum mmLicenseStatus
    {
        mmLicenseAvailable = 1,
        mmLicenseNotLicensed = 2,
        mmLicenseUnavailable = 3,
        mmLicenseFailure = 4,
        mmLicenseCheckedOut = 5
    }

    public interface IMMAppInitialize
    {
        mmLicenseStatus IsProductCodeAvailable(mmLicensedProductCode productCode);
        mmLicenseStatus Initialize(mmLicensedProductCode productCode);
        void Shutdown();
    }

    public class MMAppInitializeClass : IMMAppInitialize
    {
        public mmLicenseStatus IsProductCodeAvailable(mmLicensedProductCode productCode)
        {
            return mmLicenseStatus.mmLicenseNotLicensed;
        }

        public mmLicenseStatus Initialize(mmLicensedProductCode productCode)
        {
            return mmLicenseStatus.mmLicenseNotLicensed;
        }

        public void Shutdown()
        {
        }
    }
}
