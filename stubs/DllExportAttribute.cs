// Stand-in for the DllExport package's attribute: the package is not served here, so the attribute
// only marks the functions; no native export is made.
namespace System.Runtime.InteropServices
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DllExportAttribute : Attribute
    {
        public DllExportAttribute(string entryPoint)
        {
            EntryPoint = entryPoint;
        }

        public string EntryPoint { get; }
        public CallingConvention CallingConvention { get; set; }
    }
}
