using SelviTix.Modeler.Core.API;

namespace SelviTix.GeoDataModeler.Model
{
    /// <summary>
    /// The processor that a list item stands for, kept in the item's Tag.
    /// </summary>
    public class ExtensionObject
    {
        public ExtensionObject(IDAProcessor processor)
        {
            Processor = processor;
        }

        public IDAProcessor Processor { get; private set; }
    }
}
