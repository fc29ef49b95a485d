/*
 * Draws its Image stretched over its bounds and paints no background, so whatever lies beneath
 * shows through. Transparency comes from the WS_EX_TRANSPARENT extended style together with the
 * empty OnPaintBackground. The control recreates its window handle to force a fresh paint over the
 * current background. This happens when it moves, when Image is set, when Redraw is called, and
 * once on the first timer tick after construction.
 */
using System;

using System.Drawing;
using System.Windows.Forms;


namespace SelviTix.GeoDataModeler.Views
{
    public class TransparentControl : Control
    {
        private readonly Timer refresher;
        private Image _image;
        private Control _parent;

        public TransparentControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            refresher = new Timer();
            // The Tick handler stops the timer, so this gives a single delayed handle recreation
            // about 50 ms after construction, not a repeating refresh.
            refresher.Tick += TimerOnTick;
            refresher.Interval = 50; // milliseconds, adjust for better/worse performance
            refresher.Enabled = true;
            refresher.Start();

            SetStyle(ControlStyles.ResizeRedraw, true);

            ParentChanged += TransparentControl_ParentChanged;
        }

        /// <summary>
        /// The Invalidated subscription moves from the old parent to the new one, so at most one
        /// parent holds this handler.
        /// </summary>
        private void TransparentControl_ParentChanged(object sender, EventArgs e)
        {
            if (_parent != null)
                _parent.Invalidated -= Parent_Invalidated;
            _parent = Parent;
            if (Parent != null)
                Parent.Invalidated += Parent_Invalidated;
        }

        private void Parent_Invalidated(object sender, InvalidateEventArgs e)
        {
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var baseParams = base.CreateParams;
                baseParams.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT
                return baseParams;
            }
        }

        protected override void OnMove(EventArgs e)
        {
            // The handle is recreated before the base move handling, so the control repaints
            // against the background at its new position.
            RecreateHandle();
            base.OnMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_image != null)
            {
                // The image is scaled to Width by Height, so it fills the whole control and its
                // aspect ratio is not kept.
                e.Graphics.DrawImage(_image, 0, 0, Width, Height);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do not allow the background to be painted
        }

        public void Redraw()
        {
            RecreateHandle();
        }

        private void TimerOnTick(object source, EventArgs e)
        {
            RecreateHandle();
            refresher.Stop();
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RecreateHandle();
            }
        }
    }
}
