/*
 * Side panel that collapses to a 10-pixel strip and opens to OpenWidth, with its rightmost 10
 * pixels acting as a toggle handle. Mouse handlers track whether the pointer is over that handle
 * in m_bMouseOnOpen and repaint only the handle strip when that changes; a click there toggles the
 * state. SetBoundsCore forces width 10 while the panel is closed, and OnResize copies any width
 * reached while open into OpenWidth. Both the IsOpen setter and the click raise SlideChanging
 * after the width has changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    [Designer(typeof(PanelExDesigner))]
    public class PanelEx : Panel
    {

        private int _OpenWidth;
        private bool _IsOpen;

        public PanelEx()
        {
            SetStyle(ControlStyles.UserPaint, true); 
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);            
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The 5 here becomes 10, because the panel starts closed and SetBoundsCore replaces
            // the requested width.
            Size = new Size(5, 200);
            // Right padding of 10 keeps laid-out children off the handle strip.
            Padding = new Padding(0, 0, 10, 0);
            _OpenWidth = 150;
        }
        
        public int OpenWidth
        {
            get { return _OpenWidth; }
            set
            {
                _OpenWidth = value;
                if (_IsOpen)
                {
                    Width = _OpenWidth;
                }
            }
        }

        public bool IsOpen
        {
            get { return _IsOpen; }
            set 
            { 
                if(_IsOpen==value)
                    return;
                _IsOpen = value;
                // _IsOpen must change before Width is set, because SetBoundsCore reads it. Setting
                // the open width while the panel still counts as closed would be clamped back to
                // 10.
                Width = _IsOpen ? _OpenWidth : 10;

                OnSlideChanging(new SlideChangingEventArgs(_IsOpen));
            }
        }

        #region events
        public delegate void SlideChangingHandler(object sender, SlideChangingEventArgs e);

        public event SlideChangingHandler SlideChanging;

        protected virtual void OnSlideChanging(SlideChangingEventArgs e)
        {
            if (SlideChanging != null) SlideChanging(this, e);                
        }
        #endregion events

        #region override methods

        protected override void OnResize(EventArgs eventargs)
        {
            // User resizes while open become the new open width.
            if (_IsOpen)
                _OpenWidth = Width; 
            base.OnResize(eventargs);
        }

        private bool m_bMouseOnOpen;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only a move between outside and inside the strip triggers a repaint, so moving
            // within one region does no work.
            if (e.X >= Width - 10)
            {
                if (m_bMouseOnOpen)
                    return;
                m_bMouseOnOpen = true;
                Invalidate(new Rectangle(Width - 10, 0, 10, Height));
            }
            else
            {
                if (!m_bMouseOnOpen)
                    return;
                m_bMouseOnOpen = false;
                Invalidate(new Rectangle(Width - 10, 0, 10, Height));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!m_bMouseOnOpen)
                return;
            m_bMouseOnOpen = false;
            Invalidate(new Rectangle(Width - 10, 0, 10, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_bMouseOnOpen)
            {
                // Same toggle as the IsOpen setter, plus BringToFront so an opened panel draws
                // over neighbouring controls.
                _IsOpen = !_IsOpen;
                Width = _IsOpen ? OpenWidth : 10;
                BringToFront();

                OnSlideChanging(new SlideChangingEventArgs(_IsOpen));
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
           

            Bitmap bmp;
            // Hover picks the highlighted image. An open panel shows the close image and a closed
            // one shows the open image.
            if (m_bMouseOnOpen)
            {
                bmp = _IsOpen ? Resources.pnl_close_hover : Resources.pnl_open_hover;
            }
            else
            {
                bmp = _IsOpen ? Resources.pnl_close : Resources.pnl_open;
            }
            // The handle image is stretched to 10 pixels wide at its own height and centered
            // vertically.
            g.DrawImage(bmp, Width - 10, (Height - bmp.Height)/2, 10, bmp.Height);
            bmp.Dispose();
            if (_IsOpen)
                g.DrawLine(Pens.LightGray, Width - 10, 0, Width - 10, Height);
            base.OnPaint(e);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!_IsOpen)
            {
                base.SetBoundsCore(x, y, 10, height, specified);
                return;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }
        #endregion
    }
}
