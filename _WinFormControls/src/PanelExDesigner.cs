/*
 * Design-time support for PanelEx. It draws a dashed outline when the panel has no border, so the
 * panel stays visible on the design surface. It also lets a left click on the handle strip toggle
 * the panel while designing.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System;

namespace _WinFormControls
{
    public class PanelExDesigner : ScrollableControlDesigner
    {
        public PanelExDesigner()
        {            
            AutoResizeHandles = true;
        }

        protected virtual void DrawBorder(Graphics graphics)
        {
            Panel control = (Panel)this.Component;
            if ((control != null) && control.Visible)
            {
                Pen borderPen = BorderPen;
                Rectangle clientRectangle = this.Control.ClientRectangle;
                // Shrinking by one keeps the right and bottom lines inside the client area.
                clientRectangle.Width -= 1;
                clientRectangle.Height -= 1;
                graphics.DrawRectangle(borderPen, clientRectangle);
                borderPen.Dispose();
            }
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            Panel component = (Panel)base.Component;
            if (component.BorderStyle == BorderStyle.None)
            {
                DrawBorder(pe.Graphics);
            }
            base.OnPaintAdornments(pe);
        }

        protected Pen BorderPen
        {
            get
            {
                // Dark backgrounds get a lighter dash colour and light ones a darker one, so the
                // outline contrasts either way. The caller disposes the returned pen.
                Color dotColor = (base.Control.BackColor.GetBrightness() < 0.5) ? 
                    ControlPaint.Light(base.Control.BackColor) : 
                    ControlPaint.Dark(base.Control.BackColor);
                return new Pen(dotColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash};
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONUP = 0x0202;

            switch (m.Msg)
            {
                case WM_LBUTTONUP:
                    // LParam holds the client x in its low 16 bits and y in its high 16 bits,
                    // which the Point(int) constructor splits the same way.
                    Point mpos = new Point(m.LParam.ToInt32());
                    PanelEx oPanel = (PanelEx)this.Control;

                    Rectangle rcHit = new Rectangle(oPanel.Width-10,0,10,oPanel.Height);
                    if (rcHit.Contains(mpos))
                    {
                        oPanel.IsOpen = !oPanel.IsOpen;
                        // Width is then set through the property descriptor, the path that
                        // design-time edits take, rather than by direct assignment.
                        TypeDescriptor.GetProperties(this.Control)["Width"].SetValue(this.Control, oPanel.IsOpen ? oPanel.OpenWidth : 10);
                    }                    
                    break;
            }

            Console.WriteLine(m.Msg.ToString("X"));

            base.WndProc(ref m);
        }
    }
}
