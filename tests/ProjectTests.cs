using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelviTix.GeoDataModeler.Views;
using SelviTix.Modeler.Core.API;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// File > New Project and Manage Projects (Add, Edit, Delete) on stand-in geodatabases, with the
    /// dialogs answered as a user would.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a folder of its own.
        /// </summary>
        readonly string _dir = TestEnvironment.NewFolder();

        string Gdb(string name)
        {
            string path = Path.Combine(_dir, name);
            Directory.CreateDirectory(path);
            // An empty JSON object is enough, because the folder containing workspace.json is what
            // makes the path count as a geodatabase; it needs no classes or domains.
            File.WriteAllText(Path.Combine(path, "workspace.json"), "{ }");
            return path;
        }

        string Sde(string name, string user)
        {
            string path = Path.Combine(_dir, name);
            // The user name is written into ConnectionProperties, which makes the file an .sde
            // connection with a known owner.
            File.WriteAllText(path, @"{ ""ConnectionProperties"": { ""SERVER"": ""localhost"", ""USER"": """ + user + @""" } }");
            return path;
        }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Click(object o, string handler)
        {
            // The object itself is passed as the sender, as if its own control event had fired.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Runs body while a timer hands each modal dialog that opens to answer, once.
        /// </summary>
        static void WithDialogs(Action<Form> answer, Action body)
        {
            // Keeps each dialog from being answered twice while it is still closing and the timer
            // keeps ticking.
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                // Tick runs on the UI thread, and the modal loop of a dialog opened by body keeps
                // pumping messages, so ticks still fire while body is blocked in ShowDialog.
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (dialog != null)
                    {
                        answered.Add(dialog);
                        answer(dialog);
                    }
                };
                timer.Start();
                // If body opens no modal dialog, answer is never called and body simply runs.
                body();
            }
        }

        static void Fill(Form dialog, string name, string connection, string owner = null)
        {
            // A null name or owner leaves that box as the dialog filled it; the edit case relies
            // on this to keep the project's existing name.
            if (name != null)
                Get<TextBox>(dialog, "txtName").Text = name;
            Get<TextBox>(dialog, "txtDBConn").Text = connection;
            if (owner != null)
                Get<TextBox>(dialog, "txtOwner").Text = owner;
            Get<Button>(dialog, "btnSave").PerformClick();
        }

        static GDMProject Stored(string name)
        {
            // Returns null when no stored project has that name, which the delete check relies on.
            return GDMProject.Projects.FirstOrDefault(p => p.Name == name);
        }

        [Fact]
        public void NewProjectOnGdbIsSaved()
        {
            string gdb = Gdb("water.gdb");
            GDMProject project = null;
            DialogResult result = DialogResult.None;

            WithDialogs(d => Fill(d, "Water", gdb), () => result = new frmProjectProperties().NewProject(out project));

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(gdb, Stored("Water").DatabaseConnectionPath);
            // A .gdb folder is stored as a local database workspace.
            Assert.Equal(esriWorkspaceTypeLocal, Stored("Water").DatabaseConnection.Type);
            Stored("Water").Delete();
        }

        static readonly ESRI.ArcGIS.Geodatabase.esriWorkspaceType esriWorkspaceTypeLocal = ESRI.ArcGIS.Geodatabase.esriWorkspaceType.esriLocalDatabaseWorkspace;

        [Fact]
        public void ManageProjectsAddsEditsAndDeletes()
        {
            string sde = Sde("gas.sde", "GIS");
            string gdb = Gdb("gas.gdb");
            var manager = new ManageProjectsForm();
            ListBox list = Get<ListBox>(manager, "lstProjects");

            WithDialogs(d => Fill(d, "Gas", sde, "GIS"), () => Click(manager, "cmdAdd_Click"));
            Assert.Contains("Gas", list.Items.Cast<GDMProject>().Select(p => p.Name));
            // For an .sde connection, the owner typed into the dialog is stored with the project.
            Assert.Equal("GIS", Stored("Gas").Owner);

            list.SelectedItem = list.Items.Cast<GDMProject>().First(p => p.Name == "Gas");
            WithDialogs(d => Fill(d, null, gdb), () => Click(manager, "cmdEdit_Click"));
            Assert.Equal(gdb, Stored("Gas").DatabaseConnectionPath);
            // After the connection switches to a .gdb folder, the owner is stored as an empty
            // string instead of keeping the old .sde value.
            Assert.Equal("", Stored("Gas").Owner);

            list.SelectedItem = list.Items.Cast<GDMProject>().First(p => p.Name == "Gas");
            // The delete confirmation is answered by setting DialogResult to OK, which closes the
            // modal form.
            WithDialogs(d => d.DialogResult = DialogResult.OK, () => Click(manager, "cmdDelete_Click"));
            Assert.Null(Stored("Gas"));
            // A fresh form loads its list again, so this checks that the deletion was stored and
            // not only removed from the first form's list box.
            Assert.DoesNotContain("Gas", new ManageProjectsForm().Controls.Find("lstProjects", true).Cast<ListBox>().Single().Items.Cast<GDMProject>().Select(p => p.Name));
        }

        [Fact]
        public void SaveNeedsNameWorkspaceAndOwnerForSde()
        {
            var dialog = new frmProjectProperties();
            // No dialog is shown here; each check reads Enabled right after a text change.
            TextBox name = Get<TextBox>(dialog, "txtName"), connection = Get<TextBox>(dialog, "txtDBConn"), owner = Get<TextBox>(dialog, "txtOwner");
            Button save = Get<Button>(dialog, "btnSave");

            connection.Text = Gdb("any.gdb");
            // A valid .gdb alone does not enable Save while the name is empty, and the owner box
            // stays disabled for a connection that is not .sde.
            Assert.False(save.Enabled);
            Assert.False(owner.Enabled);

            name.Text = "Any";
            Assert.True(save.Enabled);

            // A path with no geodatabase behind it disables Save again, even though the name is
            // filled.
            connection.Text = Path.Combine(_dir, "missing.gdb");
            Assert.False(save.Enabled);

            connection.Text = Sde("any.sde", "GIS");
            Assert.True(owner.Enabled);
            // An .sde connection enables the owner box, and Save stays disabled until an owner is
            // entered.
            Assert.False(save.Enabled);
            owner.Text = "GIS";
            Assert.True(save.Enabled);
        }
    }
}
