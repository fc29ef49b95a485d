// Stand-in for ESRI ArcObjects (ESRI.ArcGIS.Display) and stdole's font: text symbol, colour, mask and
// symbol collection, as 002's annotation code uses them.
using System.Collections.Generic;

namespace stdole
{
    public interface IFontDisp
    {
        string Name { get; set; }
        decimal Size { get; set; }
    }

    /// <summary>
    /// A font by name and size.
    /// </summary>
    public class StdFontClass : IFontDisp
    {
        public string Name { get; set; } = "Arial";
        public decimal Size { get; set; } = 8;
    }
}

namespace ESRI.ArcGIS.Display
{
    public enum esriMaskStyle { esriMSNone = 0, esriMSHalo = 1, esriMSSolid = 2 }

    public interface ISymbol { }

    public interface IColor { int RGB { get; set; } }

    /// <summary>RGB = Red + Green * 256 + Blue * 65536.</summary>
    public interface IRgbColor : IColor { }

    public interface ITextSymbol
    {
        stdole.IFontDisp Font { get; set; }
        IColor Color { get; set; }
        double Size { get; set; }
    }

    public interface IMask
    {
        double MaskSize { get; set; }
        esriMaskStyle MaskStyle { get; set; }
    }

    public interface ISymbolCollection { }

    public interface ISymbolCollection2 : ISymbolCollection
    {
        void set_Symbol(int ID, ISymbol Symbol);
        void RenameSymbol(int ID, string Name);
    }

    public class RgbColorClass : IRgbColor
    {
        public int RGB { get; set; }
    }

    /// <summary>
    /// A text symbol; black Arial 8 with no mask until set.
    /// </summary>
    public class TextSymbolClass : ITextSymbol, ISymbol, IMask
    {
        public stdole.IFontDisp Font { get; set; } = new stdole.StdFontClass();
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double MaskSize { get; set; }
        public esriMaskStyle MaskStyle { get; set; }
    }

    /// <summary>
    /// Symbols by ID, each with a name (the ID as text until renamed).
    /// </summary>
    public class SymbolCollectionClass : ISymbolCollection2
    {
        internal readonly SortedDictionary<int, KeyValuePair<string, ISymbol>> Symbols = new SortedDictionary<int, KeyValuePair<string, ISymbol>>();

        public void set_Symbol(int ID, ISymbol Symbol)
        {
            Symbols[ID] = new KeyValuePair<string, ISymbol>(ID.ToString(), Symbol);
        }

        public void RenameSymbol(int ID, string Name)
        {
            Symbols[ID] = new KeyValuePair<string, ISymbol>(Name, Symbols[ID].Value);
        }
    }
}
