using System;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

namespace SelviTix.Modeler.Core.Utilities
{
    /// <summary>
    /// Workspace helpers for connection paths: .gdb folders, .mdb files and .sde connection files.
    /// </summary>
    public static class GDBUtils
    {
        /// <summary>
        /// The factory for the path's kind of workspace, or null when the ending names none.
        /// </summary>
        public static IWorkspaceFactory GetWorkspaceFactory(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string p = path.TrimEnd('\\', '/').ToLower();
            if (p.EndsWith(".sde"))
                return new SdeWorkspaceFactoryClass();
            if (p.EndsWith(".gdb"))
                return new FileGDBWorkspaceFactoryClass();
            if (p.EndsWith(".mdb"))
                return new AccessWorkspaceFactoryClass();
            return null;
        }

        public static bool ValidWorkspacePath(string path)
        {
            return GetWorkspaceName(path) != null;
        }

        /// <summary>
        /// The workspace name of the path, or null when the path names no workspace.
        /// </summary>
        public static IWorkspaceName GetWorkspaceName(string path)
        {
            IWorkspaceFactory factory = GetWorkspaceFactory(path);
            if (factory == null || !factory.IsWorkspace(path))
                return null;
            try
            {
                IWorkspace workspace = factory.OpenFromFile(path, 0);
                return (IWorkspaceName)((IDataset)workspace).FullName;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A local workspace has no owners, so anyone is its owner; for a remote one the connection's
        /// USER must be the owner, ignoring case.
        /// </summary>
        public static bool IsSchemaOwner(string owner, IWorkspaceName connection)
        {
            if (connection.Type != esriWorkspaceType.esriRemoteDatabaseWorkspace)
                return true;
            object user = connection.ConnectionProperties.GetProperty("USER");
            return user != null && string.Equals(user.ToString(), owner, StringComparison.OrdinalIgnoreCase);
        }
    }
}
