using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using SelviTix.GeoDataModeler.PythonSupport;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// 002's GDBFunctions as a Python script calls them, on a stand-in .gdb with two tables and a feature dataset.
    /// </summary>
    public class PythonSupportTests
    {
        /// <summary>
        /// Each test instance gets a new folder, so no test sees another test's workspace.json.
        /// </summary>
        readonly string _gdb = Path.Combine(TestEnvironment.NewFolder(), "test.gdb");

        public PythonSupportTests()
        {
            // Each test starts as a fresh process does: no workspace set.
            typeof(GDBFunctions).GetField("_currentWorkspace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Directory.CreateDirectory(_gdb);
            // Both tables carry OWNERID, which Relate uses as both key fields. The Result domain
            // is the one the annotation test's field refers to.
            File.WriteAllText(Json, @"{
  ""Domains"": [ { ""Name"": ""Result"", ""FieldType"": ""esriFieldTypeString"", ""Type"": ""CodedValue"", ""CodedValues"": [ { ""Code"": ""P"", ""Name"": ""Pass"" } ] } ],
  ""FeatureDatasets"": [ { ""Name"": ""Water"", ""SpatialReference"": ""NAD_1983_UTM_Zone_15N"" } ],
  ""Classes"": [
    { ""Name"": ""Owners"", ""FeatureType"": ""Table"", ""Fields"": [ { ""Name"": ""OWNERID"", ""Type"": ""esriFieldTypeInteger"" } ] },
    { ""Name"": ""Inspections"", ""FeatureType"": ""Table"", ""Fields"": [ { ""Name"": ""OWNERID"", ""Type"": ""esriFieldTypeInteger"" } ] } ] }");
        }

        string Json => Path.Combine(_gdb, "workspace.json");

        JObject Workspace() => JObject.Parse(File.ReadAllText(Json));

        static int Relate(string name, string cardinality, string dataset)
        {
            // Only the name, cardinality and dataset vary. The rest is fixed: Owners to
            // Inspections, forward notification, composite, the labels Inspections and Owner, and
            // OWNERID for both keys.
            return GDBFunctions.CreateRelationshipClass(name, "Owners", "Inspections", cardinality, "Forward", "Composite", dataset, "Inspections", "Owner", "OWNERID", "OWNERID");
        }

        [Fact]
        public void TestFunctionReturnsOne()
        {
            Assert.Equal(1, GDBFunctions.TestFunction("hello"));
        }

        [Fact]
        public void RelationshipClassesAreCreatedAtTheRootAndInADataset()
        {
            Assert.Equal(1, GDBFunctions.SetWorkspace(_gdb));
            // An empty dataset name places the relationship class at the workspace root.
            Assert.Equal(1, Relate("AtRoot", "1-M", ""));
            Assert.Equal(1, Relate("InWater", "M-M", "Water"));

            var rels = Workspace()["RelationshipClasses"];
            // Assert.Null passes only when the key is absent, because a JSON null would be a
            // non-null JValue; a root class is therefore written with no FeatureDataset key at
            // all.
            Assert.Null(rels[0]["FeatureDataset"]);
            // The short cardinality forms map to enum names: 1-M gives esriRelCardinalityOneToMany
            // and M-M gives esriRelCardinalityManyToMany.
            Assert.Equal("esriRelCardinalityOneToMany", (string)rels[0]["Cardinality"]);
            Assert.Equal("Water", (string)rels[1]["FeatureDataset"]);
            Assert.Equal("esriRelCardinalityManyToMany", (string)rels[1]["Cardinality"]);
            Assert.True((bool)rels[1]["IsComposite"]);
            Assert.Equal("esriRelNotificationForward", (string)rels[1]["Notification"]);
        }

        [Fact]
        public void AnnotationFeatureClassGetsFieldsClassesAndSymbols()
        {
            // The field list uses the script's own keys, such as Alias and AllowNulls, and a Type
            // of Text. The test checks that the Domain and DefaultValue given here reach the
            // stored field.
            const string fields = @"[ { ""Name"": ""RESULT"", ""Type"": ""Text"", ""Length"": 1, ""Alias"": ""Result"", ""AllowNulls"": true, ""Domain"": ""Result"", ""DefaultValue"": ""P"" } ]";
            // Listed out of Index order: the collection follows Index.
            const string classes = @"[
  { ""ClassName"": ""Second"", ""Index"": 1, ""SymbolId"": 1, ""Expression"": ""def FindLabel([A]):"", ""Parser"": ""Python"", ""WhereClause"": ""A > 0"",
    ""FontName"": ""Tahoma"", ""FontSize"": 8, ""FontColor"": ""FF0000"", ""HaloSize"": 0, ""Maplex"": false },
  { ""ClassName"": ""First"", ""Index"": 0, ""SymbolId"": 0, ""Expression"": ""[NAME]"", ""Parser"": ""VBScript"",
    ""FontName"": ""Arial"", ""FontSize"": 10, ""FontColor"": ""#000000"", ""HaloSize"": 1.5, ""Maplex"": true, ""PlaceOverlappingLabels"": true } ]";
            GDBFunctions.SetWorkspace(_gdb);

            // The projection string supplies the spatial reference name, 1200 becomes the
            // reference scale, and "GlobalID" names a field that is added with the GlobalID type.
            Assert.Equal(1, GDBFunctions.CreateAnnotationFeatureClass("", "OwnerAnno", "Owner Annotation", "PROJCS['NAD_1983_UTM_Zone_15N',GEOGCS['GCS_North_American_1983']]",
                1200, true, false, true, false, "GlobalID", fields, classes));

            var anno = Workspace()["Classes"].Single(c => (string)c["Name"] == "OwnerAnno");
            Assert.Equal("Annotation", (string)anno["FeatureType"]);
            Assert.Equal("Owner Annotation", (string)anno["AliasName"]);
            Assert.Equal("NAD_1983_UTM_Zone_15N", (string)anno["SpatialReference"]);
            var names = anno["Fields"].Select(f => (string)f["Name"]).ToList();
            // Filtering the names down to the expected list lets other fields sit between them
            // while still requiring exactly this relative order.
            Assert.Equal(new[] { "SHAPE", "AnnotationClassID", "SymbolID", "Element", "GlobalID", "RESULT" }, names.Where(new[] { "SHAPE", "AnnotationClassID", "SymbolID", "Element", "GlobalID", "RESULT" }.Contains));
            // RESULT comes last, so the script's own fields follow every field the function adds.
            var result = anno["Fields"].Last();
            Assert.Equal("Result", (string)result["Domain"]);
            Assert.Equal("P", (string)result["DefaultValue"]);
            Assert.Equal("esriFieldTypeGlobalID", (string)anno["Fields"][names.IndexOf("GlobalID")]["Type"]);

            var annotation = anno["Annotation"];
            Assert.Equal(1200.0, (double)annotation["ReferenceScale"]);
            Assert.True((bool)annotation["RequireSymbolID"]);
            Assert.False((bool)annotation["UpdateOnShapeChange"]);
            var first = annotation["Classes"][0];
            var second = annotation["Classes"][1];
            Assert.Equal("First", (string)first["Name"]);
            // "[NAME]" under VBScript counts as a simple expression, and PlaceOverlappingLabels
            // true is stored as NeverRemoveLabel.
            Assert.True((bool)first["IsExpressionSimple"] && (bool)first["Maplex"] && (bool)first["NeverRemoveLabel"]);
            Assert.Equal("Second", (string)second["Name"]);
            // A class's ID comes from its Index, not from its position in the input; "Second" was
            // listed first but gets ID 1.
            Assert.Equal(1, (int)second["ID"]);
            Assert.False((bool)second["IsExpressionSimple"]);
            Assert.Equal("Python", (string)second["Parser"]);
            Assert.Equal("A > 0", (string)second["WhereClause"]);
            var symbols = annotation["Symbols"];
            Assert.Equal("First", (string)symbols[0]["Name"]);
            // A halo size above zero gives a solid mask carrying that size, while a size of 0
            // gives esriMSNone.
            Assert.Equal("esriMSSolid", (string)symbols[0]["MaskStyle"]);
            Assert.Equal(1.5, (double)symbols[0]["HaloSize"]);
            Assert.Equal("esriMSNone", (string)symbols[1]["MaskStyle"]);
            // The colour "FF0000", given without a leading hash, is read as red 255 and blue 0;
            // the first class's "#000000" shows that a hash is accepted too.
            Assert.Equal(255, (int)symbols[1]["Color"]["Red"]);
            Assert.Equal(0, (int)symbols[1]["Color"]["Blue"]);
        }

        [Fact]
        public void UnknownCardinalityReturnsZeroAndChangesNothing()
        {
            GDBFunctions.SetWorkspace(_gdb);
            string before = File.ReadAllText(Json);

            Assert.Equal(0, Relate("Bad", "X-Y", ""));
            // The file is compared as whole text, so an unknown cardinality must be rejected
            // before anything is written.
            Assert.Equal(before, File.ReadAllText(Json));
        }

        [Fact]
        public void CallsBeforeSetWorkspaceReturnZero()
        {
            // No SetWorkspace ran and the constructor cleared the static workspace, so both calls
            // return 0 whatever their other arguments.
            Assert.Equal(0, Relate("AtRoot", "1-M", ""));
            Assert.Equal(0, GDBFunctions.CreateAnnotationFeatureClass("", "Anno", "Anno", "", 1000, true, true, false, true, "", "", ""));
        }
    }
}
