// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Catalog and ESRI.ArcGIS.CatalogUI): the interfaces that
// the project calls. GxDialogClass (CatalogUI.cs) is a plain WinForms chooser.
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        string Name { get; }
        string FullName { get; }
    }

    public interface IEnumGxObject { IGxObject Next(); }

    public interface IGxObjectFilter { string Name { get; } }
}

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxDialog
    {
        bool AllowMultiSelect { get; set; }
        ESRI.ArcGIS.Catalog.IGxObjectFilter ObjectFilter { get; set; }
        bool DoModalOpen(int parentWindow, out ESRI.ArcGIS.Catalog.IEnumGxObject Selection);
    }
}
