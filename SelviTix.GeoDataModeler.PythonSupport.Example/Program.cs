/*
 * Runs the exported geodatabase functions in a fixed order against the one path given on the
 * command line, printing each result through Show. The first relationship-class call comes before
 * SetWorkspace, so it runs with no workspace set. After SetWorkspace, the calls create a
 * relationship class at the root, create one in the Water dataset, try an invalid cardinality, and
 * build an annotation feature class from the two JSON strings below.
 */
using System;

namespace SelviTix.GeoDataModeler.PythonSupport.Example
{
    /// <summary>
    /// Calls the exported functions as a Python script would through ctypes, on the geodatabase named on
    /// the command line, and prints each return value (1 success, 0 failure).
    /// </summary>
    class Program
    {
        /// <summary>
        /// JSON array of two field definitions, passed as the second-to-last argument of
        /// CreateAnnotationFeatureClass; the doubled quotes are the verbatim-string escape for one
        /// quote.
        /// </summary>
        const string Fields = @"[
  { ""Name"": ""RESULT"", ""Type"": ""TEXT"", ""Length"": 1, ""Alias"": ""Result"", ""AllowNulls"": true, ""Domain"": ""InspectionResult"", ""DefaultValue"": ""P"" },
  { ""Name"": ""OWNERID"", ""Type"": ""LONG INTEGER"", ""Alias"": ""Owner ID"", ""AllowNulls"": true }
]";

        /// <summary>
        /// JSON array of two label classes for the same call: the first uses a VBScript expression
        /// with an empty where clause, the second a Python FindLabel function limited to OWNERID
        /// &gt; 0.
        /// </summary>
        const string Classes = @"[
  { ""ClassName"": ""OwnerName"", ""Index"": 0, ""SymbolId"": 0, ""Expression"": ""[NAME]"", ""Parser"": ""VBScript"", ""WhereClause"": """",
    ""FontName"": ""Arial"", ""FontSize"": 10, ""FontColor"": ""#000000"", ""HaloSize"": 1, ""Maplex"": true, ""PlaceOverlappingLabels"": true },
  { ""ClassName"": ""OwnerId"", ""Index"": 1, ""SymbolId"": 1, ""Expression"": ""def FindLabel([OWNERID]):\n  return str([OWNERID])"", ""Parser"": ""Python"",
    ""WhereClause"": ""OWNERID > 0"", ""FontName"": ""Tahoma"", ""FontSize"": 8, ""FontColor"": ""0000FF"", ""HaloSize"": 0, ""Maplex"": false }
]";

        static int Main(string[] args)
        {
            // Anything other than exactly one argument prints usage and exits with 2, before any
            // function is called.
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: mono Example.exe <path to .gdb, .mdb or .sde>");
                return 2;
            }
            Show("TestFunction", GDBFunctions.TestFunction("Hello from the host"));
            Console.WriteLine("CreateRelationshipClass before SetWorkspace (no workspace yet, expect 0):");
            Show("CreateRelationshipClass", GDBFunctions.CreateRelationshipClass("OwnerInspections", "Owners", "Inspections", "1-M", "None", "Simple", "", "Inspections", "Owner", "OWNERID", "OWNERID"));
            Show("SetWorkspace", GDBFunctions.SetWorkspace(args[0]));
            // An empty string in the dataset position creates the class at the workspace root; the
            // next call passes "Water" instead.
            Show("CreateRelationshipClass (root)", GDBFunctions.CreateRelationshipClass("OwnerInspections", "Owners", "Inspections", "1-M", "None", "Simple", "", "Inspections", "Owner", "OWNERID", "OWNERID"));
            Show("CreateRelationshipClass (in Water)", GDBFunctions.CreateRelationshipClass("OwnerInspectionsComposite", "Owners", "Inspections", "1-1", "Forward", "Composite", "Water", "Inspection", "Owner", "OWNERID", "OWNERID"));
            Console.WriteLine("CreateRelationshipClass with cardinality \"X-Y\" (expect 0):");
            Show("CreateRelationshipClass", GDBFunctions.CreateRelationshipClass("OwnerBad", "Owners", "Inspections", "X-Y", "None", "Simple", "", "A", "B", "OWNERID", "OWNERID"));
            Show("CreateAnnotationFeatureClass (in Water)", GDBFunctions.CreateAnnotationFeatureClass("Water", "OwnerAnno", "Owner Annotation", "", 1200, true, true, false, true, "GlobalID", Fields, Classes));
            Console.WriteLine("See the results in workspace.json of " + args[0]);
            // Returns 0 whatever the calls returned; failures show only in the printed lines.
            return 0;
        }

        static void Show(string call, int result)
        {
            Console.WriteLine("{0} returned {1}", call, result);
        }
    }
}
