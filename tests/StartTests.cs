/*
 * Checks that each of the three startup licence checks fails in this run: ArcGIS product
 * initialisation, the ArcFM check on Program, and the form's private product licensing, reached
 * through reflection.
 */
using System.Reflection;
using ESRI.ArcGIS.esriSystem;
using SelviTix.GeoData.License;
using SelviTix.GeoDataModeler.Views;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// The three licence checks of the start refuse here, as their stand-ins must.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void ArcGisLicenceIsRefusedForEveryProductTried()
        {
            var initializer = new License.LicenseInitializer();

            Assert.False(initializer.InitializeApplication());
            // The message must name every product level tried, so the test shows that all three
            // were attempted before giving up.
            string message = initializer.LicenseMessage();
            Assert.Contains("Advanced", message);
            Assert.Contains("Standard", message);
            Assert.Contains("Basic", message);
            initializer.ShutdownApplication();
        }

        [Fact]
        public void ArcFmLicenceIsRefusedByThePlugIn()
        {
            Assert.False(Program.InitializeArcFmLicense());
        }

        [Fact]
        public void ProductLicensingWithoutLicenceFileEndsInLicenseException()
        {
            // Calling NewFolder runs TestEnvironment's static constructor, which points
            // XDG_CONFIG_HOME at a temp folder before the form is built.
            TestEnvironment.NewFolder();
            using (var form = new frmModeler(false, esriLicenseProductCode.esriLicenseProductCodeAdvanced))
            {
                MethodInfo initializeLicensing = typeof(frmModeler).GetMethod("InitializeLicensing", BindingFlags.NonPublic | BindingFlags.Instance);

                // Reflection wraps whatever the method throws in TargetInvocationException, so the
                // licence exception is checked as InnerException.
                var ex = Assert.Throws<TargetInvocationException>(() => initializeLicensing.Invoke(form, null));
                Assert.IsType<LhLicenseException>(ex.InnerException);
                Assert.Contains("localhost", ex.InnerException.Message);
            }
        }
    }
}
