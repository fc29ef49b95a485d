/*
 * Tests of the settings and about forms, driven by showing the real forms and clicking their
 * buttons through private fields read by reflection. One test compiles a small output-processor
 * extension, adds it through the settings form, and checks in a new application domain that the
 * view model lists it. Another checks that Cancel after Remove leaves the saved settings alone.
 * Both reset GDMSettings.CurrentInstance to no extensions and save, since the settings file
 * outlives each test.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using SelviTix.GeoDataModeler.ViewModels;
using SelviTix.GeoDataModeler.Views;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Config;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// File > Settings and Help > About, driven on shown forms as a user clicks them.
    /// </summary>
    public class SettingsAboutTests
    {
        /// <summary>
        /// Source compiled at test time; its Name is what the next start must list.
        /// </summary>
        const string Extension = @"using SelviTix.Modeler.Core.API;
public class TestOutput : IDAOutputProcessor
{
    public string Name { get { return ""Test Extension Output""; } }
    public string Description { get { return """"; } }
    public int DisplayPriority { get { return 0; } }
    public bool UsesArcFM { get { return false; } }
    public bool RequiresArcFM { get { return false; } }
    public bool SupportsBaseline { get { return true; } }
    public bool SupportsDBCompare { get { return true; } }
    public bool SupportsSSCompare { get { return true; } }
    public OutputProcessorResult Process(SelviTix.Modeler.Core.Representations.DBRep model, GDMProject project, GDMEnvironment environment) { return null; }
}";

        static T Field<T>(Form form, string name)
        {
            // Reads a private instance field of the form by name; a wrong name makes GetField
            // return null and GetValue throw NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs in a new application domain, as a next start of the program would: the settings are
        /// read from disk and the main window's view model is built.
        /// </summary>
        static void ListExtensionOutputs()
        {
            // Puts the names of processors whose flag is true in the domain's data under "outputs"
            // for the caller's GetData; static, so the DoCallBack delegate carries no instance
            // across domains.
            AppDomain.CurrentDomain.SetData("outputs", new OutputViewModel(false).OutputProcessors.Where(p => p.Value).Select(p => p.Key.Name).ToArray());
        }

        [Fact]
        public void AddThenOkSavesTheExtensionWhoseProcessorIsListedOnTheNextStart()
        {
            string dll = Path.Combine(TestEnvironment.NewFolder(), "TestExtension.dll");
            var parameters = new CompilerParameters(new[] { typeof(IDAOutputProcessor).Assembly.Location }, dll);
            // Compiled against only the assembly defining IDAOutputProcessor; any compile error
            // fails the test here.
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Extension).Errors);
            try
            {
                using (var form = new frmSettings())
                {
                    form.Show();
                    // What Add puts in the list when the file dialog returns this file.
                    Field<ListBox>(form, "lstExtensions").Items.Add(dll);
                    Field<Button>(form, "cmdOK").PerformClick();
                }
                // OK has written the settings to disk, and the file now names the DLL path.
                Assert.Contains(dll, File.ReadAllText(GDMSettings.SettingsFile));

                AppDomain domain = AppDomain.CreateDomain("next start", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    domain.DoCallBack(ListExtensionOutputs);
                    Assert.Equal(new[] { "Test Extension Output" }, (string[])domain.GetData("outputs"));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
            finally
            {
                // Back to no extensions, saved, so the compiled DLL is not loaded by later tests.
                GDMSettings.CurrentInstance.Extensions = new List<ExtensionSetting>();
                GDMSettings.CurrentInstance.Save();
            }
        }

        [Fact]
        public void CancelAfterRemoveLeavesTheSettingsAsTheyWere()
        {
            // Seeds one extension and saves it, giving the file on disk that the test compares
            // against.
            GDMSettings.CurrentInstance.Extensions = new List<ExtensionSetting> { new ExtensionSetting { DLLPath = "/opt/ext/Kept.dll" } };
            GDMSettings.CurrentInstance.Save();
            string saved = File.ReadAllText(GDMSettings.SettingsFile);
            try
            {
                using (var form = new frmSettings())
                {
                    form.Show();
                    ListBox list = Field<ListBox>(form, "lstExtensions");
                    list.SelectedIndex = 0;
                    Field<Button>(form, "cmdRemove").PerformClick();
                    Assert.Empty(list.Items);
                    Field<Button>(form, "cmdCancel").PerformClick();
                }
                // Remove emptied only the form's list; Cancel must leave both the file and the
                // in-memory settings unchanged.
                Assert.Equal(saved, File.ReadAllText(GDMSettings.SettingsFile));
                Assert.Equal("/opt/ext/Kept.dll", GDMSettings.CurrentInstance.Extensions.Single().DLLPath);
            }
            finally
            {
                GDMSettings.CurrentInstance.Extensions = new List<ExtensionSetting>();
                GDMSettings.CurrentInstance.Save();
            }
        }

        [Fact]
        public void AboutShowsNameVersionAndLicence()
        {
            string version = typeof(AboutForm).Assembly.GetName().Version.ToString();
            var status = new frmModeler.EnterpriseLicenseStatus { Valid = true, ExpiryDate = new DateTime(2027, 3, 31) };
            // Three licence states: none, valid with an expiry, and valid without one, each with
            // its own label text.
            foreach (var expected in new[] { Tuple.Create((frmModeler.EnterpriseLicenseStatus)null, "License: Unlicensed"), Tuple.Create(status, "License: Enterprise, expires 2027-03-31"),
                Tuple.Create(new frmModeler.EnterpriseLicenseStatus { Valid = true }, "License: Enterprise") })
            {
                using (var form = new AboutForm(expected.Item1))
                {
                    // Only the form's top-level controls are searched, so the name, version and
                    // licence labels must sit directly on the form.
                    string[] texts = form.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                    Assert.Contains(Properties.Resources.Program_Name, texts);
                    Assert.Contains("Version " + version, texts);
                    Assert.Contains(expected.Item2, texts);
                }
            }
        }
    }
}
