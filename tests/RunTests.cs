/*
 * End-to-end tests that drive Worker in each application mode against geodatabases written as
 * JSON. ApplySchemaChangesProcessor is the only action and SchemaReportProcessor the only output.
 * The constructor writes a primary file geodatabase with domain Status and class PARCELS. Run
 * builds the worker, records in _outcome which of its done, cancelled or failed events fired, and
 * answers any modal message box by timer. Report runs write an .xlsx that Rows reads back;
 * EditedReport edits a copy of it to feed the spreadsheet modes, and Json re-reads a geodatabase's
 * text to check what an upgrade wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Processors;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// The five modes run through Worker as frmModeler joins it, with the standard processors, on
    /// stand-in geodatabases.
    /// </summary>
    public class RunTests : IDisposable
    {
        /// <summary>
        /// Status with codes 1 and 2; tests build second geodatabases from this text and Parcels by
        /// string Replace, so the literal fragments must stay as written.
        /// </summary>
        const string Domains = @"""Domains"": [ { ""Name"": ""Status"", ""Description"": ""Asset status"", ""FieldType"": ""esriFieldTypeSmallInteger"", ""Type"": ""CodedValue"",
    ""CodedValues"": [ { ""Code"": 1, ""Name"": ""Active"" }, { ""Code"": 2, ""Name"": ""Retired"" } ] } ]";

        /// <summary>
        /// STATUS has no IsNullable and the report shows it as allowing nulls ('Yes').
        /// CompareToProjectListsTheDifferences inserts IsNullable false right after '"Length": 2, '
        /// to change just that field.
        /// </summary>
        const string Parcels = @"{ ""Name"": ""PARCELS"", ""AliasName"": ""Parcels"", ""FeatureType"": ""Simple"", ""ShapeType"": ""esriGeometryPolygon"", ""Fields"": [
      { ""Name"": ""OBJECTID"", ""Type"": ""esriFieldTypeOID"", ""Length"": 4, ""IsNullable"": false },
      { ""Name"": ""STATUS"", ""Type"": ""esriFieldTypeSmallInteger"", ""Length"": 2, ""Domain"": ""Status"" } ] }";

        readonly string _dir = TestEnvironment.NewFolder();
        readonly GDMProject _project;
        readonly RecordingLogger _logger = new RecordingLogger();
        /// <summary>
        /// Set by the last worker event of a Run: "done", "cancelled" or "failed", or null if none
        /// fired.
        /// </summary>
        string _outcome;

        public RunTests()
        {
            _project = NewProject("primary.gdb", "{ " + Domains + @", ""Classes"": [ " + Parcels + " ] }");
            // Only Name and connection path are set on the project, and OutputFolder follows from
            // the project; it is created before any run writes there.
            Directory.CreateDirectory(_project.OutputFolder);
        }

        public void Dispose()
        {
            // Deletes this test's output folder, then its parent only if nothing else is left in
            // it, so output of other projects sharing that parent stays.
            Directory.Delete(_project.OutputFolder, true);
            string parent = Path.GetDirectoryName(_project.OutputFolder);
            if (!Directory.EnumerateFileSystemEntries(parent).Any())
                Directory.Delete(parent);
        }

        /// <summary>
        /// A project on a stand-in geodatabase: a .gdb folder with workspace.json, or a .sde file.
        /// </summary>
        GDMProject NewProject(string file, string json, string owner = null)
        {
            string path = Path.Combine(_dir, file);
            // A name ending in .gdb becomes a folder holding workspace.json; any other name, such
            // as .sde, becomes a single JSON file. Json reads back by the same rule, choosing by
            // whether the path is a directory.
            if (file.EndsWith(".gdb"))
            {
                Directory.CreateDirectory(path);
                File.WriteAllText(Path.Combine(path, "workspace.json"), json);
            }
            else
                File.WriteAllText(path, json);
            // The Guid makes each project name, and with it the report file name, unique; Owner
            // stays null unless given.
            return new GDMProject { Name = "RunTests " + Guid.NewGuid().ToString("N"), DatabaseConnectionPath = path, Owner = owner };
        }

        string Json(GDMProject project)
        {
            string path = project.DatabaseConnectionPath;
            return File.ReadAllText(Directory.Exists(path) ? Path.Combine(path, "workspace.json") : path);
        }

        /// <summary>
        /// Runs the worker on this thread as cmdRun_Click sets it up; a message box it shows is
        /// answered with the given button.
        /// </summary>
        void Run(ApplicationMode mode, GDMProject project, string spreadsheet = null, GDMProject second = null, DialogResult answer = DialogResult.Yes)
        {
            GDMEnvironment environment = new GDMEnvironment(false, esriLicenseProductCode.esriLicenseProductCodeAdvanced, GDMSettings.CurrentInstance);
            // One logger serves every Run of a test, so its lines accumulate across runs.
            environment.Logger = _logger;
            Worker worker = new Worker(new WorkerArguments
            {
                mode = mode,
                project = project,
                spreadsheet = spreadsheet,
                secondaryDB = second,
                environment = environment,
                actions = new List<IDAActionProcessor> { new ApplySchemaChangesProcessor() },
                options = new List<IDAOutputProcessor> { new SchemaReportProcessor() }
            });
            // Reset so a run that raises none of the three events leaves null rather than the
            // previous run's outcome.
            _outcome = null;
            worker.WorkerDone += (s, e) => _outcome = "done";
            worker.WorkerCancelled += (s, e) => _outcome = "cancelled";
            worker.WorkerFailed += (s, e) => _outcome = "failed";

            // MessageBox.Show runs a modal loop on this thread, in which this timer ticks.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any modal form is taken to be the message box and closed by setting its
                // DialogResult to the chosen answer. The timer runs for the whole call, so every
                // box shown gets the same answer.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null)
                    box.DialogResult = answer;
            };
            timer.Start();
            // worker.Run returns only when the run is over, so the timer is disposed after every
            // box has been answered.
            worker.Run();
            timer.Dispose();
        }

        string ReportPath
        {
            // Built from _project, not from the project passed to Run, so it points at the primary
            // project's report.
            get { return Path.Combine(_project.OutputFolder, _project.Name + " Schema Report.xlsx"); }
        }

        /// <summary>
        /// The rows of a sheet of the report, from row 2, as "cell|cell|...".
        /// </summary>
        List<string> Rows(string sheetName, string path = null)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path ?? ReportPath)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[sheetName];
                List<string> rows = new List<string>();
                // Row 1 holds headers, and an empty sheet has a null Dimension and gives no rows.
                // Each row spans the sheet's full width, so unset trailing cells show as trailing
                // separators, as in 'Status|Asset status|SHORT INTEGER|Coded Value||' where Min
                // and Max are empty.
                for (int r = 2; sheet.Dimension != null && r <= sheet.Dimension.End.Row; r++)
                    rows.Add(string.Join("|", Enumerable.Range(1, sheet.Dimension.End.Column).Select(c => sheet.Cells[r, c].Text)));
                return rows;
            }
        }

        /// <summary>
        /// The report of the primary geodatabase, edited: a coded value, a domain with a value, and a
        /// field with that domain added, and the alias of PARCELS changed.
        /// </summary>
        string EditedReport()
        {
            // Writes a fresh report first. The edits are saved to edited.xlsx with SaveAs, so the
            // file at ReportPath keeps the unedited report.
            Run(ApplicationMode.Report, _project);
            string path = Path.Combine(_dir, "edited.xlsx");
            using (ExcelPackage package = new ExcelPackage(new FileInfo(ReportPath)))
            {
                ExcelWorkbook book = package.Workbook;
                // The fresh report has one domain, two coded values and two field rows, so A3, A4
                // and A4 are the first empty rows of the three sheets.
                book.Worksheets["Domains"].Cells["A3"].LoadFromArrays(new[] { new object[] { "Zoning", "Zones", "TEXT", "Coded Value" } });
                book.Worksheets["Domain Values"].Cells["A4"].LoadFromArrays(new[] { new object[] { "Status", "3", "Planned" }, new object[] { "Zoning", "R1", "Residential" } });
                ExcelWorksheet fields = book.Worksheets["Fields"];
                // B2:B3 is the Class Alias column of both PARCELS rows, so the alias changes for
                // the class as a whole, matching the new ZONE row.
                fields.Cells["B2:B3"].Value = "Land Parcels";
                fields.Cells["A4"].LoadFromArrays(new[] { new object[] { "PARCELS", "Land Parcels", "ZONE", "Zone", "TEXT", 10, "Yes", "Zoning", "R1" } });
                package.SaveAs(new FileInfo(path));
            }
            return path;
        }

        [Fact]
        public void ReportWritesTheThreeSheets()
        {
            Run(ApplicationMode.Report, _project);

            Assert.Equal("done", _outcome);
            Assert.Contains(_logger.Lines, l => l.Contains(ReportPath));
            using (ExcelPackage package = new ExcelPackage(new FileInfo(ReportPath)))
            {
                Assert.Equal(new[] { "Domains", "Domain Values", "Fields" }, package.Workbook.Worksheets.Select(s => s.Name));
                Assert.Equal("Default Value", package.Workbook.Worksheets["Fields"].Cells["I1"].Text);
            }
            // Per the expected rows, the report writes one row per domain, coded value and field;
            // the Domains row leaves Min and Max blank, and OBJECTID leaves Domain and Default
            // Value blank.
            Assert.Equal(new[] { "Status|Asset status|SHORT INTEGER|Coded Value||" }, Rows("Domains"));
            Assert.Equal(new[] { "Status|1|Active", "Status|2|Retired" }, Rows("Domain Values"));
            Assert.Equal(new[] { "PARCELS|Parcels|OBJECTID|OBJECTID|OBJECT ID|4|No||", "PARCELS|Parcels|STATUS|STATUS|SHORT INTEGER|2|Yes|Status|" }, Rows("Fields"));
        }

        [Fact]
        public void CompareToExcelShowsTheEditedReport()
        {
            string edited = EditedReport();
            Run(ApplicationMode.CompareSpreadsheet, _project, edited);

            Assert.Equal("done", _outcome);
            Assert.Contains("Field PARCELS.ZONE added", _logger.Lines);
            // Columns are kind, name, change, old value, new value and source. The alias edit on
            // two rows yields one Class row, and the Status 3 and Zoning entries have no old
            // value.
            Assert.Equal(new[]
            {
                "Coded Value|Status: 3|Added||Planned|" + edited,
                "Domain|Zoning|Added||Coded Value|" + edited,
                "Class|PARCELS (Alias)|Changed|Parcels|Land Parcels|" + edited,
                "Field|PARCELS.ZONE|Added||TEXT|" + edited
            }, Rows("Differences"));
        }

        [Fact]
        public void CompareToProjectListsTheDifferences()
        {
            // Second geodatabase: code 2 renamed to Out of service, STATUS made not nullable, and
            // an extra table ROADS.
            GDMProject second = NewProject("second.gdb", "{ " + Domains.Replace("Retired", "Out of service") + @", ""Classes"": [ "
                + Parcels.Replace("\"Length\": 2, ", "\"Length\": 2, \"IsNullable\": false, ") + @", { ""Name"": ""ROADS"", ""FeatureType"": ""Table"" } ] }");
            Run(ApplicationMode.CompareDatabase, _project, null, second);

            Assert.Equal("done", _outcome);
            string source = second.DatabaseConnectionPath;
            Assert.Equal(new[]
            {
                "Coded Value|Status: 2 (Description)|Changed|Retired|Out of service|" + source,
                "Field|PARCELS.STATUS (Allow Nulls)|Changed|Yes|No|" + source,
                "Class|ROADS|Added||ROADS|" + source
            }, Rows("Differences"));
        }

        [Fact]
        public void UpgradeUsingExcelAddsWhatTheGeodatabaseLacks()
        {
            string edited = EditedReport();
            string before = Json(_project);
            // Answered No: the worker reports cancelled, and the geodatabase text stays
            // byte-for-byte as before.
            Run(ApplicationMode.UpdateGDBSpreadsheet, _project, edited, null, DialogResult.No);
            Assert.Equal("cancelled", _outcome);
            Assert.Equal(before, Json(_project));

            Run(ApplicationMode.UpdateGDBSpreadsheet, _project, edited);

            Assert.Equal("done", _outcome);
            JObject gdb = JObject.Parse(Json(_project));
            // After the Yes run, Planned is appended as Status's third value and Zoning is the
            // second domain, with value Residential.
            Assert.Equal(new[] { "Active", "Retired", "Planned" }, gdb["Domains"][0]["CodedValues"].Select(v => (string)v["Name"]));
            Assert.Equal("Residential", (string)gdb["Domains"][1]["CodedValues"][0]["Name"]);
            JToken zone = gdb["Classes"][0]["Fields"][2];
            // Casting a JToken to string gives the number's text, so Length is compared as "10".
            Assert.Equal(new[] { "ZONE", "Zone", "esriFieldTypeString", "10", "Zoning", "R1" },
                new[] { "Name", "AliasName", "Type", "Length", "Domain", "DefaultValue" }.Select(k => (string)zone[k]));

            Run(ApplicationMode.CompareSpreadsheet, _project, edited);
            // Only the class alias still differs, so the upgrade added the coded value, domain and
            // field but did not apply the alias.
            Assert.Equal(new[] { "Class|PARCELS (Alias)|Changed|Parcels|Land Parcels|" + edited }, Rows("Differences"));
        }

        [Fact]
        public void UpgradeUsingProjectWarnsAndInstructs()
        {
            // Second geodatabase: code 3 Planned added, Active renamed Open, STATUS replaced by
            // NOTE (string, 20) and DIAMETER (double, 8), and table ROADS. The replaced text ends
            // before the field's closing brace, which closes DIAMETER.
            GDMProject second = NewProject("second.gdb", "{ " + Domains.Replace("\"Retired\" }", "\"Retired\" }, { \"Code\": 3, \"Name\": \"Planned\" }").Replace("Active", "Open")
                + @", ""Classes"": [ " + Parcels.Replace(@"""STATUS"", ""Type"": ""esriFieldTypeSmallInteger"", ""Length"": 2, ""Domain"": ""Status""", @"""NOTE"", ""Type"": ""esriFieldTypeString"", ""Length"": 20 },
      { ""Name"": ""DIAMETER"", ""Type"": ""esriFieldTypeDouble"", ""Length"": 8")
                + @", { ""Name"": ""ROADS"", ""FeatureType"": ""Table"" } ] }");
            Run(ApplicationMode.UpdateGDBDatabase, _project, null, second);

            Assert.Equal("done", _outcome);
            // Only lines starting with Added, warning or instruction are compared. The Open rename
            // is not among them, and STATUS is kept with a warning.
            Assert.Equal(new[]
            {
                "Added code 3 (Planned) to domain Status",
                "warning: Field PARCELS.STATUS is not in the model; it is left in the geodatabase",
                "Added field PARCELS.NOTE",
                "Added field PARCELS.DIAMETER",
                "instruction: Create class ROADS in the geodatabase; classes are not created by Apply Schema Changes"
            }, _logger.Lines.Where(l => l.StartsWith("Added") || l.StartsWith("warning") || l.StartsWith("instruction")));

            Run(ApplicationMode.CompareDatabase, _project, null, second);
            string source = "|" + second.DatabaseConnectionPath;
            // Comparing again shows what the upgrade left: the Active description, STATUS present
            // only in the primary, and ROADS, which it only gave instructions to create.
            Assert.Equal(new[] { "Coded Value|Status: 1 (Description)|Changed|Active|Open" + source, "Field|PARCELS.STATUS|Removed|SHORT INTEGER|" + source, "Class|ROADS|Added||ROADS" + source },
                Rows("Differences"));
        }

        [Fact]
        public void UpgradeByNonOwnerChangesNothing()
        {
            // The connection user EDITOR differs from the project owner GIS; this class has no
            // Status domain, and any message box is answered OK.
            GDMProject sde = NewProject("gis.sde", @"{ ""ConnectionProperties"": { ""SERVER"": ""gis01"", ""USER"": ""EDITOR"" }, ""Classes"": [ "
                + Parcels.Replace("PARCELS", "GIS.PARCELS").Replace(@", ""Domain"": ""Status""", "") + " ] }", "GIS");
            string before = Json(sde);
            Run(ApplicationMode.UpdateGDBDatabase, sde, null, _project, DialogResult.OK);

            Assert.Equal("failed", _outcome);
            // The run fails with a single logged error and nothing else, and the geodatabase text
            // is unchanged.
            Assert.Equal(new[] { "error: You must be the schema owner to perform update actions" }, _logger.Lines);
            Assert.Equal(before, Json(sde));
        }
    }
}
