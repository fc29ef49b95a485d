using System;
using System.Linq;
using System.Windows.Forms;
using SelviTix.GeoDataModeler.ViewModels;
using SelviTix.Modeler.Core.API;

namespace SelviTix.GeoDataModeler.Views
{
    /// <summary>
    /// The run's inputs: the project, and the workbook or the second project that the mode compares
    /// with. Every choice goes straight to the view model.
    /// </summary>
    public partial class OutputOptions : UserControl
    {
        OutputViewModel _viewModel;

        public OutputOptions()
        {
            InitializeComponent();
        }

        public void SetViewModel(OutputViewModel viewModel)
        {
            _viewModel = viewModel;
            _viewModel.ProjectCollectionChanged += _viewModel_ProjectCollectionChanged;
            _viewModel.ApplicationModeChanged += _viewModel_ApplicationModeChanged;
            _viewModel.RunningChanged += _viewModel_RunningChanged;
            SetupControls();
        }

        public void Initialize()
        {
            Enabled = true;
        }

        /// <summary>
        /// Re-reads the saved projects and selects the one with this name.
        /// </summary>
        public void RefreshProjects(string name)
        {
            _viewModel.RefreshProjects();
            cboProject.SelectedItem = cboProject.Items.Cast<GDMProject>().FirstOrDefault(p => p.Name == name);
        }

        void _viewModel_RunningChanged(object sender, EventArgs e)
        {
            Enabled = !_viewModel.Running;
        }

        void _viewModel_ApplicationModeChanged(object sender, EventArgs e)
        {
            SetupControls();
        }

        /// <summary>
        /// The combos are filled again from the view model's projects; a project still there by name
        /// stays selected, and the view model takes the combos' selections.
        /// </summary>
        void _viewModel_ProjectCollectionChanged(object sender, EventArgs e)
        {
            FillProjects(cboProject, _viewModel.Project);
            FillProjects(cboSecondProject, _viewModel.SecondaryProject);
            _viewModel.Project = cboProject.SelectedItem as GDMProject;
            _viewModel.SecondaryProject = cboSecondProject.SelectedItem as GDMProject;
        }

        void FillProjects(ComboBox combo, GDMProject selected)
        {
            combo.Items.Clear();
            if (_viewModel.Projects != null)
                combo.Items.AddRange(_viewModel.Projects.ToArray());
            if (selected != null)
                combo.SelectedItem = combo.Items.Cast<GDMProject>().FirstOrDefault(p => p.Name == selected.Name);
        }

        /// <summary>
        /// The workbook row shows in the two Excel modes, the second project row in the two project
        /// modes.
        /// </summary>
        void SetupControls()
        {
            ApplicationMode mode = _viewModel.ApplicationMode;
            bool excel = mode == ApplicationMode.CompareSpreadsheet || mode == ApplicationMode.UpdateGDBSpreadsheet;
            bool database = mode == ApplicationMode.CompareDatabase || mode == ApplicationMode.UpdateGDBDatabase;
            lblSpreadsheet.Visible = txtSpreadsheet.Visible = cmdBrowse.Visible = excel;
            lblSecondProject.Visible = cboSecondProject.Visible = database;
        }

        private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            _viewModel.Project = cboProject.SelectedItem as GDMProject;
        }

        private void cboSecondProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            _viewModel.SecondaryProject = cboSecondProject.SelectedItem as GDMProject;
        }

        private void txtSpreadsheet_TextChanged(object sender, EventArgs e)
        {
            _viewModel.Spreadsheet = txtSpreadsheet.Text;
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtSpreadsheet.Text = dialog.FileName;
            }
        }
    }
}
