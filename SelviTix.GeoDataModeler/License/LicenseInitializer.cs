/*
 * Binds the Desktop runtime, then tries each product in Products in turn and keeps the first
 * licence that checks out. Each attempt adds a line to _messages, which LicenseMessage joins for
 * display. ShutdownApplication releases the AoInitialize object.
 */
using System.Collections.Generic;
using ESRI.ArcGIS;
using ESRI.ArcGIS.esriSystem;

namespace SelviTix.GeoDataModeler.License
{
    /// <summary>
    /// Binds the ArcGIS runtime and checks out the best ArcGIS product licence available:
    /// Advanced, then Standard, then Basic.
    /// </summary>
    internal class LicenseInitializer
    {
        /// <summary>
        /// Order sets preference: the loop returns on the first product that checks out, so Basic
        /// is tried only if Advanced and Standard both fail.
        /// </summary>
        private static readonly esriLicenseProductCode[] Products =
        {
            esriLicenseProductCode.esriLicenseProductCodeAdvanced,
            esriLicenseProductCode.esriLicenseProductCodeStandard,
            esriLicenseProductCode.esriLicenseProductCodeBasic
        };

        /// <summary>
        /// Kept after initialization so ShutdownApplication can release the same object; null
        /// before a bind succeeds and after shutdown.
        /// </summary>
        private IAoInitialize _aoInit;
        private readonly List<string> _messages = new List<string>();

        public esriLicenseProductCode InitializedProduct { get; private set; }

        public bool InitializeApplication()
        {
            // Cleared so LicenseMessage reports only the latest attempt.
            _messages.Clear();
            // Binding must succeed before AoInitializeClass is created; otherwise the method stops
            // with one message.
            if (!RuntimeManager.Bind(ProductCode.Desktop))
            {
                _messages.Add("The ArcGIS Desktop runtime could not be bound.");
                return false;
            }

            _aoInit = new AoInitializeClass();
            foreach (esriLicenseProductCode product in Products)
            {
                esriLicenseStatus status = _aoInit.IsProductCodeAvailable(product);
                // Initialize is called only for an available product; otherwise the availability
                // status itself is checked and logged below.
                if (status == esriLicenseStatus.esriLicenseAvailable)
                    status = _aoInit.Initialize(product);

                if (status == esriLicenseStatus.esriLicenseCheckedOut)
                {
                    InitializedProduct = product;
                    _messages.Add(string.Format("Product {0} is initialized.", product));
                    return true;
                }
                // Records why this product failed, e.g. "Product esriLicenseProductCodeAdvanced:
                // esriLicenseNotLicensed.", then tries the next one.
                _messages.Add(string.Format("Product {0}: {1}.", product, status));
            }
            // No product checked out, and InitializedProduct is left as it was.
            return false;
        }

        public string LicenseMessage()
        {
            return string.Join("\n", _messages);
        }

        public void ShutdownApplication()
        {
            // Lets shutdown run safely before initialization, after a failed bind, or a second
            // time.
            if (_aoInit != null)
                _aoInit.Shutdown();
            _aoInit = null;
        }
    }
}
