using Miner.Interop;
using MMInterfaces;

namespace SelviTix.MMFunctions
{
    /// <summary>
    /// Checks out an ArcFM licence for the program, which loads this class by name.
    /// </summary>
    public class ArcFmLicenseInitializer : ILicenseInitializer
    {
        public bool Initialize()
        {
            IMMAppInitialize appInitialize = new MMAppInitializeClass();
            if (appInitialize.IsProductCodeAvailable(mmLicensedProductCode.mmLPArcFM) != mmLicenseStatus.mmLicenseAvailable)
                return false;
            return appInitialize.Initialize(mmLicensedProductCode.mmLPArcFM) == mmLicenseStatus.mmLicenseCheckedOut;
        }
    }
}
