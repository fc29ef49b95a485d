// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.DataSourcesGDB): the workspace factories of file (.gdb
// folder), personal (.mdb file) and enterprise (.sde connection file) geodatabases kept in plain JSON.
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>A .gdb folder holding workspace.json.</summary>
    public class FileGDBWorkspaceFactoryClass : IWorkspaceFactory
    {
        const string ProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory.1";

        public bool IsWorkspace(string fileName) => GdbFiles.JsonFile(fileName, true) != null;
        public IWorkspace OpenFromFile(string fileName, int hWnd) => GdbFiles.Open(fileName, true, ProgID, esriWorkspaceType.esriLocalDatabaseWorkspace);
    }

    /// <summary>A .mdb file that is the JSON itself.</summary>
    public class AccessWorkspaceFactoryClass : IWorkspaceFactory
    {
        const string ProgID = "esriDataSourcesGDB.AccessWorkspaceFactory.1";

        public bool IsWorkspace(string fileName) => GdbFiles.JsonFile(fileName, false) != null;
        public IWorkspace OpenFromFile(string fileName, int hWnd) => GdbFiles.Open(fileName, false, ProgID, esriWorkspaceType.esriLocalDatabaseWorkspace);
    }

    /// <summary>A .sde connection file that is the JSON itself, with its ConnectionProperties.</summary>
    public class SdeWorkspaceFactoryClass : IWorkspaceFactory
    {
        const string ProgID = "esriDataSourcesGDB.SdeWorkspaceFactory.1";

        public bool IsWorkspace(string fileName) => GdbFiles.JsonFile(fileName, false) != null;
        public IWorkspace OpenFromFile(string fileName, int hWnd) => GdbFiles.Open(fileName, false, ProgID, esriWorkspaceType.esriRemoteDatabaseWorkspace);
    }
}
