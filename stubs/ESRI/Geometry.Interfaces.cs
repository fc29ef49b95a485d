// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geometry): the interfaces that the project calls.
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference { string Name { get; } }

    public interface ISpatialReferenceFactory4
    {
        /// <summary>Reads the spatial reference's name out of an ESRI projection string; text that is none throws.</summary>
        void CreateESRISpatialReference(string spatialReferenceInfo, out ISpatialReference spatialReference, out int bytesRead);
    }
}
