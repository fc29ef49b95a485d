/*
 * A TabControl subclass whose paint override only calls the base drawing.
 */
using System.Windows.Forms;


namespace SelviTix.GeoDataModeler.Views
{
    internal class TabControlImage : TabControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
