// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Geometry): spatial references known by name only.
using System;
using System.Text.RegularExpressions;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A spatial reference known by its name.</summary>
    public class SpatialReferenceClass : ISpatialReference
    {
        public SpatialReferenceClass(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory4
    {
        static readonly Regex Projection = new Regex(@"^\s*(PROJCS|GEOGCS)\s*\[\s*""([^""]*)""");

        /// <summary>Reads the name out of PROJCS["name",...] or GEOGCS["name",...]; other text throws.</summary>
        public void CreateESRISpatialReference(string spatialReferenceInfo, out ISpatialReference spatialReference, out int bytesRead)
        {
            Match match = Projection.Match(spatialReferenceInfo ?? "");
            if (!match.Success)
                throw new ArgumentException("The text is not an ESRI projection string (PROJCS[...] or GEOGCS[...]).", nameof(spatialReferenceInfo));
            spatialReference = new SpatialReferenceClass(match.Groups[2].Value);
            bytesRead = spatialReferenceInfo.Length;
        }
    }
}
