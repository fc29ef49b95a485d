/*
 * A WinForms panel that paints a thick horizontal arrow through its vertical middle, with a
 * caption centered on top. OnPaint sets up a pen whose end cap is an arrowhead and draws a line
 * between the left and right padding edges, in the direction chosen by IsLeftArrow. OnResize
 * repaints so the arrow follows the new size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelviTix.GeoDataModeler.Views
{
    class ArrowPanel : Panel
    {
        public ArrowPanel()
        {
            ArrowColor = Color.Black;
            // Default pen thickness in pixels; the arrow-anchor cap scales with pen width, so this
            // also sets the head size.
            ArrowWidth = 30;
        }
        public string ArrowText { get; set; }
        public bool IsLeftArrow { get; set; }
        public Color ArrowColor { get; set; }
        public int ArrowWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ArrowColor))
            {
                using (var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    pen.Width = ArrowWidth;
                    using var formatPoint = new StringFormat();
                    formatPoint.LineAlignment = StringAlignment.Center;
                    formatPoint.Alignment = StringAlignment.Center;
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    Point firstPoint = new Point(Padding.Left, Height / 2);
                    Point secondPoint = new Point(Width - Padding.Right, Height / 2);
                    // Swapping the ends puts the capped end, the head, on the left. With Width 200
                    // and padding 10, a left arrow runs from x=190 to x=10.
                    Point startPoint = IsLeftArrow ? secondPoint : firstPoint;
                    Point endPoint = IsLeftArrow ? firstPoint : secondPoint;
                    e.Graphics.DrawLine(pen, startPoint, endPoint);
                    // The caption is drawn after the line so it sits on top of it; centering on
                    // both axes makes the point the middle of the text.
                    using (var textBrush = new SolidBrush(ForeColor)) e.Graphics.DrawString(ArrowText, Font, textBrush, new Point(Width / 2, Height / 2), formatPoint);
                }
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Every coordinate comes from Width and Height, so the whole panel is invalidated and
            // the arrow is redrawn at its new size.
            Invalidate();
        }
    }
}
