/*
 * Tests that read a file geodatabase, described by a workspace.json in a per-instance temp folder,
 * into a DBRep with GDBReader. They then run the workbook readers, or a second geodatabase read,
 * over that same model and check the messages and errors logged. Every test starts with
 * ReadPrimary, so the model's current state is always the primary schema, and later readers are
 * compared against it. Each expected change message ends with "because of" and the path of the
 * workbook or geodatabase that caused it. xUnit makes a new instance per test, so each test gets
 * its own folder, and Dispose deletes that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using OfficeOpenXml;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Readers;
using SelviTix.Modeler.Core.Representations;
using SelviTix.Modeler.Core.Utilities;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// GDBReader, DataDomainModsReader and DataModsReader on stand-in geodatabases and workbooks.
    /// </summary>
    public class ReaderTests : IDisposable
    {
        /// <summary>
        /// JSON fragment for two domains: coded-value Status with codes 1 and 2, and range Diameter
        /// from 0 to 48.5. SecondSdeGeodatabaseIsReadByOwner edits this text with string Replace on
        /// '"Retired" }', so that text must stay exactly as written.
        /// </summary>
        const string Domains = @"""Domains"": [
  { ""Name"": ""Status"", ""Description"": ""Asset status"", ""FieldType"": ""esriFieldTypeSmallInteger"", ""Type"": ""CodedValue"",
    ""CodedValues"": [ { ""Code"": 1, ""Name"": ""Active"" }, { ""Code"": 2, ""Name"": ""Retired"" } ] },
  { ""Name"": ""Diameter"", ""Description"": ""Pipe size"", ""FieldType"": ""esriFieldTypeDouble"", ""Type"": ""Range"", ""MinValue"": 0, ""MaxValue"": 48.5 } ]";

        /// <summary>
        /// The three PARCELS fields; STATUS uses domain Status with default 1. The second
        /// geodatabase replaces '"Length": 50' with '"Length": 80', which matches only OWNER_NAME,
        /// so exactly one field changes length.
        /// </summary>
        const string Fields = @"""Fields"": [
      { ""Name"": ""OBJECTID"", ""Type"": ""esriFieldTypeOID"", ""Length"": 4, ""IsNullable"": false },
      { ""Name"": ""OWNER_NAME"", ""AliasName"": ""Owner"", ""Type"": ""esriFieldTypeString"", ""Length"": 50 },
      { ""Name"": ""STATUS"", ""Type"": ""esriFieldTypeSmallInteger"", ""Length"": 2, ""Domain"": ""Status"", ""DefaultValue"": 1 } ]";

        /// <summary>
        /// Only ReadPrimary creates this folder, as the parent of primary.gdb. Workbook writes
        /// here, so it depends on ReadPrimary having run first in the test.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "ReaderTests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Recursive delete of everything the test wrote; it throws if the folder was never
            // created, which is why every test begins with ReadPrimary.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The primary geodatabase: domains Status and Diameter, PARCELS in dataset Landbase, table
        /// NOTES, and a relationship class.
        /// </summary>
        DBRep ReadPrimary(RecordingLogger logger)
        {
            // The geodatabase is a .gdb folder whose whole schema sits in workspace.json: the two
            // domains, dataset Landbase, PARCELS inside it, the one-field table NOTES, and
            // relationship ParcelNotes from PARCELS to NOTES.
            string gdb = Path.Combine(_dir, "primary.gdb");
            Directory.CreateDirectory(gdb);
            File.WriteAllText(Path.Combine(gdb, "workspace.json"), "{ " + Domains + @",
  ""FeatureDatasets"": [ { ""Name"": ""Landbase"" } ],
  ""Classes"": [
    { ""Name"": ""PARCELS"", ""AliasName"": ""Parcels"", ""FeatureDataset"": ""Landbase"", ""FeatureType"": ""Simple"", ""ShapeType"": ""esriGeometryPolygon"", " + Fields + @" },
    { ""Name"": ""NOTES"", ""AliasName"": ""Notes"", ""FeatureType"": ""Table"", ""Fields"": [ { ""Name"": ""OBJECTID"", ""Type"": ""esriFieldTypeOID"", ""Length"": 4, ""IsNullable"": false } ] } ],
  ""RelationshipClasses"": [ { ""Name"": ""ParcelNotes"", ""OriginClass"": ""PARCELS"", ""DestinationClass"": ""NOTES"", ""Cardinality"": ""esriRelCardinalityOneToMany"",
    ""OriginPrimaryKey"": ""OBJECTID"", ""OriginForeignKey"": ""PARCEL_ID"" } ] }");
            DBRep model = new DBRep();
            IWorkspace workspace;
            // ReadGDB fills model in place. The progress lines 'max 2', '1', '2' that the first
            // test asserts come from this call.
            GDBReader.ReadGDB(model, logger, GDBUtils.GetWorkspaceName(gdb), "", true, out workspace, false, true);
            return model;
        }

        /// <summary>
        /// A workbook with the given sheets; each sheet's first row is its headers.
        /// </summary>
        string Workbook(params object[][][] sheets)
        {
            // Sheets are named by position, so callers pass them in the order Domains, Domain
            // Values, Fields. A null entry skips that sheet, and a fourth entry would index past
            // this array.
            string[] names = { "Domains", "Domain Values", "Fields" };
            // A Guid in the name keeps several workbooks in one test apart.
            string path = Path.Combine(_dir, "model" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                for (int s = 0; s < sheets.Length; s++)
                {
                    if (sheets[s] == null)
                        continue;
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(names[s]);
                    for (int r = 0; r < sheets[s].Length; r++)
                        for (int c = 0; c < sheets[s][r].Length; c++)
                            sheet.Cells[r + 1, c + 1].Value = sheets[s][r][c];
                }
                package.Save();
            }
            return path;
        }

        /// <summary>
        /// Header rows for the three sheets; Min and Max are filled only on range-domain rows, and
        /// Domain and Default Value only on fields that have them.
        /// </summary>
        static readonly object[] DomainHeaders = { "Name", "Description", "Field Type", "Domain Type", "Min", "Max" };
        static readonly object[] ValueHeaders = { "Domain", "Code", "Description" };
        static readonly object[] FieldHeaders = { "Class", "Class Alias", "Field", "Alias", "Type", "Length", "Allow Nulls", "Domain", "Default Value" };

        [Fact]
        public void WorkbookDifferencesAreLoggedWithTheWorkbook()
        {
            RecordingLogger logger = new RecordingLogger();
            DBRep model = ReadPrimary(logger);
            // ObjectClasses is read with "parcels" here and with "PARCELS" in other tests, so this
            // test relies on its keys matching without regard to case. A model just read has no
            // differences.
            Assert.Equal(new[] { "max 2", "1", "2" }, logger.Progress);
            Assert.Equal("Landbase", model.ObjectClasses["parcels"].Current.FeatureDataset);
            Assert.Empty(model.GetDifferences());

            // Against the primary: Status gets a new description, code 2 renamed and code 3 added;
            // Diameter is identical; Zoning is new with code R1. OWNER_NAME's alias changes, ZONE
            // and ROADS are new, and NOTES has no rows, so it counts as removed. OBJECTID and
            // STATUS give their own names as alias and produce no message.
            string book = Workbook(
                new[] { DomainHeaders, new object[] { "Status", "Status of an asset", "SHORT INTEGER", "Coded Value" },
                    new object[] { "Diameter", "Pipe size", "Double", "Range", 0, 48.5 }, new object[] { "Zoning", "Zones", "TEXT", "Coded Value" } },
                new[] { ValueHeaders, new object[] { "Status", 1, "Active" }, new object[] { "Status", 2, "Out of service" },
                    new object[] { "Status", 3, "Planned" }, new object[] { "Zoning", "R1", "Residential" } },
                new[] { FieldHeaders, new object[] { "PARCELS", "Parcels", "OBJECTID", "OBJECTID", "OBJECT ID", 4, "No" },
                    new object[] { "PARCELS", "Parcels", "OWNER_NAME", "Owner Name", "TEXT", 50, "Yes" },
                    new object[] { "PARCELS", "Parcels", "STATUS", "STATUS", "SHORT INTEGER", 2, "Yes", "Status", 1 },
                    new object[] { "PARCELS", "Parcels", "ZONE", "Zone", "TEXT", 10, "Yes", "Zoning" },
                    new object[] { "ROADS", "Roads", "OBJECTID", null, "OBJECT ID", 4, "No" } });
            // The domain reader is given both sheet names; DataModsReader gets only the path and
            // finds the Fields sheet itself.
            DataDomainModsReader.Process(logger, ref model, book, "Domains", "Domain Values");
            DataModsReader.Process(logger, ref model, book, false);

            Assert.Empty(logger.Errors);
            // Order counts: domain messages come first because that reader runs first, then field
            // and class messages, with NOTES removed before ROADS added.
            Assert.Equal(new[]
            {
                "Description of Domain Status changed from 'Asset status' to 'Status of an asset'",
                "Description of Coded Value Status: 2 changed from 'Retired' to 'Out of service'",
                "Coded Value Status: 3 added",
                "Domain Zoning added",
                "Alias of Field PARCELS.OWNER_NAME changed from 'Owner' to 'Owner Name'",
                "Field PARCELS.ZONE added",
                "Class NOTES removed",
                "Class ROADS added"
            }.Select(m => m + " because of " + book), logger.Messages);
        }

        [Fact]
        public void SecondSdeGeodatabaseIsReadByOwner()
        {
            RecordingLogger logger = new RecordingLogger();
            DBRep model = ReadPrimary(logger);
            string sde = Path.Combine(_dir, "second.sde");
            // The Replace inserts a third coded value, 3 Planned, after Retired. Classes carry
            // owner prefixes: GIS.Parcels with a new alias and OWNER_NAME length 80, and
            // OTHER.ROADS.
            File.WriteAllText(sde, @"{ ""ConnectionProperties"": { ""SERVER"": ""gis01"", ""USER"": ""GIS"" }, " + Domains.Replace("\"Retired\" }", "\"Retired\" }, { \"Code\": 3, \"Name\": \"Planned\" }") + @",
  ""Classes"": [
    { ""Name"": ""GIS.Parcels"", ""AliasName"": ""Land Parcels"", ""FeatureType"": ""Simple"", ""ShapeType"": ""esriGeometryPolygon"", " + Fields.Replace("\"Length\": 50", "\"Length\": 80") + @" },
    { ""Name"": ""OTHER.ROADS"", ""FeatureType"": ""Table"" } ] }");
            IWorkspace workspace;
            // The owner is passed in lower case. Per the asserts, GIS.Parcels is matched to
            // PARCELS with its prefix dropped, OTHER.ROADS is left out entirely, and NOTES, not
            // being in this geodatabase, is reported removed.
            GDBReader.ReadGDB(model, logger, GDBUtils.GetWorkspaceName(sde), "gis", false, out workspace, false, false);

            Assert.False(model.ObjectClasses.ContainsKey("ROADS"));
            Assert.Equal(new[]
            {
                "Coded Value Status: 3 added",
                "Alias of Class PARCELS changed from 'Parcels' to 'Land Parcels'",
                "Length of Field PARCELS.OWNER_NAME changed from '50' to '80'",
                "Class NOTES removed"
            }.Select(m => m + " because of " + sde), logger.Messages);
        }

        [Fact]
        public void BadRowsAreLoggedAndSkipped()
        {
            RecordingLogger logger = new RecordingLogger();
            DBRep model = ReadPrimary(logger);
            // Five faulty entries meet the five expected errors: a nameless domain, field type
            // NUMBER, a coded value with no code, a nameless field, and field type STRING. Only
            // the Diameter row is valid.
            string book = Workbook(
                new[] { DomainHeaders, new object[] { null, "No name", "TEXT", "Range" }, new object[] { "Diameter", "Pipe size", "DOUBLE", "Range", 0, 48.5 },
                    new object[] { "Status", "Asset status", "NUMBER", "Coded Value" } },
                new[] { ValueHeaders, new object[] { "Diameter", null, "No code" } },
                new[] { FieldHeaders, new object[] { "PARCELS", "Parcels", null, "Nameless", "TEXT" },
                    new object[] { "PARCELS", "Parcels", "OWNER_NAME", "Owner", "STRING", 50, "Yes" } });
            DataDomainModsReader.Process(logger, ref model, book, "Domains", "Domain Values");
            DataModsReader.Process(logger, ref model, book, false);

            Assert.Equal(5, logger.Errors.Count);
            // A rejected row counts as absent: Status has no target and is reported removed,
            // Diameter keeps no coded values, and PARCELS ends with no target.
            Assert.Null(model.Domains["Status"].Target);
            Assert.Empty(model.Domains["Diameter"].Target.CodedValues);
            Assert.Null(model.ObjectClasses["PARCELS"].Target);
            Assert.Contains("Domain Status removed because of " + book, logger.Messages);
        }

        [Fact]
        public void MissingFieldsSheetRaisesLhException()
        {
            RecordingLogger logger = new RecordingLogger();
            DBRep model = ReadPrimary(logger);
            string book = Workbook(new[] { DomainHeaders }, new[] { ValueHeaders });
            // The workbook holds only the first two sheets, so DataModsReader throws LhException
            // naming the missing sheet and the workbook path.
            LhException ex = Assert.Throws<LhException>(() => DataModsReader.Process(logger, ref model, book, false));
            Assert.Equal("Sheet Fields not found in " + book, ex.Message);
        }
    }
}
