/*
 * Edits the list of extension DLL paths in the current settings. The list box starts as a copy of
 * the saved paths, Add and Remove change only the list box, and the OK handler writes the whole
 * list back and saves. Cancel has no handler, so the settings are left untouched.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Config;

namespace SelviTix.GeoDataModeler.Views
{
    /// <summary>
    /// The extension libraries of the user's settings. The list is a copy: only OK puts it back
    /// into the settings and saves them.
    /// </summary>
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();
            foreach (ExtensionSetting ext in GDMSettings.CurrentInstance.Extensions)
            {
                lstExtensions.Items.Add(ext.DLLPath);
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (dlgAddExtension.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen path is added as is, and the same file can be added more than once.
                lstExtensions.Items.Add(dlgAddExtension.FileName);
            }
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // Remove with nothing selected does nothing.
            if (lstExtensions.SelectedItem == null)
                return;

            lstExtensions.Items.Remove(lstExtensions.SelectedItem);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            GDMSettings settings = GDMSettings.CurrentInstance;
            // Replaces the whole extensions list, in list-box order, with one new ExtensionSetting
            // per path.
            settings.Extensions = lstExtensions.Items.Cast<string>().Select(p => new ExtensionSetting { DLLPath = p }).ToList();
            settings.Save();
        }
    }
}
