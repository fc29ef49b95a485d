/*
 * Draws a progress bar itself, filling a fixed blue bar proportional to Value over Maximum, inset
 * by two pixels.
 */
using System.Drawing;
using System.Windows.Forms;
namespace SelviTix.GeoDataModeler.Views
{
    class NewProgressBar : ProgressBar
    {
        public NewProgressBar()
        {
            // With user painting on, OnPaint draws the bar.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skips painting when Maximum is not positive, avoiding division by zero.
            if (Maximum > 0)
            {
                Rectangle rec = ClientRectangle;
                // For example, width 200, Value 50, Maximum 100 gives 100 minus 4, so 96 pixels.
                rec.Width = (int)((rec.Width * ((double)Value / Maximum))) - 4;
                if (ProgressBarRenderer.IsSupported)
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle);
                rec.Height -= 4;

                using SolidBrush brush = new SolidBrush(Color.FromArgb(27, 161, 226));
                e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
            }
        }
    }
}
