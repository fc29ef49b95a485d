/*
 * Draws a one-pixel border around each painted cell of a table layout panel, in the color set
 * through BorderColor. The base cell painting runs first, then the border is stroked over the cell
 * bounds. The resize, size-change and paint overrides only forward to the base.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelviTix.GeoDataModeler.Views
{
    /// <summary>
    /// A TableLayoutPanel user control to support borders around cells
    /// </summary>
    internal class TableLayoutPanelBorder : TableLayoutPanel
    {
        public TableLayoutPanelBorder()
        {
            
        }

        public Color BorderColor { get; set; }

        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnCellPaint(TableLayoutCellPaintEventArgs e)
        {
            base.OnCellPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var rect = e.CellBounds;

            // A new pen is made and disposed for each cell; centered on the cell edge, a
            // neighbouring cell's border lands on the same pixels.
            using (Pen p = new Pen(BorderColor, 1))
            {
                p.Alignment = PenAlignment.Center;
                p.DashStyle = DashStyle.Solid;

                // adjust rect to align exclude the end row/col border
                if (e.Row == RowCount - 1)
                    rect.Height -= 1;
                // DrawRectangle covers width plus one pixel, so a 50-wide last-column cell at
                // x=100 would reach 150; trimming to 49 stops its edge at 149, inside the cell.
                if (e.Column == ColumnCount - 1)
                    rect.Width -= 1;

                e.Graphics.DrawRectangle(p, rect); 
            }
        }
    }
}
