/*
 * A WinForms panel that paints a solid five-sided arrow across its middle, with a caption centered
 * over it. The shaft is 40 pixels tall and the head 20 pixels long, regardless of panel size.
 * Offset mirrors every x coordinate when IsLeftArrow is set, so the same point list draws either
 * direction. OnResize forces a repaint so the shape is recomputed from the new Width and Height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelviTix.GeoDataModeler.Views
{
    class ArrowPanelFlat : Panel
    {
        public ArrowPanelFlat()
        {
            ArrowColor = Color.Black;
            ArrowWidth = 30;
        }
        public string ArrowText { get; set; }
        public bool IsLeftArrow { get; set; }
        public Color ArrowColor { get; set; }
        public int ArrowWidth { get; set; }

        /// <summary>
        /// Reflects x across the panel for left arrows. With Width 200, Offset(190) returns 10,
        /// which moves the tip to the left side, and the left padding edge maps to Padding.Right.
        /// </summary>
        private int Offset(int val)
        {
            if (IsLeftArrow) return Width - val;
            return val;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ArrowColor))
            {
                using (var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    using var formatPoint = new StringFormat();
                    formatPoint.LineAlignment = StringAlignment.Center;
                    formatPoint.Alignment = StringAlignment.Center;
                    Point firstPoint = new Point(Padding.Left, Height / 2);
                    Point secondPoint = new Point(Width - Padding.Right, Height / 2);
                    Point startPoint = IsLeftArrow ? secondPoint : firstPoint;
                    Point endPoint = IsLeftArrow ? firstPoint : secondPoint;

                    // The points go from the shaft's top back corner to the head's top base, the
                    // tip, the bottom base, and the bottom back corner. For Width 200, Height 60
                    // and no padding, a right arrow gives (20,10), (180,10), (200,30), (180,50),
                    // (20,50).
                    var point1 = new Point(Offset(Padding.Left + 20), Height / 2 - 20);
                    var point2 = new Point(Offset(Width - Padding.Right - 20), Height / 2 - 20);
                    var point3 = new Point(Offset(Width - Padding.Right), Height / 2);
                    var point4 = new Point(Offset(Width - Padding.Right - 20), Height / 2 + 20);
                    var point5 = new Point(Offset(Padding.Left + 20), Height / 2 + 20);

                    Point[] points =
                    {
                        point1,
                        point2,
                        point3,
                        point4,
                        point5
                    };

                    // The arrow is filled in ArrowColor before the text, so the caption stays
                    // visible on top of it.
                    using (var brush = new SolidBrush(ArrowColor)) e.Graphics.FillPolygon(brush, points);
                    // Antialiased text keeps the caption smooth against the solid fill.
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    using (var textBrush = new SolidBrush(ForeColor)) e.Graphics.DrawString(ArrowText, Font, textBrush, new Point(Width / 2, Height / 2), formatPoint);
                }
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Repaints the whole panel, because every point depends on the current size.
            Invalidate();
        }
    }
}
