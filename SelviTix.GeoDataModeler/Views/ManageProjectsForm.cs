/*
 * Lets the user list, add, edit and delete saved projects in a modal dialog. The constructor
 * copies GDMProject.Projects into a local list, which the button handlers keep in step with each
 * change and which RefreshProjects redraws into the list box. The add and edit dialogs save
 * projects themselves, so this form only updates its own list, while deletion calls Delete on the
 * project directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviTix.Modeler.Core.API;

namespace SelviTix.GeoDataModeler.Views
{
    public partial class ManageProjectsForm : Form
    {
        public ManageProjectsForm()
        {
            InitializeComponent();
            // A new list is built from the sequence, so adds and removals here act on this copy
            // and not on the collection GDMProject.Projects returns.
            _projects = new List<GDMProject>(LoadProjects());
            RefreshProjects();
            // Nothing is selected yet, so this leaves Edit and Delete disabled until
            // SelectedIndexChanged fires.
            UpdateEnabled();
        }

        List<GDMProject> _projects;

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            frmProjectProperties frm = new frmProjectProperties();
            GDMProject newProject = null;
            if (frm.NewProject(out newProject) == DialogResult.OK)
            {
                // NewProject has already saved the project when it returns OK; this only adds it
                // to the displayed list.
                _projects.Add(newProject);
                RefreshProjects();
            }
        }

        void RefreshProjects()
        {
            // Items are the GDMProject objects themselves, which Edit and Delete cast back from
            // SelectedItem.
            lstProjects.Items.Clear();
            foreach (GDMProject project in _projects)
            {
                lstProjects.Items.Add(project);
            }
        }

        private IEnumerable<GDMProject> LoadProjects()
        {
            return GDMProject.Projects;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (lstProjects.SelectedItem == null)
                return;

            GDMProject project = (GDMProject)lstProjects.SelectedItem;

            frmProjectProperties frm = new frmProjectProperties();

            if (frm.EditProject(project) == DialogResult.OK)
            {
                RefreshProjects();
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstProjects.SelectedItem == null)
                return;

            if (MessageBox.Show("Are you sure you want to delete this project?", "Delete project", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                GDMProject project = (GDMProject)lstProjects.SelectedItem;
                project.Delete();
                _projects.Remove(project);
                RefreshProjects();
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void UpdateEnabled()
        {
            bool itemSelected = (lstProjects.SelectedItem != null);

            cmdAdd.Enabled = true;
            cmdEdit.Enabled = itemSelected;
            cmdDelete.Enabled = itemSelected;
        }

        private void ManageProjectsForm_Load(object sender, EventArgs e)
        {

        }

        private void lstProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }
    }
}
