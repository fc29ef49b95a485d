using System.Windows.Forms;
using SelviTix.GeoData.License;
using SelviTix.GeoDataModeler.Properties;

namespace SelviTix.GeoDataModeler.Views
{
    /// <summary>
    /// The program's name, version and licence: the enterprise licence when one was loaded,
    /// else the product of the key manager.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm(frmModeler.EnterpriseLicenseStatus status)
        {
            InitializeComponent();
            Text = "About " + Resources.Program_Name;
            lblName.Text = Resources.Program_Name;
            lblVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version;
            if (status != null)
            {
                lblLicense.Text = "License: Enterprise";
                if (status.ExpiryDate.HasValue)
                    lblLicense.Text += ", expires " + status.ExpiryDate.Value.ToString("yyyy-MM-dd");
            }
            else
            {
                lblLicense.Text = "License: " + KeyManager.Product;
            }
        }
    }
}
