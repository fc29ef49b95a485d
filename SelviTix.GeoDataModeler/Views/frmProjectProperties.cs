/*
 * Edits a project's name, database connection path and owner in a modal dialog, used by
 * EditProject and NewProject, which prefill the fields, show the dialog and save a GDMProject only
 * when it returns OK. Each text change runs ValidateValues, which resolves the connection path to
 * a workspace name and enables Save only when the name is set, the workspace resolves and, for
 * remote database workspaces, an owner is given.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using SelviTix.Modeler;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.GeoDataModeler.Views
{
    public partial class frmProjectProperties : Form
    {
        public frmProjectProperties()
        {
            InitializeComponent();
        }
        private void cmdConnBrowse_Click(object sender, EventArgs e)
        {
            ESRI.ArcGIS.CatalogUI.IGxDialog browse = new ESRI.ArcGIS.CatalogUI.GxDialogClass();
            browse.AllowMultiSelect = false;
            browse.ObjectFilter = new ESRI.ArcGIS.Catalog.GxFilterWorkspacesClass();
            ESRI.ArcGIS.Catalog.IEnumGxObject oOut = null;
            // DoModalOpen returns true only when the user picks a workspace; the chosen path goes
            // into txtDBConn, whose TextChanged handler revalidates.
            if (browse.DoModalOpen(0, out oOut))
            {
                ESRI.ArcGIS.Catalog.IGxObject gxObj = oOut.Next();
                txtDBConn.Text = gxObj.FullName;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pnlComparison_Paint(object sender, PaintEventArgs e)
        {

        }

        private void frmProjectProperties_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Cache of the last resolved path and its workspace name, so GetWorkspaceName runs only
        /// when the path text changes, not on every keystroke in the other fields.
        /// </summary>
        string _lastWorkspacePath = "";
        IWorkspaceName _lastWorkspace = null;
        private void ValidateValues()
        {
            bool valid = true;

            // An empty path disables Save and returns before the owner field is touched.
            if (txtDBConn.Text == "")
            {
                btnSave.Enabled = false;
                return;
            }

            if (_lastWorkspacePath != txtDBConn.Text)
            {
                _lastWorkspacePath = txtDBConn.Text;

                _lastWorkspace = GDBUtils.GetWorkspaceName(txtDBConn.Text);
            }

            if (_lastWorkspace == null)
            {
                valid = false;
            }
            else
            {
                // Only remote database workspaces take an owner; for others the owner is cleared
                // and disabled so no leftover value is saved.
                if (_lastWorkspace.Type == esriWorkspaceType.esriRemoteDatabaseWorkspace)
                {
                    txtOwner.Enabled = true;
                    if (String.IsNullOrEmpty(txtOwner.Text))
                        valid = false;
                }
                else
                {
                    txtOwner.Enabled = false;
                    txtOwner.Text = "";
                }
            }

            if (String.IsNullOrEmpty(txtName.Text))
                valid = false;

            btnSave.Enabled = valid;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }

        private void txtDBConn_TextChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }
        private void txtOwner_TextChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }

        private void txtOutputFolder_TextChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }

        public DialogResult EditProject(GDMProject project)
        {
            txtName.Text = project.Name;
            txtDBConn.Text = project.DatabaseConnectionPath;
            txtOwner.Text = project.Owner;
            // The name is locked while editing, so only the connection path and owner are written
            // back below.
            txtName.ReadOnly = true;
            ValidateValues();
            DialogResult res = ShowDialog();

            if (res == DialogResult.OK)
            {
                project.DatabaseConnectionPath = txtDBConn.Text;
                project.Owner = txtOwner.Text;
                project.Save();
            }

            return res;
        }

        public DialogResult NewProject(out GDMProject project)
        {
            // project stays null unless the dialog returns OK.
            project = null;
            // Runs before showing so Save starts disabled, since the empty path fails the first
            // check.
            ValidateValues();
            DialogResult res = ShowDialog();

            if (res == DialogResult.OK)
            {
                project = new GDMProject {Name = this.txtName.Text, DatabaseConnectionPath = txtDBConn.Text, Owner = txtOwner.Text};
                project.Save();
            }

            return res;
        }
    }
}
